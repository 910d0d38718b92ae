/*
 * Round-trips scheduling, disk-health and performance-report data through the running service.
 * Each test sends a change or a request through a manager, waits on that manager's static update
 * event with ServiceFixture.WaitFor, and then reads the fields the reply has filled in. The
 * managers are obtained through GetInstance and reused across tests, so any test that changes
 * shared state (a volume flag, an event subscription) puts it back in a finally block. The last
 * test calls RpcCommMgr's non-public OnUIUpdate directly, so it can deliver a reply body that the
 * service itself never sends.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using IxtaNex;
using Xunit;
using Zalvodor.Core;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class ScheduleAndHealthTests
    {
        // The machine may have a single fixed drive; the report is asked for it and one more GUID.
        private const string OtherVolumeGuid = @"\\?\Volume{00000000-0000-0000-0000-000000000002}\";

        /// <summary>
        /// Joins the GUIDs with commas into one string and returns WaitFor's result, which is false
        /// if the expired-report event is not raised within 10 s.
        /// </summary>
        private static bool RequestExpiredReport(string guids)
        {
            return ServiceFixture.WaitFor(h => PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager += h, h => PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager -= h,
                () => PerfReportDataManager.GetInstance().RequestExpiredPerfReportData(guids));
        }

        [Fact]
        public void ScheduleChangesSavedComeBackAndBootReachesTheBootTimeJob()
        {
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;
            ScheduleManager manager = ServiceFixture.RequestSchedule();
            // The value is set on DkJobType.Boot and read back through BootTimeJob, so the test
            // expects both names to reach the same job, while AutomaticJob stays untouched.
            manager.SetTrim(true, guid, DkJobType.Boot);
            manager.SetSSDState(1, guid, DkJobType.Boot);
            manager.SetChkDsk(true);
            manager.SaveSchedule();

            // The return value is dropped: the reloaded values are read through the manager the
            // test already holds, so the test relies on GetInstance giving back that same object.
            ServiceFixture.RequestSchedule();
            Assert.True(manager.GetTrim(guid, DkJobType.BootTimeJob));
            Assert.False(manager.GetTrim(guid, DkJobType.AutomaticJob));
            Assert.Equal(1, manager.GetSSDState(guid, DkJobType.BootTimeJob));
            Assert.True(manager.GetChkDsk());
        }

        [Fact]
        public void SSDStateOfAnSSDRegardlessOfLicenseVolumeIsRemapped()
        {
            VolumeData volume = ServiceFixture.LoadVolumes()[0];
            ScheduleManager manager = ServiceFixture.RequestSchedule();
            // Reads the raw SSDFlag text that the schedule XML holds for the job named
            // "<guid>:BootTimeDefrag", bypassing GetSSDState's mapping.
            Func<string> stored = () => manager.scheduleXML.SelectSingleNode("Scheduler/Jobs/Job[Name=\"" + volume.VolGUID + ":BootTimeDefrag\"]/SSDFlag").InnerText;
            // With this flag set, states are stored remapped and read back unmapped, for example 0
            // is stored as "3" and comes back as 0, and 1 is stored as "2" and comes back as 1.
            volume.bIsSSDRegardlessLicense = true;
            try
            {
                manager.SetSSDState(0, volume.VolGUID, DkJobType.BootTimeJob);
                Assert.Equal("3", stored());
                Assert.Equal(0, manager.GetSSDState(volume.VolGUID, DkJobType.BootTimeJob));
                manager.SetSSDState(1, volume.VolGUID, DkJobType.BootTimeJob);
                Assert.Equal("2", stored());
                Assert.Equal(1, manager.GetSSDState(volume.VolGUID, DkJobType.BootTimeJob));
            }
            finally
            {
                // The volume object belongs to VolumeListManager's shared list, so leaving the
                // flag set would change how later tests store states.
                volume.bIsSSDRegardlessLicense = false;
            }
        }

        [Fact]
        public void DiskHealthConfigurationSavedComesBackAndTheTypeChangeIsAlerted()
        {
            DiskHealthManager manager = DiskHealthManager.GetInstance();
            Action requestConfig = () => Assert.True(ServiceFixture.WaitFor(h => DiskHealthManager.OnUpdatedHealthConfigData += h, h => DiskHealthManager.OnUpdatedHealthConfigData -= h, manager.RequestDiskHealthConfigData));
            requestConfig();
            MonitorDisk disk = manager.diskMonitorDiskList.Values.First();
            // The ampersand checks that the value survives being escaped into the saved data and
            // parsed back.
            manager.healthConfigData.smptServer = "smtp & co";
            manager.healthConfigData.ata_HDDTemperature = true;
            disk.SsdFlag = SSDFlag.HDD_TYPE_CHANGED;
            manager.SaveDiskHealthConfigData();
            // The in-memory values are cleared so that the asserts below can pass only if the
            // second reply restores them.
            manager.healthConfigData.smptServer = null;
            manager.healthConfigData.ata_HDDTemperature = false;
            disk.SsdFlag = SSDFlag.HDD;

            requestConfig();
            Assert.Equal("smtp & co", manager.healthConfigData.smptServer);
            Assert.True(manager.healthConfigData.ata_HDDTemperature);
            // The reply is expected to update the existing MonitorDisk in place rather than
            // replace it in the dictionary.
            Assert.Same(disk, manager.diskMonitorDiskList[disk.DiskGuid]);
            Assert.Equal(SSDFlag.HDD_TYPE_CHANGED, disk.SsdFlag);

            Assert.True(ServiceFixture.WaitFor(h => DiskHealthManager.OnUpdatedAlertHistoryData += h, h => DiskHealthManager.OnUpdatedAlertHistoryData -= h,
                () => manager.RequesAlertHistoryData(1, disk.DiskGuid, AlertLevel.All)));
            // The saved type change yields exactly one history entry for the disk, and its level
            // is Normal.
            Assert.Equal(AlertLevel.Normal, manager.healthAlertHistoryList.Single().AlertLevel);
        }

        [Fact]
        public void DiskRawSmartRowsComeBackForEachSmartDisk()
        {
            DiskHealthManager manager = DiskHealthManager.GetInstance();
            Assert.True(ServiceFixture.WaitFor(h => DiskHealthManager.OnUpdatedDiskHealthData += h, h => DiskHealthManager.OnUpdatedDiskHealthData -= h, manager.RequestDiskHealthData));
            Assert.True(ServiceFixture.WaitFor(h => DiskHealthManager.OnUpdatedDiskRawData += h, h => DiskHealthManager.OnUpdatedDiskRawData -= h, manager.RequestDiskRawData));

            // Only disks with SMART supported, SMART enabled and the "SCSI" interface are expected
            // to have raw rows, sorted so that the comparison ignores order.
            string[] smartDisks = manager.diskHealthDataList.Values.Where(d => d.SmartSupported == SmartStatus.Supported && d.SmartEnabled && d.InterfaceType == "SCSI").Select(d => d.DiskGuid).OrderBy(g => g).ToArray();
            // Without this, two empty sequences would compare equal and the test would pass on a
            // machine without such disks.
            Assert.NotEmpty(smartDisks);
            // The comparison is exact, so one raw row per disk is expected, with no missing, extra
            // or duplicate entries.
            Assert.Equal(smartDisks, manager.scsiDiskRawDataList.Select(d => d.DiskGuid).OrderBy(g => g));
        }

        [Fact]
        public void DiskHealthDataTimerStopsPollingAfterItsTries()
        {
            int replies = 0;
            // Replies arrive on other threads, hence the interlocked increment.
            UpdateEventHandler counter = (s, e) => Interlocked.Increment(ref replies);
            DiskHealthManager.OnUpdatedDiskHealthData += counter;
            try
            {
                DiskHealthDataTimer timer = new DiskHealthDataTimer(DiskHealthManager.GetInstance());
                timer.Start();
                // The timer must stop on its own within 20 s, and the 21 replies must arrive
                // within a further 10 s.
                Assert.True(SpinWait.SpinUntil(() => !timer.IsRunning(), 20000));
                Assert.True(SpinWait.SpinUntil(() => replies >= 21, 10000));
                // The pause lets any late reply arrive, so the equality check shows polling really
                // stopped at 21 rather than merely reaching it.
                Thread.Sleep(1500);
                Assert.Equal(21, replies);
                Assert.NotEmpty(DiskHealthManager.GetInstance().diskHealthDataList);
            }
            finally
            {
                // The event is static, so the counter would otherwise keep counting during other
                // tests.
                DiskHealthManager.OnUpdatedDiskHealthData -= counter;
            }
        }

        [Fact]
        public void ExpiredReportForTwoVolumesFillsBothEntriesAndThePercentages()
        {
            PerfReportDataManager manager = PerfReportDataManager.GetInstance();
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;
            // Both percentages are preset to 99 so that reading 0 afterwards proves the reply
            // overwrote them.
            manager.PctLowPerfFileAfterInstall = manager.PctLowPerfFileAfterExpire = 99;

            Assert.True(RequestExpiredReport(guid + "," + OtherVolumeGuid));
            // Each requested GUID gets its own entry keyed by that GUID, including the one that
            // need not be a volume of this machine.
            Assert.Equal(2, manager.perfExpiredReportVolumeDataList.Count);
            Assert.Equal(guid, manager.perfExpiredReportVolumeDataList[guid].VolumeID);
            Assert.Equal(OtherVolumeGuid, manager.perfExpiredReportVolumeDataList[OtherVolumeGuid].VolumeID);
            // No job has run, so nothing performs low.
            Assert.Equal(0u, manager.PctLowPerfFileAfterInstall);
            Assert.Equal(0u, manager.PctLowPerfFileAfterExpire);
        }

        [Fact]
        public void FragAverageTimeReplyLeavesTheExpiredReport()
        {
            PerfReportDataManager manager = PerfReportDataManager.GetInstance();
            // An entry is loaded first so that there is something whose survival can be checked
            // after the frag-average-time reply.
            Assert.True(RequestExpiredReport(OtherVolumeGuid));

            Assert.True(ServiceFixture.WaitFor(h => PerfReportDataManager.OnUpdatedFragAverageTime += h, h => PerfReportDataManager.OnUpdatedFragAverageTime -= h, manager.RequestHandleFragAverageTime));
            Assert.True(manager.perfExpiredReportVolumeDataList.ContainsKey(OtherVolumeGuid));
        }

        [Fact]
        public void ExpiredReportWithoutHeaderLeavesTheListEmptyAndRaisesNoEvent()
        {
            PerfReportDataManager manager = PerfReportDataManager.GetInstance();
            Assert.True(RequestExpiredReport(OtherVolumeGuid));
            // The list is filled first so that the final empty check shows the headerless reply
            // cleared it.
            Assert.NotEmpty(manager.perfExpiredReportVolumeDataList);

            // The service always sends the Header, so this reply is raised through RpcCommMgr's
            // internal OnUIUpdate, the method CommManager calls for each message.
            int raised = 0;
            UpdateEventHandler counter = (s, e) => raised++;
            PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager += counter;
            try
            {
                // The reply body has a Volume element but no Header element; the numeric first
                // argument is passed as it stands.
                typeof(RpcCommMgr).GetMethod("OnUIUpdate", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(RpcCommMgr.GetInstance(), new object[] { 9604u, "<PerfReport><Volume><VolumeID>v</VolumeID></Volume></PerfReport>" });
            }
            finally
            {
                PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager -= counter;
            }
            // The list is cleared, yet the event is not raised, so subscribers are not told about
            // the empty result.
            Assert.Empty(manager.perfExpiredReportVolumeDataList);
            Assert.Equal(0, raised);
        }
    }
}

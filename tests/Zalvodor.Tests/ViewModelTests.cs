/*
 * Runs view models against the live service: volume analysis, exclusion triggers written into the
 * schedule, projected history totals, a refused licence key, and boot-time data from the registry.
 * Volume view models are built from the service's volume list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using IxtaNex;
using Xunit;
using Zalvodor.Charts;
using Zalvodor.Properties;
using Zalvodor.ViewModels;

namespace Zalvodor.Tests
{
    /// <summary>
    /// View-model rules on paths that touch no WPF type. SettingsManager's load gate and
    /// EnterLicenseKeyViewModel are not among them: both take ProductData from the MEF container,
    /// whose catalog over the app's assembly Mono cannot load.
    /// </summary>
    [Collection("Service")]
    public class ViewModelTests
    {
        /// <summary>
        /// A view model for each of the machine's volumes, built as SettingsManager builds them;
        /// the tested members do not use the settings manager.
        /// </summary>
        private static List<VolumeViewModel> LoadVolumes()
        {
            // The second constructor argument is null, and the selection callback does nothing.
            return ServiceFixture.LoadVolumes().Select(v => new VolumeViewModel(v, null, ConfigManager.GetInstance().DKConfigData,
                ScheduleManager.GetInstance(), VolumeListManager.GetInstance(), selected => { })).ToList();
        }

        [Fact]
        public void AnalysisStartedOnAVolumeRunsToItsFindings()
        {
            VolumeViewModel volume = LoadVolumes()[0];
            // A list that does not hold the volume, asked first, ignores the volume's callbacks.
            var other = new VolumeListViewModel { new VolumeViewModel(new VolumeData { VolGUID = "{other}" }, null, null, null, null, selected => { }) };
            // The volume must sit in a list for the engine's progress and finish callbacks to
            // reach it.
            var list = new VolumeListViewModel { volume };
            int progressUpdates = 0;
            volume.ProgressUpdate += () => progressUpdates++;
            try
            {
                using (var finished = new ManualResetEventSlim())
                {
                    volume.Finished += finished.Set;
                    // Processing and the status text are set at once by Start, before any engine
                    // callback, so they are checked immediately below.
                    volume.Start(VolumeViewModel.ProcessingState.Analyze);

                    Assert.True(volume.IsProcessing);
                    Assert.Equal(Resources.VolumeHealthSummaryView_Analysis_in_progress, volume.HealthSummaryStatusText);
                    Assert.True(finished.Wait(10000));
                }
            }
            finally
            {
                // An empty list ignores the engine's later callbacks for any volume.
                list.Clear();
            }

            // At least two progress updates are expected before the analysis finishes.
            Assert.True(progressUpdates >= 2);
            Assert.False(volume.IsProcessing);
            Assert.True(volume.CanShowDetailedStats);
            // Performance data counts from the trial's second day.
            Assert.False(LoadRegistryData().HasPerformanceData);
            // The recorded first run is yesterday, so today counts as the trial's second day.
            ProductTests.RecordFirstRun(DateTime.Today.AddDays(-1));
            try
            {
                Assert.True(LoadRegistryData().HasPerformanceData);
            }
            finally
            {
                // The trial start file is removed, so the other tests see no recorded first run.
                File.Delete(ProductTests.TrialStartFile);
            }
            // Once the analysis has finished, the findings hold neither of the two analysis
            // resource strings.
            Assert.DoesNotContain(volume.HealthFindingsAndRecommendations, new[]
            {
                Resources.VolumeHealthDetails_FindingsAndRecommendations_AnalysisHDD,
                Resources.VolumeHealthDetails_FindingsAndRecommendations_AnalysisSSD
            });
        }

        [Fact]
        public void ExclusionTriggersReplacedInTheScheduleComeBackWithoutPastDates()
        {
            string guid = LoadVolumes()[0].GUID;
            ScheduleManager schedule = ServiceFixture.RequestSchedule();

            DateTime morning = DateTime.Today.AddHours(8);
            // The weekly span is Tuesdays from 8:00 to 12:30; the two dated spans run from 8:00 to
            // 9:00, one a week ahead and one yesterday.
            var weekly = new ExclusionSpan { IsWeekly = true, WeekDay = WeekDayEnum.Tuesday, StartTime = morning, EndTime = morning.AddHours(4.5) };
            var nextWeek = new ExclusionSpan { SelectedDate = DateTime.Today.AddDays(7), StartTime = morning, EndTime = morning.AddHours(1) };
            var yesterday = new ExclusionSpan { SelectedDate = DateTime.Today.AddDays(-1), StartTime = morning, EndTime = morning.AddHours(1) };
            ExclusionScheduleParser.ReplaceTriggers(schedule.scheduleXML, guid, DkJobType.Automatic,
                new XElement("Triggers", weekly.AddXmlTrigger(), nextWeek.AddXmlTrigger(), yesterday.AddXmlTrigger()));
            schedule.SaveSchedule();
            ServiceFixture.RequestSchedule();

            List<ExclusionSpan> spans = ExclusionScheduleParser.GetExclusionSpans(schedule.scheduleXML, guid, DkJobType.Automatic);

            // Yesterday's span is dropped on the way back, leaving weekly then nextWeek in that
            // order.
            Assert.Equal(new[] { weekly.ToString(), nextWeek.ToString() }, spans.Select(s => s.ToString()));
            // The date is checked separately from the string form.
            Assert.Equal(nextWeek.SelectedDate, spans[1].SelectedDate);
        }

        [Fact]
        public void ProjectedHistoryGrowsLinearlyToTheVolumesSampleTotals()
        {
            List<VolumeViewModel> volumes = LoadVolumes();

            var history = new VolumeListHistoryPerformance(volumes);
            DataSeries prevented = history.FragmentsPreventedByIntelliWriteDataSeries;
            DataSeries eliminated = history.FragmentsEliminatedDataSeries;

            // Each volume adds 327990 prevented and 29942 + 14071 = 44013 eliminated fragments, so
            // two volumes give 655980 and 88026.
            Assert.Equal(327990UL * (ulong)volumes.Count, history.TotalFragmentsPreventedByIntelliWrite);
            Assert.Equal((29942UL + 14071UL) * (ulong)volumes.Count, history.TotalFragmentsEliminated);
            Assert.Equal(VolumeListHistoryPerformance.PROJECTION_DAYS, prevented.Count);
            // The projection rises linearly by total/30 per point and ends at the total. With two
            // volumes the first prevented point is 21866, and the 15th eliminated point is 88026 ×
            // 15 / 30 = 44013.
            Assert.Equal(history.TotalFragmentsPreventedByIntelliWrite / 30.0, prevented[0].Value, 6);
            Assert.Equal(history.TotalFragmentsPreventedByIntelliWrite, prevented.Last().Value, 6);
            Assert.Equal(history.TotalFragmentsEliminated * 15 / 30.0, eliminated[14].Value, 6);
        }

        [Fact]
        public void RefusedLicenceKeyGivesTheInvalidKeyMessage()
        {
            ActivationData activation = null;
            // The constructor's two requests are answered before the key is sent, so their replies
            // cannot be taken for the key's reply.
            ServiceFixture.AwaitActivationRequests(() => activation = new ActivationData());
            var statuses = new List<ProductStatus>();
            using (var updated = new ManualResetEventSlim())
            {
                activation.LicenseUpdated += status =>
                {
                    statuses.Add(status);
                    updated.Set();
                };
                ActivationManager.GetInstance().SendCdKey("ABCDE12345FGHIJ67890KLMNO1234");
                Assert.True(updated.Wait(10000));
            }

            // The refused key raises LicenseUpdated exactly once, with InvalidProductKey.
            Assert.Equal(ProductStatus.InvalidProductKey, Assert.Single(statuses));
            Assert.Equal(Resources.LicenseMessage_InvalidKey, activation.LicenseErrorMessage);
        }

        [Fact]
        public void RegistryDataLoadsTheBootTimesAndTheirImprovement()
        {
            const string section = @"SOFTWARE\Zalvodor Corporation\Zalvodor";
            RegistryManager registry = RegistryManager.GetInstance();
            registry.SaveRegistryData((uint)DKRegisterDataType.DK_REG_DWORD, section, "WorstBootTime", 60000, null);
            registry.SaveRegistryData((uint)DKRegisterDataType.DK_REG_DWORD, section, "LastBootTime", 45000, null);

            RegistryData data = LoadRegistryData();

            Assert.True(data.DisplayHyperBootInfo);
            Assert.True(data.HasBootImproved);
            // (60000 − 45000) / 60000 = 0.25, formatted with "P0" in the current culture, just as
            // the expected text is.
            Assert.Equal(0.25.ToString("P0"), data.BootImprovedInPercent);
        }

        /// <summary>
        /// Requests the data and waits up to 10 s for Loaded before returning it.
        /// </summary>
        private static RegistryData LoadRegistryData()
        {
            var data = new RegistryData();
            using (var loaded = new ManualResetEventSlim())
            {
                data.Loaded += loaded.Set;
                data.RequestData();
                Assert.True(loaded.Wait(10000));
            }
            return data;
        }
    }
}

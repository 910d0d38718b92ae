/*
 * Runs engine jobs through the volume data manager against the in-process service and checks what
 * it posts back: growing progress that ends at 100, a map with more than one block class, job log
 * and daily history entries, excess fragment counts, and start errors for an expired trial or an
 * unknown volume. RunJob and Start subscribe to the manager's static events, trigger the start,
 * wait up to ten seconds and detach their handlers again. RunJob waits for the volume's Finished
 * display state; Start returns once any engine start is announced. The expiry test writes the
 * trial start file and deletes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using IxtaNex;
using Xunit;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class EngineTests
    {
        private readonly VolumeDataManager _manager = VolumeDataManager.GetInstance();

        /// <summary>
        /// Starts a job and returns the display data posted for the volume until the job has
        /// finished; fails if the engine start is not announced.
        /// </summary>
        private List<VOLUME_DISPLAY_DATA> RunJob(string guid, Action<string> start)
        {
            List<VOLUME_DISPLAY_DATA> posted = new List<VOLUME_DISPLAY_DATA>();
            bool started = false;
            using (ManualResetEventSlim finished = new ManualResetEventSlim())
            {
                // Only a start for this volume counts. The flag is read after the wait, so a start
                // raised at any point before the job finishes is seen.
                EventHandler<VolumeEventArgs> onStart = (s, e) => started |= e.VolumeGuid == guid;
                EventHandler<VolumeEventArgs> onDisplay = (s, e) =>
                {
                    if (e.VolumeGuid != guid)
                    {
                        return;
                    }
                    // The snapshot is read from displayData under the manager's DisplayDataLock.
                    // Every snapshot is kept, so the progress checks can look at the whole
                    // sequence and not just the last value.
                    lock (_manager.DisplayDataLock)
                    {
                        posted.Add(_manager.displayData[guid]);
                    }
                    // The first snapshot whose state is Finished ends the wait. Snapshots posted
                    // before it remain in the list.
                    if (posted.Last().State == ENGINE_STATE.Finished)
                    {
                        finished.Set();
                    }
                };
                VolumeDataManager.OnUpdatedEngineStart += onStart;
                VolumeDataManager.OnUpdatedDisplayData += onDisplay;
                try
                {
                    start(guid);
                    // If no Finished state arrives within 10000 ms, the test fails here instead of
                    // hanging.
                    Assert.True(finished.Wait(10000));
                }
                finally
                {
                    // The events are static. A handler left attached would keep firing in later
                    // tests and call Set on a ManualResetEventSlim that the using block has
                    // already disposed.
                    VolumeDataManager.OnUpdatedEngineStart -= onStart;
                    VolumeDataManager.OnUpdatedDisplayData -= onDisplay;
                }
            }
            Assert.True(started);
            return posted;
        }

        /// <summary>
        /// Starts a job and waits until its start is announced.
        /// </summary>
        private static void Start(Action start)
        {
            using (ManualResetEventSlim started = new ManualResetEventSlim())
            {
                // The handler does not filter by volume, so an announced start for any volume
                // releases the wait. A job that is refused is announced but never finishes, which
                // is why these tests use Start and not RunJob.
                EventHandler<VolumeEventArgs> onStart = (s, e) => started.Set();
                VolumeDataManager.OnUpdatedEngineStart += onStart;
                try
                {
                    start();
                    Assert.True(started.Wait(10000));
                }
                finally
                {
                    VolumeDataManager.OnUpdatedEngineStart -= onStart;
                }
            }
        }

        [Fact]
        public void AnalysisShowsGrowingProgressThenFinishesAndIsLogged()
        {
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;

            List<uint> progress = RunJob(guid, _manager.StartAnalysis).Select(d => d.ProgressPercent).ToList();

            // At least two distinct values, non-decreasing order and a final value of 100 are all
            // required. For example, 0, 40, 100 passes, while 50, 30, 100 fails the ordering
            // check.
            Assert.True(progress.Distinct().Count() >= 2);
            Assert.Equal(progress.OrderBy(p => p), progress);
            Assert.Equal(100u, progress.Last());
            JobLogManager jobLog = JobLogManager.GetInstance();
            // The job log is requested for this volume with the argument 1. The entry must carry
            // today's date, so it has to come from the job just run.
            Assert.True(ServiceFixture.WaitFor(h => JobLogManager.OnUpdatedJobLogData += h, h => JobLogManager.OnUpdatedJobLogData -= h, () => jobLog.RequestJobLogData(guid, 1)));
            Assert.Contains(jobLog.logList, e => e.VolumeID == guid && e.JobType == JOBTYPE.JOB_ANALYSIS && e.Date.Date == DateTime.Today);
        }

        [Fact]
        public void AnalysisPostsAMapWithBlocksOfMoreThanOneClass()
        {
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;

            Assert.True(RunJob(guid, _manager.StartAnalysis).Last().Map.Distinct().Count() > 1);
        }

        [Fact]
        public void HistoryAfterADefragmentationHasADailyPointWithItsFragments()
        {
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;
            // The expected value is the sum of FragmentsEliminated over the defragmentation
            // entries in the log. For example, entries of 12 and 30 require the last daily point
            // to read 42.
            RunJob(guid, _manager.StartDefrag);
            JobLogManager jobLog = JobLogManager.GetInstance();
            Assert.True(ServiceFixture.WaitFor(h => JobLogManager.OnUpdatedJobLogData += h, h => JobLogManager.OnUpdatedJobLogData -= h, () => jobLog.RequestJobLogData(guid, 1)));
            long eliminated = jobLog.logList.Where(e => e.JobType == JOBTYPE.JOB_DEFRAG).Sum(e => (long)e.FragmentsEliminated);

            HistoryDataManager history = HistoryDataManager.GetInstance();
            Assert.True(ServiceFixture.WaitFor(h => HistoryDataManager.OnUpdatedHistoryData += h, h => HistoryDataManager.OnUpdatedHistoryData -= h,
                () => history.RequestGraphData(guid, VIEW_BY.DAYS, GRAPH_RANGE.GRAPH_RANGE_LAST_WEEK)));

            // With a daily view over the last week there are seven points, and index 6 is the last
            // one.
            Assert.Equal(7, history.historyDataList.Count);
            Assert.Equal(eliminated, ((HistoryData)history.historyDataList[6]).CumFragmentsEliminated);
        }

        [Fact]
        public void AFinishedDefragmentationReportsNoExcessFragmentsAndALaterReclamationKeepsTheAnalysisCount()
        {
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;

            // A defragmentation must end with zero excess fragments. The next analysis finds some
            // count, and a space reclamation run afterwards must report that same count unchanged.
            Assert.Equal(0UL, RunJob(guid, _manager.StartDefrag).Last().ExcessFragments);
            ulong found = RunJob(guid, _manager.StartAnalysis).Last().ExcessFragments;
            Assert.Equal(found, RunJob(guid, _manager.StartSpaceReclamation).Last().ExcessFragments);
        }

        [Fact]
        public void AfterExpiryADefragmentationStartGivesAStartError()
        {
            string guid = ServiceFixture.LoadVolumes()[0].VolGUID;
            try
            {
                // A first run 40 days back lies past the trial; the ProductTests case with the
                // same offset asserts IsExpired.
                ProductTests.RecordFirstRun(DateTime.Today.AddDays(-40));
                Start(() => _manager.StartDefrag(guid));
            }
            finally
            {
                // Deleting the file keeps the recorded first run from reaching the tests that
                // follow.
                File.Delete(ProductTests.TrialStartFile);
            }

            Assert.NotEqual(0u, _manager.engineStartError[guid].dwErrorCode);
        }

        [Fact]
        public void AnalysingAnUnknownVolumeGivesAStartError()
        {
            string guid = @"\\?\Volume{00000000-0000-0000-0000-000000000000}\";
            Start(() => _manager.StartAnalysis(guid));

            Assert.NotEqual(0u, _manager.engineStartError[guid].dwErrorCode);
            // A refused volume gets an error entry but no display data entry.
            Assert.False(_manager.displayData.ContainsKey(guid));
        }
    }
}

/*
 * Saves the monitoring level through TelemetryManager, and then requests data to see the saved
 * level and how the service behaves while monitoring is off. Both tests finish by saving level 1.
 */
using IxtaNex;
using Xunit;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class TelemetryTests
    {
        private readonly TelemetryManager _manager = TelemetryManager.GetInstance();

        private void SaveLevel(uint level)
        {
            _manager.configData.MonLevel = level;
            _manager.SaveConfigData();
        }

        [Fact]
        public void MonitoringLevelSavedComesBack()
        {
            SaveLevel(2);
            // The local value is reset so that the assert can pass only if the reply sets it back
            // to 2.
            _manager.configData.MonLevel = 0;

            // The configuration reply has no event of its own; the data reply comes after it.
            Assert.True(ServiceFixture.WaitFor(h => TelemetryManager.OnUpdatedTelemetryData += h, h => TelemetryManager.OnUpdatedTelemetryData -= h,
                () => { _manager.RequestConfigData(); _manager.RequestData(); }));

            Assert.Equal(2u, _manager.configData.MonLevel);
            // Level 1 is put back, as in the finally block of the next test.
            SaveLevel(1);
        }

        [Fact]
        public void NoTelemetryDataWhileMonitoringIsOff()
        {
            SaveLevel(0);
            try
            {
                Assert.True(ServiceFixture.WaitFor(h => TelemetryManager.OnUpdatedTelemetryData += h, h => TelemetryManager.OnUpdatedTelemetryData -= h, _manager.RequestData));

                // A nonzero status reports that monitoring is off, and both lists stay empty.
                Assert.NotEqual(0, _manager.telemetryDataStatus);
                Assert.Empty(_manager.cpu_UsageList);
                Assert.Empty(_manager.trendsAndAlertsVolumeList);
            }
            finally
            {
                SaveLevel(1);
            }
        }
    }
}

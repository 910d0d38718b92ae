/*
 * Covers trial and product answers by writing a first-run date file to the state folder and
 * requesting data through the managers. The checks cover days left, expiry, install and expiration
 * dates, a configuration save-and-reload round trip, and the ProductData trial rules.
 * RecordFirstRun must be called before the request, because the service's reply is built from that
 * file. Most tests delete the file in a finally block so later runs see no recorded first run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using IxtaNex;
using Xunit;
using Zalvodor.Core.Interop;
using Zalvodor.ViewModels;
using ZalvodorService;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class ProductTests
    {
        /// <summary>
        /// The file name comes from the service's own constant, so the test writes the very file
        /// the service reads.
        /// </summary>
        internal static readonly string TrialStartFile = Path.Combine(ServiceFixture.StateFolder, Service.TrialStartFileName);

        internal static void RecordFirstRun(DateTime date)
        {
            Directory.CreateDirectory(ServiceFixture.StateFolder);
            // Only the date is written, in yyyy-MM-dd form and culture-invariant.
            File.WriteAllText(TrialStartFile, date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        private static ProductManager RequestProductData()
        {
            ProductManager manager = ProductManager.GetInstance();
            Assert.True(ServiceFixture.WaitFor(h => ProductManager.OnUpdatedData += h, h => ProductManager.OnUpdatedData -= h, manager.RequestData));
            return manager;
        }

        [Fact]
        public void TrialDaysLeftCountFromTheFirstRunUntilExpired()
        {
            try
            {
                RecordFirstRun(DateTime.Today.AddDays(-10));
                ProductManager manager = RequestProductData();
                Assert.True(manager.IsTrialware());
                // With a first run 10 days back, days left equals total minus 10; a 30-day trial
                // gives 20.
                Assert.Equal(manager.TotalTrialDays() - 10, manager.TrialDaysLeft());
                Assert.False(manager.IsExpired());

                // A first run of total plus 5 days back means the trial ended 5 days ago, and days
                // left is asserted to be 0, not a negative figure.
                RecordFirstRun(DateTime.Today.AddDays(-manager.TotalTrialDays() - 5));
                // The returned manager is discarded. The assertions read manager, so they rely on
                // GetInstance handing back the same instance.
                RequestProductData();
                Assert.Equal(0u, manager.TrialDaysLeft());
                Assert.True(manager.IsExpired());
            }
            finally
            {
                File.Delete(TrialStartFile);
            }
        }

        [Fact]
        public void RequestsFillInstallAndExpirationDates()
        {
            DateTime firstRun = DateTime.Today.AddDays(-3);
            RecordFirstRun(firstRun);
            ProductManager manager = RequestProductData();

            Assert.True(ServiceFixture.WaitFor(h => ProductManager.OnUpdatedProductInstallDate += h, h => ProductManager.OnUpdatedProductInstallDate -= h,
                manager.RequestProductInstallDate));
            Assert.True(ServiceFixture.WaitFor(h => ProductManager.OnUpdatedProductExpirationDate += h, h => ProductManager.OnUpdatedProductExpirationDate -= h,
                manager.RequestProductExpirationDate));

            Assert.Equal(firstRun, manager.InstallTime);
            // With a first run 3 days back and a 30-day total, the expiration date falls 27 days
            // from today.
            Assert.Equal(firstRun.AddDays(manager.TotalTrialDays()), manager.ExpirationTime);
        }

        [Fact]
        public void SavedConfigurationComesBack()
        {
            ConfigManager manager = ConfigManager.GetInstance();
            DKConfig config = manager.DKConfigData;
            config.AutoCheckWeekly = true;
            config.ManualDefragOption = 1;
            manager.SaveData();
            // The saved values are reset locally so that only the reply to RequestData can restore
            // them.
            config.AutoCheckWeekly = false;
            config.ManualDefragOption = 0;

            Assert.True(ServiceFixture.WaitFor(h => ConfigManager.OnUpdatedData += h, h => ConfigManager.OnUpdatedData -= h, manager.RequestData));

            Assert.True(config.AutoCheckWeekly);
            Assert.Equal(1, config.ManualDefragOption);
            // AdminPermissionEnable is not set by the test but is still expected to be true after
            // the reload.
            Assert.True(config.AdminPermissionEnable);
        }

        /// <summary>
        /// ProductData's trial rules on the stand-in's values. Its handler of the product data
        /// sets MessageDialog's title, a WPF type Mono cannot load, so the test waits on the
        /// expiration date (asked after the product data) and detaches the instance at the end.
        /// </summary>
        [Fact]
        public void ProductDataTrialRulesFollowTheFirstRun()
        {
            ProductManager manager = ProductManager.GetInstance();
            Action load = () => Assert.True(ServiceFixture.WaitFor(h => ProductManager.OnUpdatedProductExpirationDate += h,
                h => ProductManager.OnUpdatedProductExpirationDate -= h, () => { manager.RequestData(); manager.RequestProductExpirationDate(); }));
            RecordFirstRun(DateTime.Today.AddDays(-10));
            load();
            ProductData productData = null;
            ServiceFixture.AwaitActivationRequests(() => productData = new ProductData());
            try
            {
                Assert.False(productData.IsExpired);
                Assert.False(productData.MustCompleteProfile);
                // A first run 10 days back with expiry 20 days ahead puts the trial length at 30
                // days in these assertions.
                Assert.Equal(DateTime.Today.AddDays(20), productData.TrialwareExpiredDate);

                RecordFirstRun(DateTime.Today.AddDays(-40));
                load();
                Assert.True(productData.IsExpired);
                // With a first run 40 days back, the trial ended 10 days ago.
                Assert.Equal(DateTime.Today.AddDays(-10), productData.TrialwareExpiredDate);
            }
            finally
            {
                File.Delete(TrialStartFile);
                // Every static non-public delegate field of ProductManager is scanned, and each
                // handler whose target is this ProductData is removed. The field is read again for
                // each removal because each removal replaces its value. Handlers of other targets
                // stay attached.
                foreach (FieldInfo field in typeof(ProductManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                {
                    Delegate handlers = field.GetValue(null) as Delegate;
                    foreach (Delegate handler in handlers == null ? new Delegate[0] : handlers.GetInvocationList())
                    {
                        if (handler.Target == productData)
                            field.SetValue(null, Delegate.Remove((Delegate)field.GetValue(null), handler));
                    }
                }
            }
        }
    }
}

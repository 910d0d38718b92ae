/*
 * Exposed through MEF as the IProductData contract, it puts the licensing, trial and profile data
 * of ProductManager behind properties. The constructor subscribes to three static ProductManager
 * events. Data updates run OnProductDataLoaded, and expiration-date and install-date updates set
 * flags. IsAllDataLoaded turns true only after all three have fired and ActivationData reports it
 * is loaded. Most properties query ProductManager on every read. Feature gates combine trial
 * expiry with the profile rules worked out in ProfileType.
 */
using System;
using System.ComponentModel.Composition;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;
using Zalvodor.Views;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    [Export(typeof(Contracts.IProductData))] 
    public class ProductData : Contracts.IProductData
    {
        /// <summary>
        /// Numbered to match the values from GetLocalEdition, which LocalEdition casts straight to
        /// this enum.
        /// </summary>
        public enum Edition
        {
            Home = 0,
            Professional = 1,
            Server = 2,
            HomeServer = 3
        }

        private readonly ProductManager _productManager;
        /// <summary>
        /// Assigned from outside. IsProjected and ProductKey dereference it, so it must be set
        /// before either is read.
        /// </summary>
        private RegistryData _registryData;
        private bool _isProductDataLoaded;
        private bool _isExpirationDateLoaded;
        private bool _isInstalledDataLoaded;

        public event Action ProductDataLoaded;

        public ProductData()
        {
            ActivationData = new ActivationData();
            // These are static events subscribed with anonymous delegates, so each instance adds
            // handlers that cannot be detached.
            ProductManager.OnUpdatedData += delegate
            {
                OnProductDataLoaded();
            };
            ProductManager.OnUpdatedProductExpirationDate += delegate
            {
                _isExpirationDateLoaded = true;
            };
            ProductManager.OnUpdatedProductInstallDate += delegate
            {
                _isInstalledDataLoaded = true;
            };
            _productManager = ProductManager.GetInstance();
        }

        public void OnProductDataLoaded()
        {
            LogHelper.Log(LogLevel.Info, "<-- API Callback: ProductManager.OnUpdatedData");
            // The flag is set before the event is raised, so handlers already see
            // IsProductDataLoaded as true.
            _isProductDataLoaded = true;
            MessageDialog.DefaultTitle = ProductEdition;
            // Listeners of ProductDataLoaded are invoked through Execute.OnUIThread.
            Execute.OnUIThread(ProductDataLoaded);
        }

        public bool DiskHealthNotAvailable { get; set; }

        #region - Access to Feature Selection -

        public bool IsDefragAvailable
        {
            get
            {
                // Blocked when the trial has expired or a profile must be completed first.
                return !IsExpired && !MustCompleteProfile;
            }
        }

        public bool IsReclaimSpaceAvailable
        {
            get
            {
                // Same gate as defrag, plus the manager's zero-out switch.
                return !IsExpired && !MustCompleteProfile && _productManager.IsZeroOutEnabled();
            }
        }

        #endregion

        #region - Access to Trialware Properties-

        public void SetTestDataAccessTime(ref uint activePercent, uint expiredPercent)
        {
        }

        public ActivationData ActivationData { get; private set; }

        public bool IsActivationRequired
        {
            get { return ActivationData.IsActivationRequired; }
        }

        public bool IsTrialware
        {
            get
            {
                return _productManager.IsTrialware();
            }
        }

        public bool IsProjected
        {
            get
            {
                // True when the registry holds no performance data.
                return !RegistryData.HasPerformanceData;
            }
        }

        public bool IsExpired
        {
            get
            {
                // Only trialware can count as expired here. IsActivationExpired below returns the
                // manager's raw answer for any license.
                return IsTrialware && _productManager.IsExpired();
            }
        }

        public uint TrialDaysLeft
        {
            get
            {
                return _productManager.TrialDaysLeft();
            }
        }

        public uint ProfileTypeNum
        {
            get
            {
                return _productManager.GetProfileType();
            }
        }

        public bool IsProfileCompleted
        {
            get
            {
                // A product that is not trialware always counts as having its profile completed.
                return !IsTrialware || _productManager.IsProfileCompleted();
            }
        }

        public uint ProfileDaysLeft
        {
            get 
            {
                return _productManager.ProfileDaysLeft();
            }
        }

        public bool IsProfileExpired
        {
            get
            {
                // Expired if the manager says so or if no profile days are left.
                return _productManager.IsProfileExpired() || ProfileDaysLeft == 0;
            }
        }

        public string TrialwareExpiredDateText
        {
            get
            {
                return string.Format(Resources.Trialware_DateExpired, TrialwareExpiredDate);
            }
        }

        public uint TotalTrialDays
        {
            get
            {
                return _productManager.TotalTrialDays();
            }
        }

        public bool IsActivationExpired
        {
            get
            {
                return _productManager.IsExpired();
            }
        }

        public string OnlineStoreUrl
        {
            get
            {
                return _productManager.onlineStoreUrl;
            }
        }

        public string ProfileUrl
        {
            get
            {
                return _productManager.profileURL;
            }
        }
        
        public uint ProfileGraceHours
        {
            get
            {
                return _productManager.GetProfileGraceHours();
            }
        }

        #endregion

        #region - Access to Product Data -

        public void SetProfileCompleted()
        {
            _productManager.SetProfileCompleted();
        }

        public DateTime InstallationDate
        {
            get
            {
                return _productManager.InstallTime;
            }
        }

        public string InstalledDateText
        {
            get
            {
                return string.Format(Resources.PageHeader_DateInstalled, _productManager.InstallTime);
            }
        }

        public bool IsLicenseNonActivating
        {
            get { return _productManager.IsLicenseNonActivating(); }
        }

        public string LicenseeName
        {
            get { return _productManager.GetLicenseeName(); }
        }

        public bool IsProductDataLoaded
        {
            get
            {
                return _isProductDataLoaded;
            }
        }

        public bool IsAllDataLoaded
        {
            get
            {
                return _isProductDataLoaded && _isExpirationDateLoaded && _isInstalledDataLoaded && ActivationData.IsLoaded;
            }
        }
        
        public bool HasDiskHealthFeature
        {
            get
            {
                return !IsExpired && !DiskHealthNotAvailable && _productManager.IsDiskHealthEnabled();
            }
        }

        public bool HasTelemetryFeature
        {
            get
            {
                return _productManager.IsTelemetryEnabled();
            }
        }

        public bool IsIFaastAvailable
        {
            get
            {
                return _productManager.IFaastOption();
            }
        }

        public bool CanDefragSSD
        {
            get
            {
                return _productManager.SSDDefragOption();
            }
        }

        public DateTime TrialwareExpiredDate
        {
            get
            {
                // Expiration date was pre-set.
                if (_productManager.ExpirationTime > DateTime.Today.AddYears(-2))
                {
                    return _productManager.ExpirationTime;
                }

                DateTime expiration = InstallationDate;
                // Example with 30 trial days: installed 40 days ago gives the date 10 days ago.
                // Installed 5 days ago, the sum lies ahead, so today is returned.
                if (expiration.AddDays(TotalTrialDays) <= (DateTime.Today))
                {
                    return InstallationDate.AddDays(TotalTrialDays);
                }

                return DateTime.Today;
            }
        }

        public string FullVersionNumber
        {
            get
            {
                // The four parts are joined with dots in major, minor, build, incremental order.
                return string.Format("{0}.{1}.{2}.{3}",
                                     _productManager.GetMajorVersionNumber(), //VersionNumberMajor
                                     _productManager.GetMinorVersionNumber(), //VersionNumberMinor
                                     _productManager.GetBuildNumber(), //VersionNumberBuild
                                     _productManager.GetIncrementalBuildNumber()); //VersionNumberIncremental
            }
        }

        public RegistryData RegistryData
        {
            get
            {
                return _registryData;
            }
            set
            {
                _registryData = value;
            }
        }

        public string ProductKey
        {
            get { return RegistryData.ProductKey; }
        }

        public uint BuildNumber
        {
            get
            {
                return (_productManager.GetBuildNumber());
            }
        }

        public Edition LocalEdition
        {
            get
            {
                // Any number the manager returns is cast, including ones outside the four named
                // values.
                return (Edition)_productManager.GetLocalEdition();
            }
        }

        public string ProductEdition
        {
            get
            {
                return EditionHelper.GetEdition(_productManager.GetLocalEdition());
            }
        }
        #endregion

        #region Zalvodor and Zalvodor Pro stuffs

        public DateTime TrialwareStartDate
        {
            get
            {
                // Counts back the full trial length from the expiry date. With 30 trial days and
                // an expiry 10 days ago, the start is 40 days ago.
                return TrialwareExpiredDate.AddDays(-TotalTrialDays);
            }
        }

        public bool ShouldCompleteProfile
        {
            get
            {
                // A grace-period profile that is neither completed nor out of time only prompts,
                // and features stay open.
                return !IsProfileCompleted && !IsProfileExpired && ProfileType == TrialwareProfileType.MandatoryWithGracePeriod;
            }
        }

        public bool MustCompleteProfile
        {
            get
            {
                // Blocks features when the profile is not completed and is either Mandatory or a
                // grace-period profile whose time has run out.
                return !IsProfileCompleted && (ProfileType == TrialwareProfileType.Mandatory || (ProfileType == TrialwareProfileType.MandatoryWithGracePeriod && IsProfileExpired));
            }
        }

        public TrialwareProfileType ProfileType
        {
            get
            {
                uint profileType = ProfileTypeNum;
                // Profile numbers 0 and 1, or a product that is not trialware, mean no profile is
                // needed. Otherwise a completed profile maps to Completed, 3 maps to Mandatory,
                // and any other value such as 2 maps to MandatoryWithGracePeriod.
                if (IsTrialware && (profileType != 0 && profileType != 1))
                {
                    return IsProfileCompleted ? TrialwareProfileType.Completed : ProfileTypeNum == 3 ? TrialwareProfileType.Mandatory : TrialwareProfileType.MandatoryWithGracePeriod;
                }
                return TrialwareProfileType.NoneRequired;
            }
        }

        public string FeedbackUrl
        {
            get
            {
                return _productManager.feedbackUrl;
            }
        }

        public string CheckForUpdatesUrl
        {
            get
            {
                return _productManager.updateUrl;
            }
        }

        #endregion
        }
}

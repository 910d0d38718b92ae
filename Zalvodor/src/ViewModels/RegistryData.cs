using System;
using System.Collections.Generic;
using IxtaNex;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The product's registry values the screens show: the product key, the boot times HyperBoot
    /// records and whether the service has collected performance data. RequestData asks the
    /// service for each value; Loaded is raised once every value has come back.
    /// </summary>
    public class RegistryData
    {
        /// <summary>
        /// One registry value to request: its type (a DKRegisterDataType), key path and name.
        /// </summary>
        public class RegKey
        {
            public uint Type { get; set; }
            public string Section { get; set; }
            public string KeyName { get; set; }
        }

        private const string ProductSection = @"SOFTWARE\Zalvodor Corporation\Zalvodor";

        private const string ProductKeyName = "ProductKey";
        private const string WorstBootTimeName = "WorstBootTime";
        private const string WorstBootStampName = "WorstBootStamp";
        private const string LastBootTimeName = "LastBootTime";
        private const string LastBootStampName = "LastBootStamp";
        private const string HasPerformanceDataName = "HasPerformanceData";

        private readonly List<RegKey> _keys = new List<RegKey>
        {
            new RegKey { Type = (uint)DKRegisterDataType.DK_REG_SZ, Section = ProductSection, KeyName = ProductKeyName },
            new RegKey { Type = (uint)DKRegisterDataType.DK_REG_DWORD, Section = ProductSection, KeyName = WorstBootTimeName },
            new RegKey { Type = (uint)DKRegisterDataType.DK_REG_SZ, Section = ProductSection, KeyName = WorstBootStampName },
            new RegKey { Type = (uint)DKRegisterDataType.DK_REG_DWORD, Section = ProductSection, KeyName = LastBootTimeName },
            new RegKey { Type = (uint)DKRegisterDataType.DK_REG_SZ, Section = ProductSection, KeyName = LastBootStampName },
            new RegKey { Type = (uint)DKRegisterDataType.DK_REG_DWORD, Section = ProductSection, KeyName = HasPerformanceDataName }
        };

        /// <summary>
        /// The values received so far, by key name; a string value for REG_SZ keys, a ulong for
        /// the others.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly object _valuesLock = new object();
        private bool _isLoaded;

        public event Action Loaded;

        /// <summary>
        /// The handlers stay attached for the life of the process, as the other wrappers' do.
        /// </summary>
        public RegistryData()
        {
            RegistryManager.OnUpdatedRegistryStringData += (sender, args) => OnValue(RegistryManager.GetInstance().registryValueString);
            RegistryManager.OnUpdatedRegistryDWordData += (sender, args) => OnValue(RegistryManager.GetInstance().registryValueWord);
        }

        public void RequestData()
        {
            ApiHelper.RegistryManager_RequestRegistryData(_keys);
        }

        /// <summary>
        /// Keeps a value whose name is one of this object's keys and raises Loaded the first time
        /// all of them are in. Replies for other keys are ignored.
        /// </summary>
        private void OnValue(object value)
        {
            string keyName = RegistryManager.GetInstance().registryKey;
            bool isLoadedNow;
            lock (_valuesLock)
            {
                if (!_keys.Exists(k => k.KeyName == keyName))
                {
                    return;
                }
                _values[keyName] = value;
                isLoadedNow = !_isLoaded && _values.Count == _keys.Count;
                _isLoaded |= isLoadedNow;
            }

            if (isLoadedNow && Loaded != null)
            {
                Loaded();
            }
        }

        private string GetString(string keyName)
        {
            lock (_valuesLock)
            {
                object value;
                return _values.TryGetValue(keyName, out value) ? (string)value : string.Empty;
            }
        }

        private ulong GetNumber(string keyName)
        {
            lock (_valuesLock)
            {
                object value;
                return _values.TryGetValue(keyName, out value) ? (ulong)value : 0;
            }
        }

        /// <summary>
        /// A boot time is kept in milliseconds and shown in seconds, e.g. 45250 gives "45.3 seconds".
        /// </summary>
        private static string FormatBootTime(ulong milliseconds)
        {
            return String.Format("{0:n1} {1}", milliseconds / 1000.0, Resources.Common_Seconds);
        }

        public string ProductKey
        {
            get { return GetString(ProductKeyName); }
        }

        public string WorstBootTime
        {
            get { return FormatBootTime(GetNumber(WorstBootTimeName)); }
        }

        public string WorstBootStamp
        {
            get { return GetString(WorstBootStampName); }
        }

        public string LastBootTime
        {
            get { return FormatBootTime(GetNumber(LastBootTimeName)); }
        }

        public string LastBootStamp
        {
            get { return GetString(LastBootStampName); }
        }

        /// <summary>
        /// HyperBoot information is shown once a boot has been recorded.
        /// </summary>
        public bool DisplayHyperBootInfo
        {
            get { return GetNumber(WorstBootTimeName) > 0; }
        }

        public bool HasBootImproved
        {
            get { return GetNumber(LastBootTimeName) > 0 && GetNumber(LastBootTimeName) < GetNumber(WorstBootTimeName); }
        }

        /// <summary>
        /// How much shorter the last boot was than the worst, e.g. 60 s worst and 45 s last give
        /// "25 %" (the percent format of the current culture).
        /// </summary>
        public string BootImprovedInPercent
        {
            get
            {
                ulong worst = GetNumber(WorstBootTimeName);
                double improvement = HasBootImproved ? (worst - GetNumber(LastBootTimeName)) / (double)worst : 0;
                return improvement.ToString("P0");
            }
        }

        /// <summary>
        /// False until the service has collected performance data, which makes the trial report
        /// show projected figures.
        /// </summary>
        public bool HasPerformanceData
        {
            get { return GetNumber(HasPerformanceDataName) != 0; }
        }
    }
}

/*
 * Caches the product data the service sends back and lets the UI ask for it again. The request
 * methods only send a command id through RpcCommMgr and return. Answers arrive later on
 * RpcCommMgr.UIUpdate, where getProductData picks the ids it knows, parses their XML and stores
 * the values in fields. Listeners learn of new data through the static events, then read the
 * getters or the public date and URL fields. The handler is attached when GetInstance first builds
 * the object, so replies that come before that first call are never seen here.
 */
using System;
using System.Globalization;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding the service's product data: trial and profile state, licensee, feature
    /// flags, version and edition (reply 9458, and 8235 after SetProfileCompleted), the install and
    /// expiration dates (9465, 9463) and the product URLs (9461, 9475, 8215, 8230).
    /// </summary>
    public class ProductManager
    {
        #region fields
        /// <summary>
        /// Created by the first GetInstance call and kept for the life of the process.
        /// </summary>
        private static ProductManager _productManager = null;

        /// <summary>
        /// Every field from here to _localEdition is overwritten together by ReadProductData; until
        /// the first product data reply they hold false, 0 or an empty string.
        /// </summary>
        private bool _isTrialware;
        private bool _isExpired;
        private uint _trialDaysLeft;
        private uint _totalTrialDays;
        private uint _profileType;
        private bool _isProfileCompleted;
        private uint _profileDaysLeft;
        private bool _isProfileExpired;
        private uint _profileGraceHours;
        private bool _isLicenseNonActivating;
        private string _licenseeName = String.Empty;
        private bool _isZeroOutEnabled;
        private bool _isDiskHealthEnabled;
        private bool _isTelemetryEnabled;
        private bool _iFaastOption;
        private bool _ssdDefragOption;
        private uint _majorVersion;
        private uint _minorVersion;
        private uint _buildNumber;
        private uint _incrementalBuildNumber;
        private uint _localEdition;

        /// <summary>
        /// Both stay at the DateTime default, MinValue, until their reply arrives, and return to it
        /// when a reply holds no readable date.
        /// </summary>
        public DateTime InstallTime;
        public DateTime ExpirationTime;
        /// <summary>
        /// The URL fields change only on their own replies and raise no event, so callers read them
        /// whenever they need them.
        /// </summary>
        public string profileURL = String.Empty;
        public string feedbackUrl = String.Empty;
        public string onlineStoreUrl = String.Empty;
        public string updateUrl = String.Empty;
        #endregion

        #region constructor
        private ProductManager()
        {
            // Subscribing here ties the handler to the single instance; nothing in this class
            // removes it.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getProductData);
        }

        public static ProductManager GetInstance()
        {
            // The first call constructs the instance, which also attaches getProductData; later
            // calls return the same object.
            if (_productManager == null)
            {
                _productManager = new ProductManager();
            }

            return _productManager;
        }
        #endregion

        #region Events
        /// <summary>
        /// Static, so a listener can subscribe before the instance exists; the sender passed is
        /// always null.
        /// </summary>
        public static event UpdateEventHandler OnUpdatedData;
        public static event UpdateEventHandler OnUpdatedProductExpirationDate;
        public static event UpdateEventHandler OnUpdatedProductInstallDate;

        /// <summary>
        /// Does nothing when no one listens; otherwise calls every listener with null as sender and
        /// empty EventArgs.
        /// </summary>
        private static void Raise(UpdateEventHandler handler)
        {
            if (handler != null)
            {
                handler(null, new EventArgs());
            }
        }
        #endregion

        protected void getProductData(object sender, DkUIEventArgs e)
        {
            // Every UIUpdate reply reaches this handler, so ids not listed fall through untouched.
            switch (e.CmdId)
            {
                // Both ids carry the same ProductData layout, so the reply to SetProfileCompleted
                // refreshes every field at once.
                case 9458u:
                case 8235u:
                    ReadProductData(e.CmdXml);
                    // Raised only after all fields are stored, so a listener reading any getter
                    // sees the new reply.
                    Raise(OnUpdatedData);
                    break;
                case 9463u:
                    // GetDate reads the ExpirationDate child of the root element, not of a
                    // ProductData element.
                    ExpirationTime = GetDate(e.CmdXml, "ExpirationDate");
                    Raise(OnUpdatedProductExpirationDate);
                    break;
                case 9465u:
                    InstallTime = GetDate(e.CmdXml, "InstallDate");
                    Raise(OnUpdatedProductInstallDate);
                    break;
                case 9461u:
                    profileURL = GetUrl(e.CmdXml);
                    break;
                case 9475u:
                    feedbackUrl = GetUrl(e.CmdXml);
                    break;
                case 8215u:
                    onlineStoreUrl = GetUrl(e.CmdXml);
                    break;
                case 8230u:
                    updateUrl = GetUrl(e.CmdXml);
                    break;
            }
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed text, before any field is changed.
        /// </summary>
        private void ReadProductData(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            // The XPath finds the first ProductData element at any depth, so the reply may wrap it
            // in other elements.
            XmlNode item = xmlDoc.SelectSingleNode("//ProductData");

            _isTrialware = XmlHelper.GetXmlBoolValue(item, "IsTrialware");
            _isExpired = XmlHelper.GetXmlBoolValue(item, "IsExpired");
            _trialDaysLeft = XmlHelper.GetXmlUIntValue(item, "TrialDaysLeft");
            _totalTrialDays = XmlHelper.GetXmlUIntValue(item, "TotalTrialDays");
            _profileType = XmlHelper.GetXmlUIntValue(item, "ProfileType");
            _isProfileCompleted = XmlHelper.GetXmlBoolValue(item, "ProfileCompleted");
            _profileDaysLeft = XmlHelper.GetXmlUIntValue(item, "ProfileDaysLeft");
            _isProfileExpired = XmlHelper.GetXmlBoolValue(item, "ProfileExpired");
            _profileGraceHours = XmlHelper.GetXmlUIntValue(item, "ProfileGraceHours");
            _isLicenseNonActivating = XmlHelper.GetXmlBoolValue(item, "LicenseNonActivating");
            // Only the licensee name is unescaped; every other value here is a flag or a number.
            _licenseeName = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "LicenseeName"));
            _isZeroOutEnabled = XmlHelper.GetXmlBoolValue(item, "ZeroOutEnabled");
            _isDiskHealthEnabled = XmlHelper.GetXmlBoolValue(item, "DiskHealthEnabled");
            _isTelemetryEnabled = XmlHelper.GetXmlBoolValue(item, "TelemetryEnabled");
            _iFaastOption = XmlHelper.GetXmlBoolValue(item, "IFaastOption");
            _ssdDefragOption = XmlHelper.GetXmlBoolValue(item, "SSDDefragOption");
            _majorVersion = XmlHelper.GetXmlUIntValue(item, "MajorVersion");
            _minorVersion = XmlHelper.GetXmlUIntValue(item, "MinorVersion");
            _buildNumber = XmlHelper.GetXmlUIntValue(item, "BuildNumber");
            _incrementalBuildNumber = XmlHelper.GetXmlUIntValue(item, "IncrementalBuildNumber");
            _localEdition = XmlHelper.GetXmlUIntValue(item, "LocalEdition");
        }

        /// <summary>
        /// Dates come as yyyy-MM-dd; a missing or unreadable date gives DateTime.MinValue.
        /// </summary>
        private static DateTime GetDate(string xml, string name)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            DateTime date;
            // The exact format accepts only a four-digit year, a two-digit month and a two-digit
            // day joined by dashes; any other text, such as a time after the date, fails the
            // parse.
            DateTime.TryParseExact(XmlHelper.GetXmlStringValue(xmlDoc.DocumentElement, name), "yyyy-MM-dd",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            // DateTimeStyles.None leaves the Kind of the result Unspecified.
            return date;
        }

        /// <summary>
        /// Each URL reply carries its address in a URL child of the root; unlike the licensee name
        /// it is returned without unescaping.
        /// </summary>
        private static string GetUrl(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            return XmlHelper.GetXmlStringValue(xmlDoc.DocumentElement, "URL");
        }

        #region Requests
        /// <summary>
        /// Only sends the command; the fields change later, when getProductData handles the product
        /// data reply and raises OnUpdatedData.
        /// </summary>
        public void RequestData()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9457u);
        }

        /// <summary>
        /// Like the other request methods, it sends a bare command id and returns at once;
        /// profileURL is set only when the profile URL reply is handled.
        /// </summary>
        public void RequestProfileURL()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9460u);
        }

        public void RequestProductExpirationDate()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9462u);
        }

        public void RequestProductInstallDate()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9464u);
        }

        public void RequestFeedbackURL()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9474u);
        }

        public void RequestOnlineStoreURL()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(8214u);
        }

        public void RequestCheckForUpdateURL()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(8229u);
        }

        /// <summary>
        /// Tells the service the profile is done; its reply (8235) is the product data again.
        /// </summary>
        public void SetProfileCompleted()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(8234u);
        }
        #endregion

        #region Product data
        /// <summary>
        /// The getters return the values of the last product data reply, not a fresh query; call
        /// RequestData and wait for OnUpdatedData for current values.
        /// </summary>
        public bool IsTrialware() { return _isTrialware; }
        public bool IsExpired() { return _isExpired; }
        public uint TrialDaysLeft() { return _trialDaysLeft; }
        public uint TotalTrialDays() { return _totalTrialDays; }
        public uint GetProfileType() { return _profileType; }
        public bool IsProfileCompleted() { return _isProfileCompleted; }
        public uint ProfileDaysLeft() { return _profileDaysLeft; }
        public bool IsProfileExpired() { return _isProfileExpired; }
        public uint GetProfileGraceHours() { return _profileGraceHours; }
        public bool IsLicenseNonActivating() { return _isLicenseNonActivating; }
        public string GetLicenseeName() { return _licenseeName; }
        public bool IsZeroOutEnabled() { return _isZeroOutEnabled; }
        public bool IsDiskHealthEnabled() { return _isDiskHealthEnabled; }
        public bool IsTelemetryEnabled() { return _isTelemetryEnabled; }
        public bool IFaastOption() { return _iFaastOption; }
        public bool SSDDefragOption() { return _ssdDefragOption; }
        public uint GetMajorVersionNumber() { return _majorVersion; }
        public uint GetMinorVersionNumber() { return _minorVersion; }
        public uint GetBuildNumber() { return _buildNumber; }
        public uint GetIncrementalBuildNumber() { return _incrementalBuildNumber; }
        /// <summary>
        /// The edition code, 1 to 12, as the UI's EditionHelper numbers them.
        /// </summary>
        public uint GetLocalEdition() { return _localEdition; }
        #endregion
    }
}

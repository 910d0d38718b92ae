/*
 * Keeps one DKConfig object as the UI's copy of the service's general configuration. RequestData
 * sends command 8200, and the answer arrives as reply 8201 on RpcCommMgr.UIUpdate, which the
 * private constructor subscribes to. getConfigData copies each value from the GeneralConfig
 * element into that same DKConfigData object and then raises OnUpdatedData. SaveData sends the
 * object, with whatever edits the UI made to it, back through SaveGeneralConfig. The instance must
 * exist before 8201 arrives, since its handler is what stores the reply.
 */
using System;
using System.Xml;
using Zalvodor.Core;
using Zalvodor.Core.Interop;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding the service's general configuration. The reply to 8200 fills DKConfigData
    /// in place, so a caller that kept the object sees the new values; SaveData sends it back.
    /// </summary>
    public class ConfigManager
    {
        #region fields
        private static ConfigManager _configManager = null;
        /// <summary>
        /// Created once in the constructor and not replaced here. A reference that a caller keeps
        /// therefore stays the live copy that replies overwrite and SaveData sends.
        /// </summary>
        public DKConfig DKConfigData;
        #endregion

        #region constructor
        private ConfigManager()
        {
            DKConfigData = new DKConfig();
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getConfigData);
        }

        public static ConfigManager GetInstance()
        {
            if (_configManager == null)
            {
                _configManager = new ConfigManager();
            }

            return _configManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedData;

        /// <summary>
        /// Listeners get a null sender and empty EventArgs, and they read DKConfigData for the
        /// values. The result is always true.
        /// </summary>
        private static bool OnUpdatedDataChanged()
        {
            if (OnUpdatedData != null)
            {
                OnUpdatedData(null, new EventArgs());
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Handles reply 8201: one element per DKRpcSaveGeneralConfig parameter, named after it.
        /// DataPurgePeriodMonths and TVEBeforeAndAfterAnalysis have none and stay as they are.
        /// </summary>
        protected void getConfigData(object sender, DkUIEventArgs e)
        {
            // Every UIUpdate reply reaches this handler, and other ids return before the XML is
            // parsed.
            if (e.CmdId != 8201u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            // Takes the first GeneralConfig element at any depth of the reply, not only the root.
            XmlNode item = xmlDoc.SelectSingleNode("//GeneralConfig");

            // This is an alias of the same object, not a copy. Each assignment below changes
            // DKConfigData directly, so the fields are written one by one rather than swapped in
            // at once.
            DKConfig config = DKConfigData;
            config.AutoCheckWeekly = XmlHelper.GetXmlBoolValue(item, "AutoCheckWeekly");
            config.EnablePromotion = XmlHelper.GetXmlBoolValue(item, "EnablePromotion");
            // The reply's number is cast as it is, so a number without a PROMO_TYPE name still
            // yields an enum value.
            config.PromotionType = (PROMO_TYPE)XmlHelper.GetXmlUIntValue(item, "PromotionType");
            config.LogSvcStartStop = XmlHelper.GetXmlBoolValue(item, "LogSvcStartStop");
            config.LogDfrgStartStop = XmlHelper.GetXmlBoolValue(item, "LogDfrgStartStop");
            config.LogVolInfo = XmlHelper.GetXmlBoolValue(item, "LogVolInfo");
            config.LogFileInfo = XmlHelper.GetXmlBoolValue(item, "LogFileInfo");
            config.LogDirectoryInfo = XmlHelper.GetXmlBoolValue(item, "LogDirectoryInfo");
            config.LogPageFileInfo = XmlHelper.GetXmlBoolValue(item, "LogPageFileInfo");
            config.LogMFTInfo = XmlHelper.GetXmlBoolValue(item, "LogMFTInfo");
            config.LogOpsManagerInfo = XmlHelper.GetXmlBoolValue(item, "LogOpsManagerInfo");
            config.EnablePowerManagement = XmlHelper.GetXmlBoolValue(item, "EnablePowerManagement");
            config.VssOptionManual = XmlHelper.GetXmlIntValue(item, "VssOptionManual");
            config.VssOptionAuto = XmlHelper.GetXmlIntValue(item, "VssOptionAuto");
            config.ShowVSSOptionDialog = XmlHelper.GetXmlBoolValue(item, "ShowVSSOptionDialog");
            config.CollectPerfDataNow = XmlHelper.GetXmlBoolValue(item, "CollectPerfDataNow");
            config.EnableDailyDataCollection = XmlHelper.GetXmlBoolValue(item, "EnableDailyDataCollection");
            // The element name differs from the field name here: the reply's DataCollectSizeMB
            // fills DataFileSizeMB.
            config.DataFileSizeMB = XmlHelper.GetXmlIntValue(item, "DataCollectSizeMB");
            config.AutoDefragOption = XmlHelper.GetXmlIntValue(item, "AutoDefragOption");
            config.Auto2DefragOption = XmlHelper.GetXmlIntValue(item, "Auto2DefragOption");
            config.ManualDefragOption = XmlHelper.GetXmlIntValue(item, "ManualDefragOption");
            config.TVEAutoDefragOption = XmlHelper.GetXmlIntValue(item, "TVEAutoDefragOption");
            config.TVEAuto2DefragOption = XmlHelper.GetXmlIntValue(item, "TVEAuto2DefragOption");
            config.TVEManualDefragOption = XmlHelper.GetXmlIntValue(item, "TVEManualDefragOption");
            config.TveDefragOption = XmlHelper.GetXmlIntValue(item, "TveDefragOption");
            config.NewVolEnableAutoDefrag = XmlHelper.GetXmlBoolValue(item, "NewVolEnableAutoDefrag");
            config.NewVolEnableIntelliwrite = XmlHelper.GetXmlBoolValue(item, "NewVolEnableIntelliwrite");
            config.EnableDirConsolidation = XmlHelper.GetXmlBoolValue(item, "EnableDirConsolidation");
            config.AdminPermissionEnable = XmlHelper.GetXmlBoolValue(item, "AdminPermissionEnable");

            // Raised only after every field is set, so listeners see the whole reply.
            OnUpdatedDataChanged();
        }

        public void RequestData()
        {
            // Only sends the request. The values appear when reply 8201 is handled.
            RpcCommMgr.GetInstance().SendServiceCommand(8200u);
        }

        public void SaveData()
        {
            RpcCommMgr.GetInstance().SaveGeneralConfig(DKConfigData);
        }
    }
}

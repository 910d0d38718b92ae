/*
 * Forwards registry read and write requests to RpcCommMgr and, through a lazily built single
 * instance hooked on UIUpdate, takes 9620 replies. The handler reads the first RegistryValue
 * element, stores its key, and by the type field either stores a string value and raises
 * OnUpdatedRegistryStringData, or stores a number and raises OnUpdatedRegistryDWordData. The
 * public fields hold only the most recent reply, so subscribers read them when their event fires.
 */
using System;
using System.Collections.Generic;
using Zalvodor.Core;
using System.Xml;

namespace IxtaNex
{
    public class RegistryManager
    {
        #region fields
        private static RegistryManager _registryManager = null;
        private Dictionary<string, Object> registryValue;
        public string registryValueString = "";
        /// <summary>
        /// Shared by DWORD and QWORD replies. It holds whichever number arrived last, so it doesn't
        /// tell which type it came from.
        /// </summary>
        public ulong  registryValueWord;
        public string registryKey = "";
        #endregion

        #region constructor
        private RegistryManager()
        {
            registryValue = new Dictionary<string, Object>();
            // Attached once per constructed instance. The handler ignores every CmdId except 9620.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getRegistryData);
        }

        public static RegistryManager GetInstance()
        {
            if (_registryManager == null)
            {
                _registryManager = new RegistryManager();
            }

            return _registryManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedRegistryStringData;

        private static bool StringDataChanged()
        {
            if (OnUpdatedRegistryStringData != null)
            {
                OnUpdatedRegistryStringData(null, new EventArgs());
            }

            return true;
        }


        public static event UpdateEventHandler OnUpdatedRegistryDWordData;

        private static bool DWordDataChanged()
        {
            if (OnUpdatedRegistryDWordData != null)
            {
                OnUpdatedRegistryDWordData(null, new EventArgs());
            }

            return true;
        }
        #endregion
        protected void getRegistryData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9620u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);


            XmlNodeList itemList = xmlDoc.SelectNodes("//RegistryValue");
            // An empty reply changes nothing and raises no event.
            if (itemList.Count == 0)
            {
                return;
            }
            XmlNode item = itemList[0];

            int dataType = XmlHelper.GetXmlIntValue(item, "type");
            // The key is set before the type is checked. A reply of an unhandled type still
            // overwrites registryKey, but no event fires.
            registryKey = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "key"));

            switch (dataType)
            {
                case (int)DKRegisterDataType.DK_REG_SZ:
                    registryValueString = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "strvalue"));
                    StringDataChanged();
                    break;
                case (int)DKRegisterDataType.DK_REG_DWORD:
                    // DWORD and QWORD replies are read from different element names, dWord and
                    // qWord, yet both raise the same DWord event.
                    registryValueWord = XmlHelper.GetXmlUInt64Value(item, "dWord");
                    DWordDataChanged();
                    break;
                case (int)DKRegisterDataType.DK_REG_QWORD:
                    registryValueWord = XmlHelper.GetXmlUInt64Value(item, "qWord");
                    DWordDataChanged();
                    break;
                // Any other type value is ignored, leaving registryValueString and
                // registryValueWord unchanged.
                default:
                    break;
            }
        }
        public void RequestRegistryData(uint type, string regPath, string regKey)
        {
            // Returns nothing. The fields above change only when a 9620 reply is handled.
            RpcCommMgr.GetInstance().RequestRegistryData(type, regPath, regKey);
        }
        public void SaveRegistryData(uint type, string regPath, string regKey, uint dWord, string strvalue)
        {
            // Forwards all five arguments unchanged. The numeric value is passed as a uint.
            RpcCommMgr.GetInstance().SaveRegistryData(type, regPath, regKey, dWord, strvalue);
        }
    }
}

/*
 * Holds one set of proxy settings in a single lazily built manager that listens on
 * RpcCommMgr.UIUpdate. On a 9543 reply, the handler copies the first ProxyData element into
 * proxySettings and raises OnUpdatedProxyData. RequestData sends command 9542. SendData trims the
 * stored strings to fixed lengths and then passes every field to RpcCommMgr.SaveProxyData.
 */
using System;
using System.Collections.Generic;
using Zalvodor.Core;
using System.Xml;


namespace IxtaNex
{
    public class ProxySettings
    {
        public string strAddress;
        public string strPort;
        public string strUserName;
        public string strPassword;
        public bool bRequireAuthentication;
        public bool bUseProxy;
        public bool bByPassLocal;

        /// <summary>
        /// The strings start empty rather than null, so SendData can read Length before any reply
        /// has arrived. The bools start false.
        /// </summary>
        public ProxySettings()
        {
            strAddress = string.Empty;
            strPort = string.Empty;
            strUserName = string.Empty;
            strPassword = string.Empty;
        }
    }

    public class ProxyDataManager
    {
        #region fields

        private static ProxyDataManager _proxyDataManager = null;
        public ProxySettings proxySettings;
        #endregion

        #region constructor
        private ProxyDataManager()
        {
            proxySettings = new ProxySettings();
            // Attached once per constructed instance. Every UIUpdate reaches getProxyData, which
            // filters by CmdId.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getProxyData);
        }

        public static ProxyDataManager GetInstance()
        {
            if (_proxyDataManager == null)
            {
                _proxyDataManager = new ProxyDataManager();
            }

            return _proxyDataManager;
        }
        #endregion

        #region Events

        public static event UpdateEventHandler OnUpdatedProxyData;

        private static bool OnUpdatedProxyDataChanged()
        {
            if (OnUpdatedProxyData != null)
            {
                OnUpdatedProxyData(null, new EventArgs());
            }

            return true;
        }
        #endregion

        protected void getProxyData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9543u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            XmlNodeList itemList = xmlDoc.SelectNodes("//ProxyData");
            // Unlike the other fields, an empty reply still raises the event. proxySettings keeps
            // its previous values.
            if (itemList == null || itemList.Count == 0)
            {
                OnUpdatedProxyDataChanged();
                return;
            }

            // Only the first ProxyData element is used; any later ones are ignored.
            XmlNode item = itemList[0];

            // Address, user name and password are unescaped. The port is stored as read.
            proxySettings.strAddress = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "strAddress"));
            proxySettings.strPort = XmlHelper.GetXmlStringValue(item, "strPort");
            proxySettings.strUserName = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "strUserName"));
            proxySettings.strPassword = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "strPassword"));
            proxySettings.bRequireAuthentication = XmlHelper.GetXmlBoolValue(item, "bRequireAuthentication");
            proxySettings.bUseProxy = XmlHelper.GetXmlBoolValue(item, "bUseProxy");
            proxySettings.bByPassLocal = XmlHelper.GetXmlBoolValue(item, "bByPassLocal"); 

            OnUpdatedProxyDataChanged();
        }

        public void RequestData()
        {
            // Returns nothing. proxySettings changes only when a 9543 reply is handled.
            RpcCommMgr.GetInstance().SendServiceCommand(9542u);
        }
        public void SendData()
        {
            // Trimming writes back into proxySettings, so the shortened values persist. For
            // example, a port of 123456 becomes 12345. Address and user name are cut to 127
            // characters; the password is passed at full length.
            if (proxySettings.strPort.Length > 5)
                proxySettings.strPort = proxySettings.strPort.Remove(5);

            if (proxySettings.strAddress.Length > 127)
                proxySettings.strAddress = proxySettings.strAddress.Remove(127);

            if (proxySettings.strUserName.Length > 127)
                proxySettings.strUserName = proxySettings.strUserName.Remove(127);

            RpcCommMgr.GetInstance().SaveProxyData(proxySettings.strAddress, proxySettings.strPort, proxySettings.strUserName, proxySettings.strPassword,
                proxySettings.bRequireAuthentication, proxySettings.bUseProxy, proxySettings.bByPassLocal);
        }
    }

}

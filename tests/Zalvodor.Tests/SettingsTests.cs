/*
 * Round-trips proxy settings and registry values through the service, and checks the service's
 * volume list against the machine's fixed drives. ConnectionTests points RpcCommMgr at another
 * host, expects Init to fail, and then reconnects locally so that the rest of the collection still
 * has a live connection.
 */
using System.Collections.Generic;
using IxtaNex;
using Xunit;
using Zalvodor.Core;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class SettingsTests
    {
        [Fact]
        public void ProxySettingsSentComeBackWithThePortCut()
        {
            ProxyDataManager manager = ProxyDataManager.GetInstance();
            manager.proxySettings.strAddress = "proxy & co";
            // A seven-character port comes back cut to its first five characters, so "8080123"
            // returns as "80801".
            manager.proxySettings.strPort = "8080123";
            manager.proxySettings.strUserName = "user";
            manager.proxySettings.strPassword = "secret";
            manager.proxySettings.bRequireAuthentication = true;
            manager.proxySettings.bUseProxy = true;
            manager.proxySettings.bByPassLocal = false;
            manager.SendData();
            // A fresh ProxySettings replaces the sent one, so every value asserted below must come
            // from the reply.
            manager.proxySettings = new ProxySettings();

            Assert.True(ServiceFixture.WaitFor(h => ProxyDataManager.OnUpdatedProxyData += h, h => ProxyDataManager.OnUpdatedProxyData -= h, manager.RequestData));

            Assert.Equal("proxy & co", manager.proxySettings.strAddress);
            Assert.Equal("80801", manager.proxySettings.strPort);
            Assert.Equal("user", manager.proxySettings.strUserName);
            Assert.Equal("secret", manager.proxySettings.strPassword);
            Assert.True(manager.proxySettings.bRequireAuthentication);
            Assert.True(manager.proxySettings.bUseProxy);
            Assert.False(manager.proxySettings.bByPassLocal);
        }

        [Fact]
        public void RegistryValuesComeBackWithTheirType()
        {
            RegistryManager manager = RegistryManager.GetInstance();
            // A string value uses the text argument and passes 0 as the number; the DWORD below
            // does the reverse, passing 42 and null. The markup characters check escaping.
            manager.SaveRegistryData((uint)DKRegisterDataType.DK_REG_SZ, @"Software\Zalvodor", "Name", 0, "a <b> & c");
            manager.SaveRegistryData((uint)DKRegisterDataType.DK_REG_DWORD, @"Software\Zalvodor", "Count", 42, null);

            Assert.True(ServiceFixture.WaitFor(h => RegistryManager.OnUpdatedRegistryStringData += h, h => RegistryManager.OnUpdatedRegistryStringData -= h,
                () => manager.RequestRegistryData((uint)DKRegisterDataType.DK_REG_SZ, @"Software\Zalvodor", "Name")));
            Assert.Equal("a <b> & c", manager.registryValueString);
            // registryKey holds the value name from the request, not the key path.
            Assert.Equal("Name", manager.registryKey);

            Assert.True(ServiceFixture.WaitFor(h => RegistryManager.OnUpdatedRegistryDWordData += h, h => RegistryManager.OnUpdatedRegistryDWordData -= h,
                () => manager.RequestRegistryData((uint)DKRegisterDataType.DK_REG_DWORD, @"Software\Zalvodor", "Count")));
            Assert.Equal(42ul, manager.registryValueWord);
        }

        [Fact]
        public void VolumeListHoldsTheMachinesFixedDrives()
        {
            List<VolumeData> volumes = ServiceFixture.LoadVolumes();

            Assert.NotEmpty(volumes);
            Assert.All(volumes, v => Assert.StartsWith(@"\\?\Volume{", v.VolGUID));
            // Every volume's free space must fit within its size, including a full volume where
            // the two are equal.
            Assert.All(volumes, v => Assert.True(v.DiskSize >= v.FreeSpace));
        }
    }

    [Collection("Service")]
    public class ConnectionTests
    {
        [Fact]
        public void InitForAnotherHostFails()
        {
            RpcCommMgr commMgr = RpcCommMgr.GetInstance();
            // The name is kept so that the finally block can restore the connection for the other
            // tests.
            string computerName = commMgr.ComputerName;
            try
            {
                // Names under the reserved .invalid top-level domain never resolve.
                commMgr.ComputerName = "other-host.invalid";
                // Init returns 0 on success, so any other value means the connection was refused.
                Assert.NotEqual(0u, commMgr.Init(true));
                Assert.NotEqual(ServiceConnectionState.Connected, commMgr.ConnectionState);
            }
            finally
            {
                commMgr.ComputerName = computerName;
                // Reconnecting here, rather than only restoring the name, leaves the shared
                // service connection usable.
                Assert.Equal(0u, commMgr.Init(false));
            }
        }
    }
}

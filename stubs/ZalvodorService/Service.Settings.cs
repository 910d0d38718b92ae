// Stand-in for the engine service "Zalvodor": the proxy settings (kept in the state folder) and
// the registry values (kept in memory) the UI saves, returned by the next request; the engine's
// own HasPerformanceData is 1 once a job has run and the trial started before today.
using System;
using System.Collections.Generic;

namespace ZalvodorService
{
    public static partial class Service
    {
        private static readonly string[] _proxy = { String.Empty, String.Empty, String.Empty, String.Empty, "0", "0", "0" };
        private static readonly Dictionary<string, KeyValuePair<uint, string>> _registry =
            new Dictionary<string, KeyValuePair<uint, string>>(StringComparer.OrdinalIgnoreCase);

        // Registry value types, as the UI's DKRegisterDataType numbers them.
        private const uint RegSz = 1;
        private const uint RegDword = 4;
        private const uint RegQword = 11;

        static partial void RegisterSettings()
        {
            // 9542: proxy request → 9543.
            Command(9542, args => Reply(9543, "<Proxy><ProxyData>" +
                EscapedElement("strAddress", _proxy[0]) +
                Element("strPort", _proxy[1]) +
                EscapedElement("strUserName", _proxy[2]) +
                EscapedElement("strPassword", _proxy[3]) +
                Element("bRequireAuthentication", _proxy[4]) +
                Element("bUseProxy", _proxy[5]) +
                Element("bByPassLocal", _proxy[6]) +
                "</ProxyData></Proxy>"));

            // 9544: save proxy (address, port, user, password, authentication, use, bypass local).
            KeptCommand(9544, args => Array.Copy(args, _proxy, _proxy.Length));

            // 9619: registry request (type, path, key) → 9620 with the saved value.
            Command(9619, args =>
            {
                KeyValuePair<uint, string> value;
                _registry.TryGetValue(args[1] + "\\" + args[2], out value);
                uint type = value.Value == null ? UInt32.Parse(args[0]) : value.Key;
                string data = value.Value ?? (type == RegSz ? String.Empty : args[2] == "HasPerformanceData" && _jobs.Count > 0 && TrialStart() < DateTime.Today ? "1" : "0");
                Reply(9620, "<Registry><RegistryValue>" +
                    Element("type", type) +
                    EscapedElement("key", args[2]) +
                    (type == RegSz ? EscapedElement("strvalue", data) : Element(type == RegQword ? "qWord" : "dWord", data)) +
                    "</RegistryValue></Registry>");
            });

            // 9621: registry save (type, path, key, dword, string).
            Command(9621, args =>
            {
                uint type = UInt32.Parse(args[0]);
                _registry[args[1] + "\\" + args[2]] = new KeyValuePair<uint, string>(type, type == RegSz ? args[4] : args[3]);
            });
        }
    }
}

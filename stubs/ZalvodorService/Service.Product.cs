// Stand-in for the engine service "Zalvodor": the product and its licence. The product is a trial
// counted from the stand-in's first run, whose date is kept in a file of the state folder; a
// licence key or an activation code is always refused, so nothing passes the licence checks.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace ZalvodorService
{
    public static partial class Service
    {
        public const string TrialStartFileName = "trial-start.txt";
        private const string DateFormat = "yyyy-MM-dd";
        private const int TotalTrialDays = 30;
        // The edition code as the UI's EditionHelper numbers them: 4 is the Pro edition.
        private const uint ProductEdition = 4;
        private const string ProductSite = "https://www.example.com/zalvodor/";

        // Values of the UI's ProductStatus and ManualStatus.
        private const uint InvalidProductKey = 3;
        private const uint InvalidActivationInput = 1;

        private static bool _profileCompleted;

        /// <summary>
        /// The date of the first run, read from its file on every call; the first call writes it.
        /// </summary>
        private static DateTime TrialStart()
        {
            string path = Path.Combine(StateFolder, TrialStartFileName);
            if (!File.Exists(path))
            {
                File.WriteAllText(path, DateTime.Today.ToString(DateFormat, CultureInfo.InvariantCulture));
            }
            return DateTime.ParseExact(File.ReadAllText(path).Trim(), DateFormat, CultureInfo.InvariantCulture);
        }

        private static int TrialDaysLeft(DateTime start)
        {
            return Math.Max(0, TotalTrialDays - (DateTime.Today - start.Date).Days);
        }

        private static string ProductDataXml()
        {
            DateTime start = TrialStart();
            int daysLeft = TrialDaysLeft(start);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // Without a licence the product stays a trial: every feature is on, no profile is
            // required, and the profile's time is the trial's.
            return "<Product><ProductData>" +
                Element("IsTrialware", Bool(true)) +
                Element("IsExpired", Bool(daysLeft == 0)) +
                Element("TrialDaysLeft", daysLeft) +
                Element("TotalTrialDays", TotalTrialDays) +
                Element("ProfileType", 0) +
                Element("ProfileCompleted", Bool(_profileCompleted)) +
                Element("ProfileDaysLeft", daysLeft) +
                Element("ProfileExpired", Bool(daysLeft == 0)) +
                Element("ProfileGraceHours", daysLeft * 24) +
                Element("LicenseNonActivating", Bool(false)) +
                EscapedElement("LicenseeName", String.Empty) +
                Element("ZeroOutEnabled", Bool(true)) +
                Element("DiskHealthEnabled", Bool(true)) +
                Element("TelemetryEnabled", Bool(true)) +
                Element("IFaastOption", Bool(true)) +
                Element("SSDDefragOption", Bool(true)) +
                Element("MajorVersion", version.Major) +
                Element("MinorVersion", version.Minor) +
                Element("BuildNumber", version.Build) +
                Element("IncrementalBuildNumber", version.Revision) +
                Element("LocalEdition", ProductEdition) +
                "</ProductData></Product>";
        }

        private static void ReplyUrl(uint replyId, string page)
        {
            Reply(replyId, "<Product>" + Element("URL", ProductSite + page) + "</Product>");
        }

        static partial void RegisterProduct()
        {
            Command(9457, args => Reply(9458, ProductDataXml()));
            Command(8234, args =>
            {
                _profileCompleted = true;
                Reply(8235, ProductDataXml());
            });
            Command(9462, args => Reply(9463, "<Product>" +
                Element("ExpirationDate", TrialStart().AddDays(TotalTrialDays).ToString(DateFormat, CultureInfo.InvariantCulture)) + "</Product>"));
            Command(9464, args => Reply(9465, "<Product>" +
                Element("InstallDate", TrialStart().ToString(DateFormat, CultureInfo.InvariantCulture)) + "</Product>"));
            Command(9460, args => ReplyUrl(9461, "profile"));
            Command(9474, args => ReplyUrl(9475, "feedback"));
            Command(8214, args => ReplyUrl(8215, "store"));
            Command(8229, args => ReplyUrl(8230, "update"));

            // Activation: not required during the trial; the hours left are the trial's.
            Command(9482, args =>
            {
                DateTime expiration = TrialStart().AddDays(TotalTrialDays);
                Reply(9483, "<Activation>" +
                    Element("IsActivationRequired", Bool(false)) +
                    Element("ActivationHoursLeft", (uint)Math.Max(0, (expiration - DateTime.Now).TotalHours)) +
                    "</Activation>");
            });
            // The string a user takes to manual activation: this machine and the trial's start.
            Command(9486, args => Reply(9487, "<Activation>" +
                Element("ActivationString", Environment.MachineName + "-" + TrialStart().ToString("yyyyMMdd", CultureInfo.InvariantCulture)) +
                "</Activation>"));
            // 9484: a licence key; 9493: an activation code; 9488: (activate now, hours till the
            // next reminder). Each is refused.
            Command(9484, args => Reply(9492, "<Activation>" + Element("ProductStatus", InvalidProductKey) + "</Activation>"));
            Command(9493, args => Reply(9529, "<Activation>" + Element("ManualActivationStatus", InvalidActivationInput) + "</Activation>"));
            Command(9488, args =>
            {
                if (args[0] == "1")
                {
                    Reply(9531, "<Activation>" + Element("AttemptStatus", InvalidProductKey) + "</Activation>");
                }
            });
        }
    }
}

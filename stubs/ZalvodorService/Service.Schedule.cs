// Stand-in for the engine service "Zalvodor": the schedule, one AutoDefrag and one BootTimeDefrag
// job per volume. The document the UI saves is kept in the state folder and returned by the next
// request.
using System.Text;
using System.Xml;

namespace ZalvodorService
{
    public static partial class Service
    {
        private static string _schedule = "<Scheduler><Jobs/></Scheduler>";

        /// <summary>
        /// The kept schedule with the jobs of each volume it does not hold yet: every such job
        /// off, no exclusion triggers.
        /// </summary>
        private static string Schedule()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(_schedule);
            StringBuilder xml = new StringBuilder();
            foreach (Volume volume in Volumes())
            {
                foreach (string job in new[] { "AutoDefrag", "BootTimeDefrag" })
                {
                    if (doc.SelectSingleNode("Scheduler/Jobs/Job[Name=\"" + volume.Guid + ":" + job + "\"]") != null)
                    {
                        continue;
                    }
                    xml.Append("<Job>")
                       .Append(Element("Name", volume.Guid + ":" + job))
                       .Append(Element("Enable", 0))
                       .Append(Element("IsIFAAST", 0))
                       .Append(Element("IsFragShield", 0))
                       .Append(Element("SSDFlag", 0))
                       .Append(Element("RtWrtState", 0))
                       .Append(Element("Trim", 0))
                       .Append(Element("ZeroOutEnabled", 0))
                       .Append("<Triggers/>");
                    if (job == "BootTimeDefrag")
                    {
                        xml.Append("<Tasks><Task>")
                           .Append(Element("EnableChkdsk", 0))
                           .Append(Element("EnableMFTDefrag", 0))
                           .Append("</Task></Tasks>");
                    }
                    xml.Append("</Job>");
                }
            }
            XmlDocumentFragment jobs = doc.CreateDocumentFragment();
            jobs.InnerXml = xml.ToString();
            doc.SelectSingleNode("Scheduler/Jobs").AppendChild(jobs);
            return doc.OuterXml;
        }

        static partial void RegisterSchedule()
        {
            // 9524: schedule request → 9525.
            Command(9524, args => Reply(9525, Schedule()));

            // 9526: save schedule (the whole document).
            KeptCommand(9526, args => _schedule = args[0]);
        }
    }
}

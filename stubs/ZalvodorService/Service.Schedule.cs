// Stand-in for the engine service "Zalvodor": the schedule, one AutoDefrag and one BootTimeDefrag
// job per volume. The document the UI saves is kept and returned by the next request.
using System.Text;

namespace ZalvodorService
{
    public static partial class Service
    {
        private static string _schedule;

        /// <summary>
        /// The schedule before the UI saved one: every job off, no exclusion triggers.
        /// </summary>
        private static string DefaultSchedule()
        {
            StringBuilder xml = new StringBuilder("<Scheduler><Jobs>");
            foreach (Volume volume in Volumes())
            {
                foreach (string job in new[] { "AutoDefrag", "BootTimeDefrag" })
                {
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
            return xml.Append("</Jobs></Scheduler>").ToString();
        }

        static partial void RegisterSchedule()
        {
            // 9524: schedule request → 9525, the saved document or the default one.
            Command(9524, args => Reply(9525, _schedule ?? DefaultSchedule()));

            // 9526: save schedule (the whole document).
            Command(9526, args => _schedule = args[0]);
        }
    }
}

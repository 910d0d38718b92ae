// Stand-in for Microsoft.Reporting.WinForms.Report (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;

    /// <summary>
    /// A report: its definition (RDL) and the values given for its parameters.
    /// </summary>
    public abstract class Report
    {
        protected XDocument _definition;
        protected readonly Dictionary<string, string[]> _parameters = new Dictionary<string, string[]>();

        /// <summary>
        /// The document's name; the rendered PDF carries it as its title.
        /// </summary>
        public string DisplayName { get; set; }

        public void LoadReportDefinition(Stream report)
        {
            _definition = XDocument.Load(report);
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                _parameters[parameter.Name] = parameter.Values;
            }
        }
    }
}

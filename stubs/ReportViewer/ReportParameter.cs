// Stand-in for Microsoft.Reporting.WinForms.ReportParameter (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// A value (or values) for a parameter the report definition declares, matched by name.
    /// </summary>
    public class ReportParameter
    {
        public ReportParameter(string name, params string[] values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }

        public string[] Values { get; private set; }
    }
}

// Stand-in for Microsoft.Reporting.WinForms.ReportDataSource (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// The rows for a data set of the report definition, matched by name: a DataTable, or an
    /// IEnumerable whose items have a property per field.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}

// Stand-in for Microsoft.Reporting.WinForms.LocalReport (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;

    /// <summary>
    /// A report processed here from its definition, its parameter values and its data sources.
    /// The stand-in renders the text of the definition's body in order: each paragraph of a
    /// textbox as a line, and each table as its rows, a row holding fields once per row of the
    /// data source the table names. Values are literal text, =Parameters!Name.Value or
    /// =Fields!Name.Value; an image field is shown as its size.
    /// </summary>
    public class LocalReport : Report
    {
        private static readonly Regex _expression = new Regex(@"^=(Parameters|Fields)!(\w+)\.Value$");

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        public bool EnableExternalImages { get; set; }

        public byte[] Render(string format)
        {
            if (format != "PDF")
            {
                throw new NotSupportedException(format);
            }
            return PdfWriter.Write(RenderLines(), DisplayName);
        }

        internal List<string> RenderLines()
        {
            XNamespace rdl = _definition.Root.Name.Namespace;
            var lines = new List<string>();
            foreach (var item in _definition.Root.Element(rdl + "Body").Element(rdl + "ReportItems").Elements())
            {
                if (item.Name != rdl + "Tablix")
                {
                    lines.AddRange(item.Descendants(rdl + "Paragraph").Select(p => string.Concat(p.Descendants(rdl + "Value").Select(v => Text(v.Value, null)))));
                    continue;
                }
                var rows = Rows((string)item.Element(rdl + "DataSetName"));
                foreach (var tablixRow in item.Descendants(rdl + "TablixRow"))
                {
                    var cells = tablixRow.Descendants(rdl + "CellContents").Select(c => c.Descendants(rdl + "Value").First().Value).ToList();
                    var dataRows = cells.Any(c => c.StartsWith("=Fields!")) ? rows : new Func<string, object>[] { null };
                    lines.AddRange(dataRows.Select(row => string.Join("  |  ", cells.Select(c => Text(c, row)))));
                }
                lines.Add("");
            }
            return lines;
        }

        private IEnumerable<Func<string, object>> Rows(string dataSetName)
        {
            var source = DataSources.FirstOrDefault(s => s.Name == dataSetName);
            if (source == null)
            {
                throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + dataSetName + "'.");
            }
            var table = source.Value as DataTable;
            if (table != null)
            {
                return table.Rows.Cast<DataRow>().Select(r => (Func<string, object>)(field => r[field]));
            }
            return ((IEnumerable)source.Value).Cast<object>().Select(o => (Func<string, object>)(field => o.GetType().GetProperty(field).GetValue(o, null)));
        }

        private string Text(string value, Func<string, object> row)
        {
            var match = _expression.Match(value);
            if (!match.Success)
            {
                return value;
            }
            string name = match.Groups[2].Value;
            string[] values;
            object result = match.Groups[1].Value == "Fields" ? row(name)
                : _parameters.TryGetValue(name, out values) ? string.Join(", ", values) : "";
            var image = result as byte[];
            return image != null ? string.Format(CultureInfo.InvariantCulture, "(image, {0} bytes)", image.Length)
                : Convert.ToString(result, CultureInfo.CurrentCulture);
        }
    }
}

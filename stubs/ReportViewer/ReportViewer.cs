// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The control that shows a local report: it draws the lines the report renders, scrolling,
    /// under a toolbar that prints them or saves the report as PDF.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private List<string> _lines = new List<string>();
        private readonly Panel _page = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };

        public ReportViewer()
        {
            var toolbar = new ToolStrip { Dock = DockStyle.Top };
            toolbar.Items.Add("Print", null, (sender, e) => Print());
            toolbar.Items.Add("Save as PDF", null, (sender, e) => SaveAsPdf());
            _page.Paint += (sender, e) => TextRenderer.DrawText(e.Graphics, RenderedText, Font, _page.AutoScrollPosition, ForeColor, TextFormatFlags.Left);
            Controls.Add(_page);
            Controls.Add(toolbar);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        private string RenderedText
        {
            get { return string.Join(Environment.NewLine, _lines); }
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            // The stand-in has one layout, the report's lines, for both modes.
        }

        public void RefreshReport()
        {
            _lines = LocalReport.RenderLines();
            _page.AutoScrollMinSize = TextRenderer.MeasureText(RenderedText, Font);
            _page.Invalidate();
        }

        /// <summary>
        /// Prints the lines after the print dialog, as many to a page as fit, a line each.
        /// </summary>
        private void Print()
        {
            using (var document = new PrintDocument { DocumentName = LocalReport.DisplayName })
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                int next = 0;
                document.BeginPrint += (sender, e) => next = 0;
                document.PrintPage += (sender, e) =>
                {
                    float lineHeight = Font.GetHeight(e.Graphics);
                    for (float y = e.MarginBounds.Top; next < _lines.Count && y + lineHeight <= e.MarginBounds.Bottom; y += lineHeight)
                    {
                        e.Graphics.DrawString(_lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y);
                    }
                    e.HasMorePages = next < _lines.Count;
                };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        /// <summary>
        /// Saves the report as PDF to the file chosen, named after the report's DisplayName less
        /// the characters a file name can't hold (a drive's "C:\").
        /// </summary>
        private void SaveAsPdf()
        {
            string fileName = String.Concat(LocalReport.DisplayName.Split(Path.GetInvalidFileNameChars()));
            using (var dialog = new SaveFileDialog { FileName = fileName, DefaultExt = "pdf", Filter = "PDF (*.pdf)|*.pdf" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllBytes(dialog.FileName, LocalReport.Render("PDF"));
                }
            }
        }
    }
}

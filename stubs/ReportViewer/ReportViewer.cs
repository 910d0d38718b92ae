// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// The control that shows a local report: it draws the lines the report renders.
    /// </summary>
    public class ReportViewer : Control
    {
        private List<string> _lines = new List<string>();

        public LocalReport LocalReport { get; } = new LocalReport();

        public void SetDisplayMode(DisplayMode mode)
        {
            // The stand-in has one layout, the report's lines, for both modes.
        }

        public void RefreshReport()
        {
            _lines = LocalReport.RenderLines();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, string.Join(Environment.NewLine, _lines), Font, ClientRectangle, ForeColor, TextFormatFlags.Left);
        }
    }
}

// Stand-in for Microsoft.Reporting.WinForms.DisplayMode (ReportViewer, not served by NuGet).
namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// How the viewer lays out the report: as on screen, or page by page as printed.
    /// </summary>
    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }
}

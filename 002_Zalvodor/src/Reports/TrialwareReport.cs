namespace Zalvodor.Reports
{
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    /// <summary>
    /// Holds no state or behaviour; only the constructor is defined, so instances carry nothing.
    /// </summary>
    public class TrialwareReport
    {
        public TrialwareReport()
        {
        }
    }
}

// Part of the stand-in for Microsoft.Reporting.WinForms (ReportViewer, not served by NuGet):
// writes the lines LocalReport renders as a PDF document.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Writes lines of text as a PDF 1.4 document: letter-size pages of 50 lines in 10 pt
    /// Helvetica (a standard font, so nothing is embedded; text outside Latin-1 becomes '?'),
    /// a line longer than 100 characters going on in the next.
    /// </summary>
    internal static class PdfWriter
    {
        private const int LinesPerPage = 50;
        private const int LineLength = 100;

        public static byte[] Write(IEnumerable<string> lines, string title)
        {
            var wrapped = lines.SelectMany(Wrap).ToList();
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var pages = new List<string>();
            for (int first = 0; first == 0 || first < wrapped.Count; first += LinesPerPage)
            {
                string text = "BT /F1 10 Tf 14 TL 50 742 Td" + string.Concat(wrapped.Skip(first).Take(LinesPerPage).Select(l => " (" + Escape(l) + ") Tj T*")) + " ET";
                // Object numbers start at 1: this page is objects.Count + 1, its content the next.
                pages.Add((objects.Count + 1) + " 0 R");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pages) + "] /Count " + pages.Count + " >>";
            objects.Add("<< /Title (" + Escape(title ?? "") + ") >>");

            // Every character is written as one byte, so offsets in the text are byte offsets.
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R /Info ").Append(objects.Count)
                .Append(" 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return pdf.ToString().Select(c => c < 256 ? (byte)c : (byte)'?').ToArray();
        }

        private static IEnumerable<string> Wrap(string line)
        {
            foreach (var part in line.Replace("\r", "").Split('\n'))
            {
                for (int start = 0; start == 0 || start < part.Length; start += LineLength)
                {
                    yield return part.Substring(start, Math.Min(LineLength, part.Length - start));
                }
            }
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace('\t', ' ');
        }
    }
}

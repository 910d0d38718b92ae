/*
 * Describes a report to print: its name, save name, and the Reporting data sources and parameters
 * it binds.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;

namespace Zalvodor.Contracts
{
    public interface IPrintInfo
    {
        string ReportName { get; }
        string ReportSaveName { get; }
        List<ReportDataSource> ReportDataSources { get; }
        List<ReportParameter> ReportParameters { get; }
    }
}

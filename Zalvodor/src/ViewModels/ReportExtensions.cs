using System.Collections.Generic;
using System.Data;
using Microsoft.Reporting.WinForms;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Shorthands the report screens use to fill the parameter and data source lists they hand to
    /// the report viewer.
    /// </summary>
    public static class ReportExtensions
    {
        public static void AddParameter(this List<ReportParameter> parameters, string name, string value)
        {
            parameters.Add(new ReportParameter(name, value));
        }

        /// <summary>
        /// The name must match the data set name in the report definition.
        /// </summary>
        public static void AddDataSource(this List<ReportDataSource> dataSources, string name, DataTable table)
        {
            dataSources.Add(new ReportDataSource(name, table));
        }
    }
}

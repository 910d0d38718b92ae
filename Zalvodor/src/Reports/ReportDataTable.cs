namespace Zalvodor.Reports
{
    using System;
    using System.Data;

    /// <summary>
    /// A table of a report DataSet: the table's name is the data set name the report definition
    /// declares, its columns are the definition's fields, and each AddXxxRow adds one row with
    /// the values in column order.
    /// </summary>
    public abstract class ReportDataTable : DataTable
    {
        protected ReportDataTable(string tableName, params (string Name, Type Type)[] columns)
            : base(tableName)
        {
            foreach (var column in columns)
            {
                Columns.Add(column.Name, column.Type);
            }
        }

        protected DataRow AddRow(params object[] values)
        {
            return Rows.Add(values);
        }
    }
}

/*
 * Shows or exports an RDLC report that is embedded as a resource of this assembly. LoadReport
 * reads the definition and passes it through TranslateReport, which swaps designer-tagged text for
 * localized resource strings. It then attaches the data sources and parameters and refreshes the
 * viewer. SaveReport loads the report the same way and renders it to PDF on a background task. A
 * second task waits on that task so save failures are shown to the user or logged, not lost.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using Zalvodor.Core;
using Zalvodor.Properties;
using Zalvodor.Utils;
using Microsoft.Reporting.WinForms;

namespace Zalvodor.Reports
{
    public partial class ReportViewerWindow : Window
    {
        public ReportViewerWindow()
        {
            InitializeComponent();
        }

		public void LoadReport( string reportName, List<ReportDataSource> dataSources, List<ReportParameter> reportParameters, string savePath )
		{
			var reportAssembly = Assembly.GetExecutingAssembly();
			// For reportName "DiskReport" this gives Zalvodor.Reports.DiskReport.rdlc, so the
			// resource must be embedded under exactly that name.
			var embeddedRdlcPath = String.Format( "Zalvodor.Reports.{0}.rdlc", reportName );
			Stream reportStream = reportAssembly.GetManifestResourceStream( embeddedRdlcPath );
            reportStream = TranslateReport( reportStream );
            reportViewer1.LocalReport.DisplayName = savePath;
			reportViewer1.LocalReport.LoadReportDefinition( reportStream );
			foreach( var dataSource in dataSources )
			{
				reportViewer1.LocalReport.DataSources.Add( dataSource );
			}
			// A null or empty parameter list skips SetParameters, so the report keeps its own
			// parameter defaults.
			if( reportParameters != null && reportParameters.Count > 0 )
			{
				reportViewer1.LocalReport.SetParameters( reportParameters );
			}

            // Support Image URL for Reports
            reportViewer1.LocalReport.EnableExternalImages = true;

			reportViewer1.SetDisplayMode( DisplayMode.PrintLayout );
			reportViewer1.RefreshReport();
		}

		public void SaveReport( string reportName, List<ReportDataSource> dataSources, List<ReportParameter> reportParameters, string savePath )
		{
			LoadReport( reportName, dataSources, reportParameters, savePath );
			// Rendering and writing run off the UI thread, and the PDF overwrites any existing
			// file at savePath.
			var renderingTask = Task.Factory.StartNew( () =>
			{
				var pdfBuffer = reportViewer1.LocalReport.Render( "PDF" );
                File.WriteAllBytes(savePath, pdfBuffer);
            } );
            // This task observes the rendering task so its exceptions are handled rather than left
            // unobserved; SaveReport itself returns before the file is written.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    renderingTask.Wait();
                }
                catch (AggregateException aggregateException)
                {
                    // IO and access errors such as a locked or read-only file are shown to the
                    // user; any other failure is only logged. Both count as handled, so nothing
                    // is rethrown.
                    aggregateException.Handle(ex =>
                    {
                        if (ex is IOException || ex is UnauthorizedAccessException)
                        {
                            this.Dispatcher.Invoke(new Action(() => ErrorHandler.ShowError(string.Format(Zalvodor.Properties.Resources.Common_UnableToSaveReport, ex.Message), null)));
                            return true;
                        }
                        else
                        {
                            LogHelper.Log(ex, string.Format("Failed to save the report \"{0}\" to file \"{1}\"", reportName, savePath));
                            return true;
                        }

                    });
                }
                catch (Exception ex)
                {
                    // Catches anything else thrown here, including an exception raised inside the
                    // handler above; such failures are both logged and shown.
                    LogHelper.Log(ex, string.Format("Failed to save the report \"{0}\" to file \"{1}\"", reportName, savePath));
                    ErrorHandler.ShowExceptionOnUIThread(ex, Zalvodor.Properties.Resources.Common_UnableToSaveReport);
                }
            });
        }

        /// <summary>
        /// Rewrites the definition so that every 2008 report-definition Value element carrying a
        /// designer LocID attribute takes the resource string for that ID. A LocID with no
        /// resource, or an empty one, leaves the original text in place. The result is a new
        /// in-memory stream that is handed to LoadReportDefinition.
        /// </summary>
        private static Stream TranslateReport( Stream reportStream )
        {
            var xml = XDocument.Load( reportStream );
            foreach ( var element in xml.Descendants( XName.Get( "Value", "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition" ) ) )
            {
                var locIdAttribute = element.Attribute( XName.Get( "LocID", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner" ) );
                if ( locIdAttribute != null )
                {
                    string locId = Zalvodor.Properties.Resources.ResourceManager.GetString( locIdAttribute.Value );
                    element.Value = String.IsNullOrEmpty( locId ) ? element.Value : locId;
                }
            }
            Stream result = new MemoryStream();

            xml.Save( result, SaveOptions.OmitDuplicateNamespaces );
            // Rewound to the start, because saving leaves the position at the end and the viewer
            // would otherwise read nothing.
            result.Position = 0;
            return result;
        }
    }
}

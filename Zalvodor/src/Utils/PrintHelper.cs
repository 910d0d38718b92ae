using Zalvodor.Charts;
using Zalvodor.Contracts;
using Zalvodor.UserControls;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Xml;
using System.Windows.Markup;
using Zalvodor.Views;

namespace Zalvodor.Utils
{
  /// <summary>
  /// Renders chart controls into BMP byte arrays for reports.
  /// </summary>
  public class PrintHelper
  {
    public static byte[] GenerateBitmapForReport(IChartControl printChart, DataSeries dataSeries, object dataContext)
    {
      // Wraps one series in a list, so both overloads share the same rendering code.
      List<DataSeries> data = new List<DataSeries>(5);
      data.Add(dataSeries);
      return GenerateBitmapForReport(printChart, data, dataContext);
    }

    public static byte[] GenerateBitmapForReport(IChartControl printChart, List<DataSeries> data, object dataContext)
    {
      // Use the PrintChartControl so the chart is styled appropriately for TrialWare Reports
      PrintChartControl pcc = new PrintChartControl();
      // The chart is cast to FrameworkElement, so every IChartControl passed in must also be a
      // FrameworkElement.
      pcc.contentGrid.Children.Add((FrameworkElement)printChart);

      pcc.DataContext = dataContext;

      // Update pcc layout so that the chart knows it's size
      Size pccSize = new Size(696, 800);

      /* Call Measure and Arrange so that the pcc knows its size.
       * Actually, the pcc's width is defined by the grid + the margins, 
       * which means we'll only need to determine the chart's (printChart)
       * size to define the total height of the pcc.*/
      pcc.Measure(pccSize);
      // A first pass at 696x800 sets the chart's ActualHeight, which the second Arrange uses as
      // the final height.
      pcc.Arrange(new Rect(pccSize));

      // Amend the pcc's size to account for the chart's size
      pccSize = new Size(696, ((FrameworkElement)printChart).ActualHeight);
      // The width stays at 696, and the bitmap is sized from this final height.
      pcc.Arrange(new Rect(pccSize));

      // Provide the chart control with the data to print
      if (data != null)
      {
        // Data is supplied after layout, so the chart already knows its size. A null list leaves
        // the chart without data.
        printChart.ProvideChartData(data);
      }
      
      // Update layout (so that we can render the chart)
      pcc.UpdateLayout();

      // Render into a bitmap for trialware reports
      byte[] chartBitmap;
      // The output is an uncompressed BMP.
      BitmapEncoder encoder = new BmpBitmapEncoder();
      RenderTargetBitmap renderTargetBmp = RenderVisualToBitmap(pcc, pccSize.Width, pccSize.Height);
      using (var stream = new MemoryStream())
      {
        encoder.Frames.Add(BitmapFrame.Create(renderTargetBmp));
        encoder.Save(stream);
        chartBitmap = new byte[stream.Length];
        stream.Seek(0, SeekOrigin.Begin);
        // A single Read is enough here, because a MemoryStream returns everything requested.
        stream.Read(chartBitmap, 0, chartBitmap.Length);
      }

      return chartBitmap;
    }

    public static RenderTargetBitmap RenderVisualToBitmap(Visual visual, double width, double height)
    {
      // The sizes are cut to whole pixels at 96 DPI, so one DIP equals one pixel. A width or
      // height of zero or less makes the constructor throw.
      RenderTargetBitmap rtb = new RenderTargetBitmap((int)width, (int)height, 96d, 96d, PixelFormats.Default);
      rtb.Render(visual);

      return rtb;
    }

    /// <summary>
    /// Creates a clone of the supplied element
    /// </summary>
    /// <param name="source">The element to clone</param>
    /// <returns>A new element that is a clone of the source</returns>
    public static FrameworkElement XamlClone(FrameworkElement source)
    {
      // A round trip through XAML text copies only what XamlWriter serializes; it does not copy
      // bindings or event handlers.
      string save = XamlWriter.Save(source);
      StringReader stringReader = new StringReader(save);
      XmlTextReader xmlReader = new XmlTextReader(stringReader); 
      return (FrameworkElement)XamlReader.Load(xmlReader);
    }
  }
}

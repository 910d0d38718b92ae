/*
 * Shows a titled area chart of resource use by setting up an inner chart control with three filled
 * area series, coloured by the brush dependency properties. The constructor builds those series
 * once, after the XAML tree exists. Callers then push a title and data through the IChartControl
 * methods. These pass the data to the inner chart unchanged, except that a single series is
 * wrapped in a list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Zalvodor.Contracts;
using Zalvodor.Charts;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// Interaction logic for ResourcesUsedChartControl.xaml
    /// </summary>
    public partial class ResourcesUsedChartControl : UserControl, IChartControl
    {
        #region DependencyProps

        /// <summary>
        /// The default is an opaque brush (alpha 255), and InitSeries uses the same brush for both
        /// the stroke and the fill of its series.
        /// </summary>
        public static readonly DependencyProperty DefragResourcesBrushProperty
            = DependencyProperty.Register("DefragResourcesBrush", typeof(Brush), typeof(ResourcesUsedChartControl),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 51, 88, 143))));

        public static readonly DependencyProperty ExternalResourcesBrushProperty
            = DependencyProperty.Register("ExternalResourcesBrush", typeof(Brush), typeof(ResourcesUsedChartControl),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 0, 173, 239))));

        public static readonly DependencyProperty OtherResourcesBrushProperty
            = DependencyProperty.Register("OtherResourcesBrush", typeof(Brush), typeof(ResourcesUsedChartControl),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 200, 224, 248))));

        #endregion

        #region Properties

        public Brush DefragResourcesBrush
        {
            get { return (Brush)GetValue(DefragResourcesBrushProperty); }
            set { SetValue(DefragResourcesBrushProperty, value); }
        }

        public Brush ExternalResourcesBrush
        {
            get { return (Brush)GetValue(ExternalResourcesBrushProperty); }
            set { SetValue(ExternalResourcesBrushProperty, value); }
        }

        public Brush OtherResourcesBrush
        {
            get { return (Brush)GetValue(OtherResourcesBrushProperty); }
            set { SetValue(OtherResourcesBrushProperty, value); }
        }

        #endregion

        #region Constructors

        public ResourcesUsedChartControl()
        {
            // InitializeComponent must run first because InitSeries uses chartControl, which the
            // XAML creates.
            InitializeComponent();

            // The brushes are read at this point, so the series get whatever values the properties
            // hold during construction, normally the metadata defaults. Later changes to the brush
            // properties do not reach series that are already built.
            this.InitSeries();
        }

        #endregion

        #region Methods

        public void ProvideTitleData(string text)
        {
            this.chartTitle.Text = text;
        }

        /// <summary>
        /// Wraps the single series in a one-element list, so the inner chart always receives a
        /// list.
        /// </summary>
        public void ProvideChartData(DataSeries data)
        {
            this.chartControl.ProvideChartData(new List<DataSeries>{ data });
        }

        public void ProvideChartData(List<DataSeries> data)
        {
            this.chartControl.ProvideChartData(data);
        }

        private void InitSeries()
        {
            AreaChartSeries2D defragChartSeries = new AreaChartSeries2D { StrokeThickness = 1, Color = this.DefragResourcesBrush, FillColor = this.DefragResourcesBrush };
            AreaChartSeries2D otherChartSeries = new AreaChartSeries2D { StrokeThickness = 1, Color = this.OtherResourcesBrush, FillColor = this.OtherResourcesBrush };
            AreaChartSeries2D extChartSeries = new AreaChartSeries2D { StrokeThickness = 1, Color = this.ExternalResourcesBrush, FillColor = this.ExternalResourcesBrush };

            // Clearing first keeps the configuration at exactly three entries, even if it already
            // held series.
            this.chartControl.ChartSeriesConfig.Clear();
            // The add order sets each entry's index: other first, then defrag, then external.
            this.chartControl.ChartSeriesConfig.Add(otherChartSeries);
            this.chartControl.ChartSeriesConfig.Add(defragChartSeries);
            this.chartControl.ChartSeriesConfig.Add(extChartSeries);

            // Adds one placeholder DataSeries for each configured series, so data and
            // configuration both hold three entries.
            this.chartControl.ChartSeriesData.Add(new DataSeries(62));
            this.chartControl.ChartSeriesData.Add(new DataSeries(62));
            this.chartControl.ChartSeriesData.Add(new DataSeries(62));
        }

        #endregion
    }
}

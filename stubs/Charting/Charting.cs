// Stand-in for the System.Windows.Forms.DataVisualization.Charting types that the tool calls:
// Mono's own assembly throws NotImplementedException as soon as a ChartArea or Series is added.
// It keeps the series, their points and the axis settings, and hands the drawing to ZedGraph.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line
    }

    public enum ChartDashStyle
    {
        NotSet,
        Dash,
        Dot,
        Solid
    }

    public class Chart : ZedGraphControl
    {
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

        public Chart()
        {
            Series = new SeriesCollection(this);
            GraphPane.Title.IsVisible = false;
            GraphPane.XAxis.Title.Text = "Samples";
            GraphPane.YAxis.Title.Text = "";
        }

        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();

        public SeriesCollection Series { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            GraphPane pane = GraphPane;
            pane.CurveList.Clear();
            foreach (Series series in Series)
            {
                var points = new PointPairList();
                for (int i = 0; i < series.Points.Count; i++)
                    points.Add(i, series.Points[i].YValues[0]);
                pane.AddCurve(series.Name, points, Palette[pane.CurveList.Count % Palette.Length], SymbolType.None);
            }
            ChartArea area = ChartAreas.FirstOrDefault();
            if (area != null)
            {
                pane.YAxis.Title.Text = area.AxisY.Name;
                pane.XAxis.Scale.MaxAuto = double.IsNaN(area.AxisX.Maximum);
                if (!pane.XAxis.Scale.MaxAuto)
                    pane.XAxis.Scale.Max = area.AxisX.Maximum;
                Apply(area.AxisX.MajorGrid, pane.XAxis.MajorGrid);
                Apply(area.AxisX.MinorGrid, pane.XAxis.MinorGrid);
                Apply(area.AxisY.MajorGrid, pane.YAxis.MajorGrid);
                Apply(area.AxisY.MinorGrid, pane.YAxis.MinorGrid);
                IsEnableHZoom = area.AxisX.ScaleView.Zoomable && area.CursorX.IsUserSelectionEnabled;
                IsEnableVZoom = area.AxisY.ScaleView.Zoomable && area.CursorY.IsUserSelectionEnabled;
            }
            AxisChange();
            base.OnPaint(e);
        }

        /// <summary>MajorGrid derives from MinorGrid in ZedGraph, so this serves both.</summary>
        private static void Apply(Grid grid, MinorGrid to)
        {
            to.IsVisible = grid.Enabled;
            to.Color = grid.LineColor;
            to.DashOn = grid.LineDashStyle == ChartDashStyle.Dot ? 1 : grid.LineDashStyle == ChartDashStyle.Dash ? 5 : 0;
            to.DashOff = to.DashOn == 0 ? 0 : to.DashOn + 1;
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
        }

        public ChartArea(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class Axis
    {
        public string Name { get; set; } = "";
        public double Maximum { get; set; } = double.NaN;
        public Grid MajorGrid { get; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; } = new Grid();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; }
    }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public bool AutoScroll { get; set; }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart _chart;

        internal SeriesCollection(Chart chart)
        {
            _chart = chart;
        }

        public Series Add(string name)
        {
            var series = new Series(name, _chart);
            Add(series);
            return series;
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _chart.Invalidate();
        }
    }

    public class Series
    {
        /// <summary>
        /// The constructor is internal, so a series can only be made through SeriesCollection.Add,
        /// whereas the real Series has public constructors.
        /// </summary>
        internal Series(string name, Chart chart)
        {
            Name = name;
            Points = new DataPointCollection(chart);
        }

        public string Name { get; set; }
        /// <summary>
        /// ChartType is only stored here and OnPaint draws every series as a line, so a series left
        /// unset is a Line; in the real library a new Series defaults to Column and is drawn by
        /// this setting.
        /// </summary>
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; }
    }

    public class DataPoint
    {
        public DataPoint(double y)
        {
            YValues = new[] { y };
        }

        public double[] YValues { get; }
    }

    /// <summary>The points of a series; each change redraws the chart.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Chart _chart;

        internal DataPointCollection(Chart chart)
        {
            _chart = chart;
        }

        public void AddY(double y) => Add(new DataPoint(y));

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            _chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _chart.Invalidate();
        }
    }
}

// Stand-in for the chart control of System.Windows.Forms.DataVisualization, whose Mono copy does
// not run. It holds only the members JalvaVan's form uses: it keeps the chart areas, legends and
// series it is given, and paints each series plainly as a line through its points in order, with
// circle markers, point labels, the x values along the bottom and the legend texts.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
    }

    public enum MarkerStyle
    {
        None,
        Circle,
    }

    /// <summary>
    /// A collection that repaints its chart when it changes.
    /// </summary>
    public class ChartCollection<T> : Collection<T>
    {
        private readonly Control owner;

        internal ChartCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class ChartAreaCollection : ChartCollection<ChartArea>
    {
        internal ChartAreaCollection(Control owner) : base(owner) { }

        public ChartArea Add(string name)
        {
            var area = new ChartArea { Name = name };
            Add(area);
            return area;
        }
    }

    public class LegendCollection : ChartCollection<Legend>
    {
        internal LegendCollection(Control owner) : base(owner) { }

        public Legend Add(string name)
        {
            var legend = new Legend(name);
            Add(legend);
            return legend;
        }
    }

    public class SeriesCollection : ChartCollection<Series>
    {
        internal SeriesCollection(Control owner) : base(owner) { }
    }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Legend
    {
        public Legend() { }

        public Legend(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public class DataPoint
    {
        public bool IsValueShownAsLabel { get; set; }

        /// <summary>
        /// The x value as given; it is shown as text along the bottom.
        /// </summary>
        public object XValue { get; private set; }

        public double[] YValues { get; private set; } = new double[0];

        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = xValue;
            YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray();
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        /// <summary>
        /// Stored but never read when painting, so every series is drawn as a line, unlike the
        /// library, which draws by chart type.
        /// </summary>
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public string LegendText { get; set; }
        public Collection<DataPoint> Points { get; } = new Collection<DataPoint>();
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] palette = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public LegendCollection Legends { get; private set; }
        public SeriesCollection Series { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            const int margin = 40;
            var plot = new Rectangle(margin, margin, Width - 2 * margin, Height - 2 * margin);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);

            var values = Series.SelectMany(s => s.Points).Select(p => p.YValues.FirstOrDefault()).ToList();
            var max = Math.Max(1, values.Count == 0 ? 0 : values.Max());
            var count = Series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max();
            float step = plot.Width / (float)(count + 1);

            // Series are drawn even when ChartAreas is empty, and a series' ChartArea name is
            // never looked up; the library plots a series only inside a chart area.
            for (int s = 0; s < Series.Count; s++)
            {
                var series = Series[s];
                var color = palette[s % palette.Length];
                var points = series.Points.Select((p, i) => new PointF(
                    plot.Left + step * (i + 1),
                    plot.Bottom - (float)(p.YValues.FirstOrDefault() / max * plot.Height))).ToArray();

                using (var pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                using (var brush = new SolidBrush(color))
                {
                    if (points.Length > 1)
                    {
                        g.DrawLines(pen, points);
                    }
                    for (int i = 0; i < points.Length; i++)
                    {
                        var point = series.Points[i];
                        if (series.MarkerStyle == MarkerStyle.Circle)
                        {
                            var size = series.MarkerSize;
                            g.FillEllipse(brush, points[i].X - size / 2f, points[i].Y - size / 2f, size, size);
                        }
                        if (point.IsValueShownAsLabel)
                        {
                            g.DrawString(point.YValues.FirstOrDefault().ToString(), Font, brush, points[i].X, points[i].Y - Font.Height);
                        }
                        if (s == 0)
                        {
                            g.DrawString(Convert.ToString(point.XValue), Font, Brushes.Black, points[i].X, plot.Bottom + 4);
                        }
                    }
                    // Legend text is drawn for each series even when Legends is empty, whereas the
                    // library shows legend entries only within a Legend in that collection.
                    g.DrawString(series.LegendText ?? series.Name, Font, brush, plot.Right - 80, 4 + s * Font.Height);
                }
            }
        }
    }
}

/*
 * Shows a chart window with a maximum-points box and lays the shared static hint label over the
 * chart. The label is added to the window on load and taken off again on close, so one label
 * instance serves every chart window in turn.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace Modbus_Tool
{
    /* **********************************
     * 
     * Live Chart Form Code 
     * 
     * **********************************/

    public class LiveChartForm : Form
    {
        /// <summary>
        /// The hint that stands over the chart while it has no series. Static, so the main form
        /// can show it again when the last series is removed, even with no chart window open.
        /// </summary>
        public static Label noSeriesLabel = new Label
        {
            AutoSize = true,
            BackColor = Color.White,
            Text = "No values to chart. Right-click a register value in the grid and choose Add To Live Chart.",
        };

        public Chart chart1;
        /// <summary>
        /// Public, starting at 100 within a range of 10 to 100000.
        /// </summary>
        public NumericUpDown numericUpDownMaximumPoints;
        private Label labelMaximumPoints;

        public LiveChartForm()
        {
            InitializeComponent();
        }

        private void LiveChartForm_Load(object sender, EventArgs e)
        {
            noSeriesLabel.Location = new Point(20, 60);
            Controls.Add(noSeriesLabel);
            noSeriesLabel.BringToFront();
            // Shown only while the chart has no series, so a window opened after series were added
            // starts without the hint.
            noSeriesLabel.Visible = chart1.Series.Count == 0;
        }

        private void LiveChartForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The hint outlives the window, so it must not be disposed with it.
            Controls.Remove(noSeriesLabel);
        }

        private void InitializeComponent()
        {
            this.chart1 = new Chart();
            this.numericUpDownMaximumPoints = new NumericUpDown();
            this.labelMaximumPoints = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chart1.ChartAreas.Add(new ChartArea("ChartArea1"));
            this.chart1.Location = new Point(12, 41);
            this.chart1.Name = "chart1";
            this.chart1.Size = new Size(760, 408);
            this.chart1.TabIndex = 0;
            // 
            // labelMaximumPoints
            // 
            this.labelMaximumPoints.AutoSize = true;
            this.labelMaximumPoints.Location = new Point(12, 14);
            this.labelMaximumPoints.Name = "labelMaximumPoints";
            this.labelMaximumPoints.Text = "Maximum Points";
            // 
            // numericUpDownMaximumPoints
            // 
            this.numericUpDownMaximumPoints.Location = new Point(120, 12);
            this.numericUpDownMaximumPoints.Maximum = 100000;
            this.numericUpDownMaximumPoints.Minimum = 10;
            this.numericUpDownMaximumPoints.Name = "numericUpDownMaximumPoints";
            this.numericUpDownMaximumPoints.Size = new Size(100, 23);
            this.numericUpDownMaximumPoints.TabIndex = 1;
            this.numericUpDownMaximumPoints.Value = 100;
            // 
            // LiveChartForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(784, 461);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.labelMaximumPoints);
            this.Controls.Add(this.numericUpDownMaximumPoints);
            this.Name = "LiveChartForm";
            this.Text = "Live Chart";
            this.Load += new EventHandler(this.LiveChartForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.LiveChartForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumPoints)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Opens the tool windows of the main form. The live chart is built from `_chartSeries` and is
 * limited to one window at a time: opening it disables its menu item and sets
 * `isLiveChartEnabled`, and its `FormClosed` handler undoes both. The slave simulator and
 * error-code help windows open freely, each owned by this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Modbus_Tool
{
    /// <summary>
    /// Main Form of Modbus Tool
    /// </summary>
    public partial class mainForm : Form
    {
        /// <summary>
        /// Shows the live chart of the selected registers
        /// </summary>
        private void liveChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The limit is strict: 50 series pass, while 51 show the warning and open nothing.
            if (_chartSeries.Count > 50)
            {
                MessageBox.Show("Maximum 50 registers can be added to the chart. Please reduce the number of the registers in order to show the live chart.", "Maximum Limit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Blocks a second chart window until `liveChartForm_FormClosed` re-enables the item.
            liveChartToolStripMenuItem.Enabled = false;
            liveChartForm = new LiveChartForm();
            int i = 0;
            foreach (var series in _chartSeries)
            {
                // Series are added in `_chartSeries` order. The index `i` only matches the series
                // just added if `chart1` starts with no series.
                liveChartForm.chart1.Series.Add(series.SeriesName);
                liveChartForm.chart1.Series[i].ChartType = SeriesChartType.Line;
                i++;
            }
            liveChartForm.chart1.ChartAreas[0].AxisY.Name = "Values";
            liveChartForm.chart1.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
            liveChartForm.chart1.ChartAreas[0].AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
            liveChartForm.chart1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            liveChartForm.chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            liveChartForm.chart1.ChartAreas[0].AxisX.MinorGrid.LineColor = Color.LightGray;
            liveChartForm.chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            // The X-axis maximum is read once, here, from the chart form's own up-down control.
            liveChartForm.chart1.ChartAreas[0].AxisX.Maximum = (int)liveChartForm.numericUpDownMaximumPoints.Value;
            liveChartForm.chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            liveChartForm.chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            liveChartForm.chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            liveChartForm.chart1.ChartAreas[0].CursorX.AutoScroll = true;
            // Subscribing before `Show` ensures that closing the window always restores the menu
            // item and the flag.
            liveChartForm.FormClosed += liveChartForm_FormClosed;
            isLiveChartEnabled = true;
            liveChartForm.Show(this);
        }

        /// <summary>
        /// Reverses the two state changes made when the chart opened.
        /// </summary>
        private void liveChartForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            liveChartToolStripMenuItem.Enabled = true;
            isLiveChartEnabled = false;
        }

        private void addToLiveChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void numericUpDownTCPRegisterCount_ValueChanged(object sender, EventArgs e)
        {

        }

        private void modbusSlaveSimulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every click opens a new, separate simulator window; nothing limits how many are
            // open.
            SlaveForm slaveForm = new SlaveForm();
            slaveForm.Show(this);
        }

        private void modbusErrorCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpForm = new Help();
            helpForm.Show(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // `components` is null when the designer created no components, so it is checked
            // first.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

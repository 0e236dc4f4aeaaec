/*
 * The tests reach the form's private fields and handlers through Ui and answer every modal window
 * with Ui.AnswerDialogs, so message boxes, name prompts and save dialogs never block the shared UI
 * thread. Each test checks one feature from end to end: the live chart fed by the poll, the slave
 * simulator serving the main window, CSV export, the hex converter and the settings saved when the
 * form closes. Captions collected from the dialogs prove which messages appeared and in what
 * order.
 */
namespace Modbus_Tool.Tests
{
    /// <summary>Live chart, slave simulator, export, hex to decimal and the saved settings.</summary>
    public class ToolTests
    {
        [Fact]
        public void Charted_register_follows_the_polls_up_to_the_maximum_points() => Ui.Run(() => Ui.WithDevice("tcp", "15031", () => Ui.WithMainForm(form =>
        {
            // One name is used per prompt, in order: row 2 takes pressure, then row 5 tries
            // pressure again, is refused, and its second prompt gets an empty name.
            var names = new Queue<string>(new[] { "pressure", "pressure", "" });
            var captions = new List<string>();
            // Prompts that are not a SeriesNameForm, such as the Series Name Exist message, are
            // simply answered OK.
            using (Ui.AnswerDialogs(captions, dialog =>
            {
                if (dialog is SeriesNameForm)
                    dialog.Controls.OfType<TextBox>().Single().Text = names.Dequeue();
                dialog.DialogResult = DialogResult.OK;
            }))
            {
                Ui.Connect(form, "TCP", 15031, "3");
                var grid = Ui.Grid(form);
                // The helper selects column 1 of the row, raises a right click on the grid so the
                // context menu is set up for that row, then raises ItemClicked with the named menu
                // item.
                Action<int, string> menu = (row, item) =>
                {
                    grid.CurrentCell = grid.Rows[row].Cells[1];
                    Ui.Call(form, "dataGridViewRegisters_MouseClick", grid, new MouseEventArgs(MouseButtons.Right, 1, 5, 30, 0));
                    Ui.Call(form, "contextMenuForGridView_ItemClicked", null, new ToolStripItemClickedEventArgs(Ui.Get<ToolStripMenuItem>(form, item)));
                };
                menu(2, "addToLiveChartToolStripMenuItem");
                // A name in use is refused, and an empty one takes the register number.
                menu(5, "addToLiveChartToolStripMenuItem");
                // Column 6 holds the series name given to a charted row.
                Assert.Equal(new object[] { "pressure", "5" }, new[] { 2, 5 }.Select(r => Ui.Cell(form, r, 6)));
                Assert.Contains("Series Name Exist", captions);

                // A 10 ms poll delay fills the chart quickly.
                Ui.Get<NumericUpDown>(form, "numericUpDownPollDelay").Value = 10;
                Ui.Get<ToolStripMenuItem>(form, "liveChartToolStripMenuItem").PerformClick();
                var chart = Ui.Get<LiveChartForm>(form, "liveChartForm");
                // The test waits until 10 points arrive and then pumps for another 300 ms, so the
                // count staying at 10 shows that old points are dropped once the maximum is
                // reached. Each point is 102, the holding register at address 2.
                chart.numericUpDownMaximumPoints.Value = 10;
                var series = chart.chart1.Series[0];
                Assert.True(Ui.WaitFor(() => series.Points.Count == 10));
                Ui.Pump(300);
                Assert.Equal(10, series.Points.Count);
                Assert.All(series.Points, p => Assert.Equal(102, p.YValues[0]));
                Assert.Equal("5", chart.chart1.Series[1].Name);
                // noSeriesLabel is static, so it is read from the type and not from the chart
                // instance.
                Assert.False(LiveChartForm.noSeriesLabel.Visible);

                // The same menu item on a row that is already charted removes it again, which
                // clears its name cell.
                menu(2, "addToLiveChartToolStripMenuItem");
                Assert.Null(Ui.Cell(form, 2, 6));
                menu(5, "removeAllFromTheLiveChartToolStripMenuItem");
                Assert.Null(Ui.Cell(form, 5, 6));
                Assert.True(LiveChartForm.noSeriesLabel.Visible);
                chart.Close();
                // Closing the chart window enables the menu item that opens it again.
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "liveChartToolStripMenuItem").Enabled);
            }
        })));

        [Fact]
        public void A_51st_series_keeps_the_chart_window_closed() => Ui.Run(() => Ui.WithMainForm(form =>
        {
            // The list is filled through reflection with empty instances of the private nested
            // type, so 51 entries go in without charting any register.
            var list = Ui.Get<System.Collections.IList>(form, "_chartSeries");
            Type seriesType = typeof(mainForm).GetNestedType("LiveChartSeries", System.Reflection.BindingFlags.NonPublic);
            for (int i = 0; i < 51; i++)
                list.Add(Activator.CreateInstance(seriesType));
            var captions = new List<string>();
            using (Ui.AnswerDialogs(captions))
                Ui.Get<ToolStripMenuItem>(form, "liveChartToolStripMenuItem").PerformClick();
            // Only the Maximum Limit message appears and the chart field stays null, so 51 series
            // are refused before the window is made.
            Assert.Equal(new[] { "Maximum Limit" }, captions);
            Assert.Null(Ui.Get<LiveChartForm>(form, "liveChartForm"));
        }));

        [Fact]
        public void Slave_simulator_answers_the_main_window() => Ui.Run(() => Ui.WithMainForm(form =>
        {
            var slave = new SlaveForm();
            var second = new SlaveForm();
            try
            {
                slave.Show();
                // Rows of the slave grid are addresses: column 3 holds the register and column 1
                // the coil, so register 3 is set to 42 and coil 2 is switched on.
                Ui.Get<NumericUpDown>(slave, "numericUpDownPort").Value = 15032;
                Ui.Get<Button>(slave, "buttonStart").PerformClick();
                var slaveGrid = Ui.Get<DataGridView>(slave, "dataGridViewSlave");
                slaveGrid.Rows[3].Cells[3].Value = (ushort)42;
                slaveGrid.Rows[2].Cells[1].Value = true;

                // Even with function 6 selected, the grid shows registers read from the slave, so
                // row 3 shows the 42 set above.
                Ui.Connect(form, "TCP", 15032, "6");
                Assert.Equal((short)42, Ui.Cell(form, 3, 1));
                var captions = new List<string>();
                using (Ui.AnswerDialogs(captions, dialog =>
                {
                    if (dialog is RegisterValue)
                        dialog.Controls.OfType<NumericUpDown>().Single().Value = 7;
                    dialog.DialogResult = DialogResult.OK;
                }))
                {
                    // A double click on row 1 opens the RegisterValue prompt, which is answered
                    // with 7; the slave grid then shows 7 for register 1, so the write reached the
                    // simulator.
                    Ui.Call(form, "dataGridViewRegisters_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 1));
                    Assert.True(Ui.WaitFor(() => Equals(slaveGrid.Rows[1].Cells[3].Value, (ushort)7)));

                    // With function 5 the grid shows coils: coil 0 is off and coil 2 is on, and a
                    // double click on row 0 makes the slave's coil 0 true.
                    Ui.Get<ComboBox>(form, "comboBoxTCPFunctions").SelectedValue = "5";
                    Assert.Equal(new object[] { "Off", "On" }, new[] { 0, 2 }.Select(r => Ui.Cell(form, r, 1)));
                    Ui.Call(form, "dataGridViewRegisters_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 0));
                    Assert.True(Ui.WaitFor(() => Equals(slaveGrid.Rows[0].Cells[1].Value, true)));

                    // Outside its 100 addresses the slave answers exception 2.
                    Ui.Get<NumericUpDown>(form, "numericUpDownTCPRegisterStart").Value = 95;
                    Ui.Get<NumericUpDown>(form, "numericUpDownTCPRegisterCount").Value = 10;
                    Assert.True(Ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(form, "connectionStatusLabel").Text == "Connection Status: Exception 2"));

                    // A second simulator on the same port cannot start, and its message is the
                    // last caption recorded.
                    second.Show();
                    Ui.Get<NumericUpDown>(second, "numericUpDownPort").Value = 15032;
                    Ui.Get<Button>(second, "buttonStart").PerformClick();
                }
                Assert.Equal("Slave Simulator", captions.Last());
            }
            finally
            {
                // Both simulators are closed in finally so port 15032 is freed even when an
                // assertion fails.
                slave.Close();
                second.Close();
            }
        }));

        [Fact]
        public void Export_puts_each_value_under_its_header() => Ui.Run(() => Ui.WithDevice("tcp", "15033", () => Ui.WithMainForm(form =>
        {
            string file = Path.Combine(Path.GetTempPath(), "modbus-export-test.csv");
            // Any file left by an earlier run is deleted first, so the lines read at the end come
            // only from this run.
            File.Delete(file);
            var captions = new List<string>();
            using (Ui.AnswerDialogs(captions, dialog =>
            {
                // The save dialog is filled in and its Save button clicked; every other window,
                // such as the Info and Success messages, is answered OK.
                if (SaveDialogParts(dialog, out var fileName, out var save))
                {
                    fileName.Text = file;
                    save.PerformClick();
                }
                else
                    dialog.DialogResult = DialogResult.OK;
            }))
            {
                // This export runs before connecting and produces only the Info message, which is
                // the first caption expected.
                Ui.Call(form, "exportTabletoCSV_Click", null, EventArgs.Empty);
                Ui.Connect(form, "TCP", 15033, "3", count: 3);
                var grid = Ui.Grid(form);
                // Row 1 gets a series name and row 0 a Tag of int, and the wait that follows lets
                // a poll fill row 0's column 2 before the export.
                grid.Rows[1].Cells[6].Value = "pump";
                grid.Rows[0].Tag = "int";
                Assert.True(Ui.WaitFor(() => Ui.Cell(form, 0, 2) != null));
                Ui.Call(form, "exportTabletoCSV_Click", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { "Info", "Save As", "Success" }, captions);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(4, lines.Length);
            Assert.Equal(7, lines[0].Split(',').Length - 1);
            Assert.Equal("0,100,6553701,1677747456,1694524416,6619236,,", lines[1]);
            Assert.Equal("1,101,,,,,pump,", lines[2]);
        })));

        /// <summary>The framework's own save dialog: its file-name box and Save button.</summary>
        private static bool SaveDialogParts(Form dialog, out Control fileName, out Button save)
        {
            // Only the dialog's direct children are searched. The file-name box is recognised by
            // the default name it shows, so a window without it, such as a message box, returns
            // false.
            var controls = dialog.Controls.Cast<Control>().ToList();
            fileName = controls.FirstOrDefault(c => c is ComboBox && c.Text == "modbustester.csv");
            save = controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
            return fileName != null && save != null;
        }

        [Fact]
        public void Hex_to_dec_converts_and_refuses_what_is_not_hex() => Ui.Run(() =>
        {
            // HextoDec is made and shown on its own, with no main form, and disposed at the end.
            using (var hexToDec = new HextoDec())
            {
                hexToDec.Show();
                var hex = Ui.Get<TextBox>(hexToDec, "textBoxHex");
                var convert = Ui.Get<Button>(hexToDec, "buttonConvert");
                hex.Text = "FF";
                convert.PerformClick();
                Assert.Equal("255", Ui.Get<TextBox>(hexToDec, "textBoxDec").Text);
                var captions = new List<string>();
                using (Ui.AnswerDialogs(captions))
                {
                    // Text that is not hex brings an Error message and leaves the decimal box
                    // empty.
                    hex.Text = "XYZ";
                    convert.PerformClick();
                }
                Assert.Equal(new[] { "Error" }, captions);
                Assert.Equal("", Ui.Get<TextBox>(hexToDec, "textBoxDec").Text);
            }
        });

        [Fact]
        public void Settings_saved_on_close_are_shown_by_the_next_start() => Ui.Run(() =>
        {
            // The first form is closed by WithMainForm, which is when the changed values are
            // saved.
            Ui.WithMainForm(form =>
            {
                Ui.Get<NumericUpDown>(form, "numericUpDownTCPPort").Value = 1502;
                Ui.Get<NumericUpDown>(form, "numericUpDownTCPRegisterStart").Value = 40;
                Ui.Get<ComboBox>(form, "comboBoxIPProtocol").SelectedItem = "ASCII OVER TCP";
                Ui.Get<ComboBox>(form, "comboBoxParity").SelectedItem = "Even";
            });
            // Reload discards the values held in memory, so the second form can only show what the
            // first one saved.
            Properties.Settings.Default.Reload();
            Ui.WithMainForm(form =>
            {
                Assert.Equal(1502, Ui.Get<NumericUpDown>(form, "numericUpDownTCPPort").Value);
                Assert.Equal(40, Ui.Get<NumericUpDown>(form, "numericUpDownTCPRegisterStart").Value);
                Assert.Equal("ASCII OVER TCP", Ui.Get<ComboBox>(form, "comboBoxIPProtocol").SelectedItem);
                Assert.Equal("Even", Ui.Get<ComboBox>(form, "comboBoxParity").SelectedItem);
                // The function list still has its 8 entries after a start that loads saved
                // settings.
                Assert.Equal(8, Ui.Get<ComboBox>(form, "comboBoxTCPFunctions").Items.Count);
            });
        });
    }
}

/*
 * Handles the register grid's context menu, the main menu, the toolbar and cell double-clicks,
 * turning them into display-format tags, live-chart series, CSV exports, dialogs and Modbus write
 * commands. Format choices are stored as strings in each grid row's Tag, and 32- or 64-bit formats
 * tag the first of 2 or 4 rows. Writes read from the shared `_registerData` buffer, which is
 * indexed by absolute register address. They go out through `_driver.ExecuteGeneric` with
 * `_portClient`, and each command takes `_transactionId` and then increments it. Function
 * selection always goes through `comboBoxTCPFunctions`, so its change handlers run the same way
 * whichever menu, button or tag picked it.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text;
using ModbusLib;
using ModbusLib.Protocols;

namespace Modbus_Tool
{
    public partial class mainForm : Form
    {
        #region RMenu-Item
        /// <summary>
        /// Applies a context-menu choice to the grid. The clicked item's Tag names a display format
        /// or a live-chart action, and each block below checks that string on its own. Changing to
        /// a 16-bit format first clears the cells used by an old 32-bit (2-row) or 64-bit (4-row)
        /// format. Wider formats are only applied when enough rows follow the current row. The
        /// chart actions keep `_chartSeries`, grid column 6 and the chart menu colour in step.
        /// </summary>
        [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "renaming")]
        private void contextMenuForGridView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag leave "signed", which matches none of the blocks below, so such
            // a click changes nothing.
            string DisplayMethod = "signed";
            #region previous tag
            // The row's old format is kept so that cells used by a wider format can be cleared
            // when the row is changed to another format; a row with no format leaves none.
            previousTag = (string)dataGridViewRegisters.CurrentRow.Tag;
            #endregion
            if (e.ClickedItem.Tag != null)
            {
                DisplayMethod = (string)e.ClickedItem.Tag;
            }
            // Going back to a 16-bit format clears the block of rows the row's old wide format
            // used. Column 1, the raw value, keeps its value in every cleared row. Columns 2 to 5
            // are emptied, and columns 0 to 5 get a white background.
            if (DisplayMethod == "short" || DisplayMethod == "ushort" || DisplayMethod == "hex" || DisplayMethod == "binary")
            {
                #region Clean Tag
                // The `is string` test skips rows that have no format yet, whose Tag is null.
                if (dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index].Tag is string)
                {
                    switch (dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index].Tag as string)
                    {
                        case "int":
                        case "uint":
                        case "float":
                            // A 32-bit format spans this row and the next, so two rows are
                            // cleared.
                            for (int q = 0; q < 2; q++)
                            {
                                // Columns 1 to 5. Column 1 only has its colour reset; its value is
                                // kept.
                                for (int i = 1; i < 6; i++)
                                {
                                    dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[i].Style.BackColor = Color.White;
                                    if (i == 1)
                                    {
                                    }
                                    else
                                    {
                                        dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[i].Value = "";
                                    }
                                }
                                dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[0].Style.BackColor = Color.White;
                            }
                            break;
                        case "long":
                        case "ulong":
                        case "double":
                            // A 64-bit format spans four rows, from the current row to the current
                            // row plus 3.
                            for (int q = 0; q < 4; q++)
                            {
                                for (int i = 1; i < 6; i++)
                                {
                                    dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[i].Style.BackColor = Color.White;
                                    if (i == 1)
                                    {
                                    }
                                    else
                                    {
                                        dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[i].Value = "";
                                    }
                                }
                                dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[0].Style.BackColor = Color.White;
                            }
                            break;
                    }

                }
                #endregion
            }

            #region Int and Float Registers
            if (DisplayMethod == "int" || DisplayMethod == "uint" || DisplayMethod == "float")
            {
                // A 32-bit value needs the next row as well. For example, with 10 rows and row 9
                // current, 9 + 1 >= 10, so the popup is shown and nothing is tagged.
                if (dataGridViewRegisters.CurrentRow.Index + 1 >= dataGridViewRegisters.Rows.Count)//VALIDATE FLOAT Has 2 registers available
                {
                    ShowPopupRegisterError();
                    return;
                }
                #region Clean past Cells
                if (previousTag != null)
                {
                    // Only an old 64-bit format is cleared here. Its four rows are emptied the
                    // same way as above, before the row takes the narrower 32-bit tag.
                    if (previousTag == "long" || previousTag == "ulong" || previousTag == "double")
                    {
                        for (int q = 0; q < 4; q++)
                        {
                            for (int i = 1; i < 6; i++)
                            {
                                dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[i].Style.BackColor = Color.White;
                                if (i == 1)
                                {
                                }
                                else
                                {
                                    dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[i].Value = "";
                                }
                            }
                            dataGridViewRegisters.Rows[dataGridViewRegisters.CurrentRow.Index + q].Cells[0].Style.BackColor = Color.White;
                        }
                    }
                }
                #endregion
                // The tag goes on the row of the last entry in SelectedCells, while the space
                // check above uses CurrentRow.
                int index = dataGridViewRegisters.SelectedCells[dataGridViewRegisters.SelectedCells.Count - 1].RowIndex;
                dataGridViewRegisters.Rows[index].Tag = DisplayMethod;
            } //INT AND FLOAT
            #endregion
            #region Long and Double Registers
            if (DisplayMethod == "long" || DisplayMethod == "ulong" || DisplayMethod == "double")
            {
                // A 64-bit value needs rows index to index + 3. With 10 rows, row 6 passes (6 + 3
                // = 9 < 10) and row 7 fails (7 + 3 = 10).
                if (dataGridViewRegisters.CurrentRow.Index + 3 >= dataGridViewRegisters.Rows.Count)//VALIDATE Double Has 4 registers available
                {
                    ShowPopupRegisterError();
                    return;
                }
                int index = dataGridViewRegisters.SelectedCells[dataGridViewRegisters.SelectedCells.Count - 1].RowIndex;
                dataGridViewRegisters.Rows[index].Tag = DisplayMethod;
            } //LONG DOUBLE
            #endregion
            #region 16bit Registers
            if (DisplayMethod == "ushort" || DisplayMethod == "short" || DisplayMethod == "hex" || DisplayMethod == "binary")
            {
                // 16-bit formats apply to every selected cell's row. A row that appears more than
                // once in the selection is simply tagged again.
                for (int i = 0; i < dataGridViewRegisters.SelectedCells.Count; i++)
                {
                    int index = dataGridViewRegisters.SelectedCells[i].RowIndex;
                    dataGridViewRegisters.Rows[index].Tag = DisplayMethod;
                }
            }
            #endregion
            #region Live Chart
            if (DisplayMethod == "addremovetolivechart")
            {
                // The register number in column 0 must be a boxed int for this cast. Together with
                // the clicked column, it identifies a series.
                int RegisterId = (int)dataGridViewRegisters.CurrentRow.Cells[0].Value;
                int SelectedCellColumnId = dataGridViewRegisters.CurrentCell.ColumnIndex;
                // The menu item's caption decides whether this click adds a series or removes the
                // one for this register and column.
                if (addToLiveChartToolStripMenuItem.Text == "Add To Live Chart")
                {
                    SeriesNameForm newName;
                    string newSeriesName = "";
                    bool cancelled = false;
                    // Asks for a series name again until the name is unique or the dialog is
                    // cancelled. An empty name falls back to the register number; for example,
                    // register 40 becomes "40", which is also checked against the existing names.
                    while (true)
                    {
                        newName = new SeriesNameForm();
                        DialogResult result = newName.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            newSeriesName = newName.SeriesTitle;
                            if (newSeriesName == "")
                            {
                                newSeriesName = RegisterId.ToString();
                            }
                            if (_chartSeries.Any(v => v.SeriesName == newSeriesName))
                            {
                                MessageBox.Show("Series name already exist. Please use different name.", "Series Name Exist", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            cancelled = true;
                            break;
                        }
                    }

                    // A series that already exists for the same register and column is not added a
                    // second time, and its name in column 6 is left as it was.
                    if (!cancelled && !_chartSeries.Any(n => n.RegId == RegisterId && n.CellId == SelectedCellColumnId))
                    {
                        _chartSeries.Add(new LiveChartSeries()
                        {
                            RegId = RegisterId,
                            CellId = SelectedCellColumnId,
                            SeriesName = newSeriesName
                        });
                        // Column 6 shows the series name so the grid marks which rows are being
                        // charted.
                        dataGridViewRegisters.CurrentRow.Cells[6].Value = newSeriesName;
                    }


                }
                else
                {
                    // Removal finds the series by register and column, not by name, and clears the
                    // name from the current row's column 6.
                    LiveChartSeries toRemove = _chartSeries.Find(n => n.RegId == RegisterId && n.CellId == SelectedCellColumnId);
                    _chartSeries.Remove(toRemove);
                    dataGridViewRegisters.CurrentRow.Cells[6].Value = null;
                }
                // A green chart menu item means at least one series is active.
                if (_chartSeries.Count > 0)
                {
                    liveChartToolStripMenuItem.ForeColor = Color.Green;
                }
                else
                {
                    liveChartToolStripMenuItem.ForeColor = Color.Black;
                    // Once the last series is removed, the chart form's no-series hint is shown again.
                    LiveChartForm.noSeriesLabel.Visible = true;
                }
            }
            #endregion
            #region Remove all from the live chart
            // Removes every series and blanks column 6 in every row, so the grid and the chart
            // list stay in step.
            if (DisplayMethod == "removeallfromthelivechart")
            {
                _chartSeries.Clear();
                liveChartToolStripMenuItem.ForeColor = Color.Black;
                foreach (DataGridViewRow row in dataGridViewRegisters.Rows)
                {
                    row.Cells[6].Value = null;
                }
                LiveChartForm.noSeriesLabel.Visible = true;
            }
            #endregion
        }
        #region Popup warning
        /// <summary>
        /// Reports a wide format that does not fit; both format handlers call it before they return
        /// without tagging.
        /// </summary>
        private void ShowPopupRegisterError()
        {
            popUpNotifierReg.Visible = true;
            popUpNotifierReg.PopupText = "Not enough registers to form selected display format!";
        }
        #endregion
        #endregion
        #region Main Menu
        #region Help
        /// <summary>
        /// Opens a web address through the shell. Any exception is swallowed, so a failed launch
        /// never breaks the form.
        /// </summary>
        [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "renaming")]
        private void toolStripStatusLabelRalveTec_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(@"https://www.ralvetec.com") { UseShellExecute = true });
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region Export to CSV
        /// <summary>
        /// Writes the whole grid to a CSV file chosen by the user. The first line holds the column
        /// headers, followed by one line per grid row in grid order.
        /// </summary>
        [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "renaming")]
        private void exportTabletoCSV_Click(object sender, EventArgs e)
        {
            if (dataGridViewRegisters.Rows.Count > 0)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "CSV (*.csv)|*.csv";
                dlg.FileName = "modbustester.csv";
                bool error = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // An existing file is deleted first. If deleting it raises an IOException, a
                    // message is shown and nothing is written.
                    if (File.Exists(dlg.FileName))
                    {
                        try
                        {
                            File.Delete(dlg.FileName);
                        }
                        catch (IOException ex)
                        {
                            error = true;
                            MessageBox.Show("It wasn't possible to write the data to the disk." + ex.Message);
                        }
                    }
                    if (!error)
                    {
                        try
                        {
                            int colCount = dataGridViewRegisters.Columns.Count;
                            string columns = "";
                            // The array has one slot for the header plus one per row. With 3 grid
                            // rows it holds 4 lines, and slot i holds grid row i - 1.
                            string[] outputCsv = new string[dataGridViewRegisters.Rows.Count + 1];
                            for (int i = 0; i < colCount; i++)
                            {
                                columns += dataGridViewRegisters.Columns[i].HeaderText + ",";
                            }
                            // `+=` on the still-null first slot just yields the header text.
                            outputCsv[0] += columns;
                            for (int i = 1; (i - 1) < dataGridViewRegisters.Rows.Count; i++)
                            {
                                for (int j = 0; j < colCount; j++)
                                {
                                    // A null cell is written as an empty value with its comma, so
                                    // every value stays under its own header. Values are joined
                                    // without quoting, so a value that contains a comma splits into
                                    // extra columns. Every line ends with a trailing comma.
                                    outputCsv[i] += dataGridViewRegisters.Rows[i - 1].Cells[j].Value?.ToString() + ",";
                                }
                            }
                            // Encoding.UTF8 makes File.WriteAllLines put a byte-order mark at the
                            // start of the file.
                            File.WriteAllLines(dlg.FileName, outputCsv, Encoding.UTF8);
                            MessageBox.Show("Data Exported Successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error :" + ex.Message);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("No Records To Export!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        /// <summary>
        /// Closes the application through Application.Exit, which closes all open forms.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #region About
        /// <summary>
        /// Shows a fixed product name and help address in a message box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("RalveTec Modbus Tester Tool.\nFor help visit www.ralvetec.com/tools", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        /// <summary>
        /// Opens the hex-to-decimal converter as a modal dialog centred on this form.
        /// </summary>
        private void convertHexToDecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new HextoDec { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }
        #endregion
        #region Register Reading
        /// <summary>
        /// Turns a double-click on the grid into a write for the selected function. For function 5
        /// it toggles and sends one coil, and for function 15 it toggles one bit in `_registerData`
        /// and sends the coil window. For functions 6 and 16 it asks for a value for the clicked
        /// register column 1. Each block tests the function separately, and exceptions from the
        /// sends are swallowed.
        /// </summary>
        [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "renaming")]
        private void dataGridViewRegisters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Function 5 writes a single coil, so the count is forced to 1 and the count field is
            // disabled while this function is active.
            // A double-click on a column header has row index -1 and toggles no coil.
            if (comboBoxTCPFunctions.SelectedValue.ToString() == "5" && e.RowIndex >= 0)
            {
                // When the count is not 1, the popup reports the change.
                if (numericUpDownTCPRegisterCount.Value != 1)
                {
                    popUpNotifierReg.Visible = true;
                    popUpNotifierReg.PopupText = "Count value changed to 1";
                    numericUpDownTCPRegisterCount.Value = 1;
                    numericUpDownTCPRegisterCount.Enabled = false;
                }
                // The state is read before the toggle. The request below sends the opposite of
                // this old value.
                string state = dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Value.ToString();
                ushort offset = Convert.ToUInt16(dataGridViewRegisters.Rows[e.RowIndex].Cells[0].Value);
                // The cell is toggled before the send, so the grid shows the new state even if the
                // send fails. States other than "On" or "Off" are left as they are.
                switch (state)
                {
                    case "Off":
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Value = "On";
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Style.ForeColor = Color.LimeGreen;
                        break;
                    case "On":
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Value = "Off";
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Style.ForeColor = Color.Red;
                        break;
                }

                try
                {
                    // The transaction id is read and then incremented, so each command uses the
                    // next id.
                    var modbusCommandRequest = new ModbusCommand(5)
                    {
                        Offset = offset,
                        Count = 1,
                        TransId = _transactionId++,
                        Data = new ushort[1]
                    };

                    // The old state was "Off", so the coil is switched on with 1; otherwise 0 is
                    // sent.
                    if (state == "Off")
                        modbusCommandRequest.Data[0] = 0x01;
                    else
                        modbusCommandRequest.Data[0] = 0x00;

                    _driver.ExecuteGeneric(_portClient, modbusCommandRequest);
                }
                catch (Exception)
                {
                }
            }

            // The row index is used as the coil number relative to the start address. Each ushort
            // in `_registerData` packs 16 coils.
            if (comboBoxTCPFunctions.SelectedValue.ToString() == "15" && e.RowIndex >= 0)
            {
                string state = dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Value.ToString();
                ushort registerstartaddress = Convert.ToUInt16(numericUpDownTCPRegisterStart.Value);
                ushort registernumber = Convert.ToUInt16(e.RowIndex);
                // Coils 0 to 15 fall in the word at start + 0, coils 16 to 31 at start + 1, and so
                // on.
                int index = registernumber / 16;
                // Bit 3 of the coil number picks the byte: coils 0 to 7 of each group go in the
                // high byte (0x100) and coils 8 to 15 in the low byte. For example, row 3 gives
                // mask 0x100 << 3 = 0x0800, and row 10 gives 0x01 << 2 = 0x0004.
                int byteBase = (registernumber & 8) != 0 ? 0x01 : 0x100;
                int bit = registernumber & 0x07;
                ushort mask = Convert.ToUInt16(byteBase << bit);
                switch (state)
                {
                    case "Off":
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Value = "On";
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Style.ForeColor = Color.LimeGreen;
                        _registerData[registerstartaddress + index] |= mask;
                        break;
                    case "On":
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Value = "Off";
                        dataGridViewRegisters.Rows[e.RowIndex].Cells[1].Style.ForeColor = Color.Red;
                        // Switching off clears only this coil's bit by ANDing with the inverted
                        // mask.
                        mask = (ushort)~mask;
                        _registerData[registerstartaddress + index] &= mask;
                        break;
                }

                try
                {

                    // The whole window of `count` words from the start address is sent, not just
                    // the word that changed. Entries past the end of `_registerData` are left at
                    // 0.
                    ushort count = (ushort)numericUpDownTCPRegisterCount.Value;
                    var modbusCommandRequest = new ModbusCommand(15)
                    {
                        Offset = registerstartaddress,
                        Count = count,
                        TransId = _transactionId++,
                        Data = new ushort[count]
                    };
                    for (int i = 0; i < count; i++)
                    {
                        int pos = registerstartaddress + i;
                        if (pos >= _registerData.Length)
                            break;
                        modbusCommandRequest.Data[i] = _registerData[pos];
                    }


                    _driver.ExecuteGeneric(_portClient, modbusCommandRequest);



                }
                catch (Exception)
                {
                }



            }

            // Editing works only on column 1 of a data row. The value is written to the buffer at
            // the register number shown in column 0.
            if (comboBoxTCPFunctions.SelectedValue.ToString() == "6" || comboBoxTCPFunctions.SelectedValue.ToString() == "16")
            {
                if ((e.ColumnIndex == 1) && (e.RowIndex >= 0))
                {
                    RegisterValue myDialog = new RegisterValue();

                    string functiontype = comboBoxTCPFunctions.GetItemText(comboBoxTCPFunctions.SelectedItem);
                    myDialog.Text = functiontype;
                    myDialog.RegNumber = (int)dataGridViewRegisters.Rows[e.RowIndex].Cells[0].Value;
                    DialogResult result = myDialog.ShowDialog();
                    // The dialog returns a signed 16-bit value.
                    short decvalue = myDialog.ReturnRegValue;
                    ushort registerstartaddress = Convert.ToUInt16(numericUpDownTCPRegisterStart.Value);
                    ushort registercount = (ushort)numericUpDownTCPRegisterCount.Value;
                    int valueToBeWritten = decvalue;
                    // Negative values are mapped to their unsigned 16-bit form: -1 becomes 65535
                    // and -32768 becomes 32768.
                    if (decvalue < 0)
                        valueToBeWritten = 65536 + decvalue;
                    // The buffer takes the new value only when the dialog returns OK, so a
                    // cancelled value is never sent by a later write.
                    if (result == DialogResult.OK)
                        _registerData[(int)dataGridViewRegisters.Rows[e.RowIndex].Cells[0].Value] =
                        Convert.ToUInt16(valueToBeWritten);
                    // The write goes out only when the dialog returns OK. Function 6 sends the
                    // clicked register, function 16 the whole window set by the start and count
                    // fields.
                    if (result == DialogResult.OK)
                    {
                        if (comboBoxTCPFunctions.SelectedValue.ToString() == "6")
                            ExecuteWrite((ushort)(int)dataGridViewRegisters.Rows[e.RowIndex].Cells[0].Value, 1, 6);
                        else
                            ExecuteWrite(registerstartaddress, registercount, 16);

                    }
                }
            }
        }
        #endregion
        #region Writemultiple Registers
        /// <summary>
        /// Builds a Modbus command of the given function and sends `registercount` words taken from
        /// `_registerData`, starting at `registerstartaddress`. Words beyond the end of the buffer
        /// stay 0 in the request. For example, start 98 with count 4 and a buffer of length 100
        /// sends the buffer's values at 98 and 99, followed by two zeros.
        /// </summary>
        [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "renaming")]
        public CommResponse ExecuteWrite(ushort registerstartaddress, ushort registercount, byte function)
        {
            try
            {
                var modbusCommandRequest = new ModbusCommand(function)
                {
                    Offset = registerstartaddress,
                    Count = registercount,
                    TransId = _transactionId++,
                    Data = new ushort[registercount]
                };
                // Each request word i comes from absolute address start + i, so the buffer must be
                // indexed by register address, matching the double-click handler.
                for (int i = 0; i < registercount; i++)
                {
                    int pos = registerstartaddress + i;
                    if (pos >= _registerData.Length)
                        break;
                    modbusCommandRequest.Data[i] = _registerData[pos];
                }
                return _driver.ExecuteGeneric(_portClient, modbusCommandRequest);
            }
            catch (Exception)
            {

                // Any failure is turned into a Failure response instead of being thrown, so
                // callers need to check the result.
                return new CommResponse(null, CommResponse.Failure);
            }

        }
        #endregion
        /// <summary>
        /// A second About entry with the same message box but a different help address.
        /// </summary>
        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("RalveTec Modbus Tester Tool.\nFor help visit www.ralvetec.com", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the no-warranty disclaimer as a warning message box.
        /// </summary>
        private void warrantyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("THIS SOFTWARE IS PROVIDED BY THE AUTHOR ``AS IS'' AND ANY EXPRESS OR IMPLIED WARRANTIES, INCLUDING, BUT NOT LIMITED TO, THE IMPLIED WARRANTIES OF MERCHANTABILITY AND FITNESS FOR A PARTICULAR PURPOSE ARE DISCLAIMED. IN NO EVENT SHALL THE AUTHOR BE LIABLE FOR ANY DIRECT, INDIRECT, INCIDENTAL, SPECIAL, EXEMPLARY, OR CONSEQUENTIAL DAMAGES (INCLUDING, BUT NOT LIMITED TO, PROCUREMENT OF SUBSTITUTE GOODS OR SERVICES; LOSS OF USE, DATA, OR PROFITS; OR BUSINESS INTERRUPTION) HOWEVER CAUSED AND ON ANY THEORY OF LIABILITY, WHETHER IN CONTRACT, STRICT LIABILITY, OR TORT (INCLUDING NEGLIGENCE OR OTHERWISE) ARISING IN ANY WAY OUT OF THE USE OF THIS SOFTWARE, EVEN IF ADVISED OF THE POSSIBILITY OF SUCH DAMAGE.", "No Warranty Disclaimer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Setting -1 first makes selecting index 6 always count as a change, so the combo box's
        /// change handling runs again even when function 15 was already selected.
        /// </summary>
        private void buttonFn15_Click(object sender, EventArgs e)
        {
            comboBoxTCPFunctions.SelectedIndex = -1;
            comboBoxTCPFunctions.SelectedIndex = 6;
        }

        /// <summary>
        /// Selects function 16 (index 7) the same way, resetting to -1 first.
        /// </summary>
        private void buttonFn16_Click(object sender, EventArgs e)
        {
            comboBoxTCPFunctions.SelectedIndex = -1;
            comboBoxTCPFunctions.SelectedIndex = 7;
        }
        /// <summary>
        /// Maps a menu item's Tag, a function code, to a combo index: "1" to "6" become indexes 0
        /// to 5, "15" becomes 6 and "16" becomes 7. Unknown tags and senders that are not a
        /// ToolStripMenuItem do nothing. The -1 reset makes a repeated choice run the change
        /// handling again.
        /// </summary>
        private void Functions_Menu_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                switch (item.Tag as string)
                {
                    case "1":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 0;
                        break;
                    case "2":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 1;
                        break;
                    case "3":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 2;
                        break;
                    case "4":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 3;
                        break;
                    case "5":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 4;
                        break;
                    case "6":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 5;
                        break;
                    case "15":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 6;
                        break;
                    case "16":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 7;
                        break;
                }
            }
        }
        /// <summary>
        /// Does the same mapping as the menu handler, for toolbar buttons. Senders that are not a
        /// ToolStripButton are ignored.
        /// </summary>
        private void Functions_Button_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripButton;
            if (item != null)
            {
                switch (item.Tag as string)
                {
                    case "1":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 0;
                        break;
                    case "2":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 1;
                        break;
                    case "3":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 2;
                        break;
                    case "4":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 3;
                        break;
                    case "5":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 4;
                        break;
                    case "6":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 5;
                        break;
                    case "15":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 6;
                        break;
                    case "16":
                        comboBoxTCPFunctions.SelectedIndex = -1;
                        comboBoxTCPFunctions.SelectedIndex = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the same converter dialog from a second menu entry.
        /// </summary>
        private void convertHexToDecToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            new HextoDec { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private void clearCountsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The counters hold the number that the next frame or error shows, so they restart
            // at 1 while the labels go back to 0.
            _errorCount = 1;
            errorCountStatusLabel.Text = "Error Count: 0";
            _txCount = 1;
            // The transaction id restarts at 0, so the next command sent uses id 0.
            _transactionId = 0;
            txCountStatusLabel.Text = "Tx Count: 0";
        }
        /// <summary>
        /// Applies a display format chosen from the main menu. For 16-bit formats it tags every
        /// selected row and empties columns 2 to 5. The wider formats are checked for space as in
        /// the context-menu handler, and only the last selected row is tagged. Cells left by an old
        /// wider format are not cleared here. Item.Tag must be set, or ToString throws.
        /// </summary>
        private void Display_Format_Menu_Click(object sender, EventArgs e)
        {
            if (dataGridViewRegisters.Rows.Count == 0) return;
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                string DisplayMethod = item.Tag.ToString();
                if (DisplayMethod == "short" || DisplayMethod == "ushort" || DisplayMethod == "hex" || DisplayMethod == "binary")
                {
                    for (int i = 0; i < dataGridViewRegisters.SelectedCells.Count; i++)
                    {
                        int index = dataGridViewRegisters.SelectedCells[i].RowIndex;
                        dataGridViewRegisters.Rows[index].Tag = DisplayMethod;
                        dataGridViewRegisters.Rows[index].Cells[2].Value = "";
                        dataGridViewRegisters.Rows[index].Cells[3].Value = "";
                        dataGridViewRegisters.Rows[index].Cells[4].Value = "";
                        dataGridViewRegisters.Rows[index].Cells[5].Value = "";
                    }
                }

                #region Int and Float Registers
                if (DisplayMethod == "int" || DisplayMethod == "uint" || DisplayMethod == "float")
                {
                    // Needs the next row for a 32-bit value; the last row fails and shows the
                    // popup.
                    if (dataGridViewRegisters.CurrentRow.Index + 1 >= dataGridViewRegisters.Rows.Count)//VALIDATE FLOAT Has 2 registers available
                    {
                        ShowPopupRegisterError();
                        return;
                    }
                    int index = dataGridViewRegisters.SelectedCells[dataGridViewRegisters.SelectedCells.Count - 1].RowIndex;
                    dataGridViewRegisters.Rows[index].Tag = DisplayMethod;
                }
                #endregion
                #region Long and Double Registers
                if (DisplayMethod == "long" || DisplayMethod == "ulong" || DisplayMethod == "double")
                {
                    // Needs three more rows for a 64-bit value; any of the last three rows fails.
                    if (dataGridViewRegisters.CurrentRow.Index + 3 >= dataGridViewRegisters.Rows.Count)//VALIDATE Double Has 4 registers available
                    {
                        ShowPopupRegisterError();
                        return;
                    }
                    int index = dataGridViewRegisters.SelectedCells[dataGridViewRegisters.SelectedCells.Count - 1].RowIndex;
                    dataGridViewRegisters.Rows[index].Tag = DisplayMethod;
                }
                #endregion
            }
        }
    }
}

/*
 * Tests the main window's display formats and its write functions 5, 6, 15 and 16 by calling its
 * grid handlers directly and checking grid cells, cell colours and dialog captions against a
 * device on a local TCP port of each test's own. Choose raises the context-menu handler on a
 * chosen row. Words and Reorder compute expected values: Words packs big-endian bytes into
 * registers, and Reorder rearranges the same bytes so that BitConverter decodes what each
 * byte-order column should show. Before any write, the assertions expect register n of the device
 * to read 100 + n, so row 5 reads 105 and row 8 reads 108.
 */
namespace Modbus_Tool.Tests
{
    /// <summary>Display formats and the write functions 5, 6, 15 and 16 against stubs/modbus-device.</summary>
    public class FormatAndWriteTests
    {
        /// <summary>
        /// The click event carries only the menu item, so the current cell set first is the only
        /// thing that tells the handler which row the format applies to.
        /// </summary>
        private static void Choose(mainForm form, int row, string menuItem)
        {
            var grid = Ui.Grid(form);
            grid.CurrentCell = grid.Rows[row].Cells[1];
            Ui.Call(form, "contextMenuForGridView_ItemClicked", null, new ToolStripItemClickedEventArgs(Ui.Get<ToolStripMenuItem>(form, menuItem)));
        }

        /// <summary>The registers that hold bytes (most significant first) in the order ABCD...</summary>
        private static ushort[] Words(byte[] bigEndian) => Enumerable.Range(0, bigEndian.Length / 2).Select(i => (ushort)(bigEndian[2 * i] << 8 | bigEndian[2 * i + 1])).ToArray();

        /// <summary>
        /// For the bytes A B C D and the order i ^ 1, the selection gives B A D C and Reverse gives
        /// C D A B, which BitConverter on a little-endian host reads as the value whose most
        /// significant byte comes first in B A D C.
        /// </summary>
        private static byte[] Reorder(byte[] bigEndian, Func<int, int> from) => Enumerable.Range(0, bigEndian.Length).Select(i => bigEndian[from(i)]).Reverse().ToArray();

        [Fact]
        public void Wide_formats_show_the_four_byte_orders_and_survive_polls() => Ui.Run(() => Ui.WithDevice("tcp", "15026", () => Ui.WithMainForm(form =>
        {
            Ui.Connect(form, "TCP", 15026, "3");
            // Reversing GetBytes gives most significant byte first: the float fills two registers
            // (rows 2 and 3) and the double fills four (rows 4 to 7).
            byte[] single = BitConverter.GetBytes(-3.14f).Reverse().ToArray();
            byte[] dbl = BitConverter.GetBytes(12345.678).Reverse().ToArray();
            var data = Ui.Get<ushort[]>(form, "_registerData");
            // The arguments 2, 6 and 16 match the first register filled, the six registers filled
            // and function 16, so the device holds these values when it is next polled.
            Words(single).Concat(Words(dbl)).ToArray().CopyTo(data, 2);
            form.ExecuteWrite(2, 6, 16);
            Choose(form, 2, "float32BitToolStripMenuItem");
            Choose(form, 4, "double64BitToolStripMenuItem");
            Choose(form, 8, "hexToolStripMenuItem");
            Choose(form, 9, "binaryToolStripMenuItem");
            // Column 2 is the ABCD order, the plain big-endian value. The pump that follows lets
            // more polls pass, so the assertions check values that survived repeated reads.
            Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 4, 2), 12345.678)), "no double");
            Ui.Pump(500);

            // Little-endian byte arrays of each order, for BitConverter: ABCD, BADC, DCBA, CDAB.
            Func<int, int>[] orders = { i => i, i => i ^ 1, i => single.Length - 1 - i, i => i ^ 2 };
            // Columns 2 to 5 of the float's row must hold, in order, ABCD, BADC, DCBA and CDAB.
            Assert.Equal(orders.Select(o => (object)BitConverter.ToSingle(Reorder(single, o), 0)), Enumerable.Range(2, 4).Select(c => Ui.Cell(form, 2, c)));
            // The fourth 64-bit order keeps each register's two bytes but reverses the order of
            // the registers: i = 0 maps to 6, i = 1 to 7, i = 2 to 4 and i = 7 to 1.
            Func<int, int>[] orders64 = { i => i, i => i ^ 1, i => dbl.Length - 1 - i, i => 6 - (i & 6) + (i & 1) };
            Assert.Equal(orders64.Select(o => (object)BitConverter.ToDouble(Reorder(dbl, o), 0)), Enumerable.Range(2, 4).Select(c => Ui.Cell(form, 4, c)));
            // Rows 5 to 7 belong to the double that starts at row 4, and row 7 is its last
            // register.
            Assert.Equal(Color.LightYellow, Ui.Grid(form).Rows[7].Cells[1].Style.BackColor);
            // Register 8 reads 108, which is 0x6C in hex.
            Assert.Equal("0x006C", Ui.Cell(form, 8, 1));
            // Register 9 reads 109, which is 64 + 32 + 8 + 4 + 1.
            Assert.Equal("0000000001101101", Ui.Cell(form, 9, 1));

            // Back to a 16-bit format clears the wide value's cells.
            Choose(form, 2, "ushort16BitUnsignedToolStripMenuItem");
            // Row 3 was the float's second register and returns to White once row 2 is 16-bit
            // again.
            Assert.Equal(Color.White, Ui.Grid(form).Rows[3].Cells[1].Style.BackColor);
            Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 2, 1), Words(single)[0]) && Equals(Ui.Cell(form, 2, 2), "")));
        })));

        [Fact]
        public void A_32_bit_format_on_a_row_with_no_format_leaves_other_rows_old_format_alone() => Ui.Run(() => Ui.WithDevice("tcp", "15034", () => Ui.WithMainForm(form =>
        {
            Ui.Connect(form, "TCP", 15034, "3");
            // Row 0 first gets a double and then a 16-bit format, so it once spanned rows 0 to 3.
            Choose(form, 0, "double64BitToolStripMenuItem");
            Choose(form, 0, "short16BitSignedToolStripMenuItem");
            // Row 8 had no format, so nothing of row 0's old double is cleared from it.
            Choose(form, 8, "int32BitSignedToolStripMenuItem");
            // Rows 8 and 9 combine most significant first: 108 × 65536 + 109 = 7077997.
            Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 8, 2), 108 << 16 | 109)));
            Assert.Equal(Color.LightYellow, Ui.Grid(form).Rows[9].Cells[1].Style.BackColor);
        })));

        [Fact]
        public void A_64_bit_format_on_the_last_three_rows_shows_the_popup_for_3_seconds() => Ui.Run(() => Ui.WithDevice("tcp", "15027", () => Ui.WithMainForm(form =>
        {
            Ui.Connect(form, "TCP", 15027, "4");
            // The banner's timer is static: one that an earlier test's window started must end first.
            Ui.WaitFor(() => PopUpNotifier.timer == null || !PopUpNotifier.timer.Enabled);
            // Row 7 leaves only rows 7, 8 and 9, which is three of the four registers that a
            // 64-bit value needs.
            Choose(form, 7, "long64BitSignedToolStripMenuItem");
            var popup = Ui.Get<PopUpNotifier>(form, "popUpNotifierReg");
            Assert.True(popup.Visible);
            Assert.Equal("Not enough registers to form selected display format!", popup.PopupText);
            // A null Tag shows that the refused format was not stored on the row.
            Assert.Null(Ui.Grid(form).Rows[7].Tag);
            // Another banner shown while this one is up hides itself too.
            var other = new PopUpNotifier { Visible = false };
            form.Controls.Add(other);
            other.Visible = true;
            // 4000 ms leaves a margin over the three seconds that each banner stays up.
            Assert.True(Ui.WaitFor(() => !popup.Visible && !other.Visible, 4000));
        })));

        [Fact]
        public void Double_clicks_write_functions_5_6_15_and_16() => Ui.Run(() => Ui.WithDevice("tcp", "15028", () => Ui.WithMainForm(form =>
        {
            var captions = new List<string>();
            bool cancel = false;
            // Any RegisterValue dialog gets -5, and every dialog is answered Cancel while cancel
            // is set and OK otherwise.
            using (Ui.AnswerDialogs(captions, dialog =>
            {
                if (dialog is RegisterValue)
                    dialog.Controls.OfType<NumericUpDown>().Single().Value = -5;
                dialog.DialogResult = cancel ? DialogResult.Cancel : DialogResult.OK;
            }))
            {
                Action<int> doubleClick = row => Ui.Call(form, "dataGridViewRegisters_CellDoubleClick", null, new DataGridViewCellEventArgs(1, row));
                Ui.Connect(form, "TCP", 15028, "5");
                // A double-click on the column header (row -1) writes nothing.
                doubleClick(-1);
                doubleClick(0);
                // Function 5 writes one coil, so the window shrinks to one row.
                Assert.True(Ui.WaitFor(() => Ui.Grid(form).Rows.Count == 1 && Equals(Ui.Cell(form, 0, 1), "Off")));

                var functions = Ui.Get<ComboBox>(form, "comboBoxTCPFunctions");
                var count = Ui.Get<NumericUpDown>(form, "numericUpDownTCPRegisterCount");
                // The count field is locked to 1 only while function 5 is chosen.
                Assert.False(count.Enabled);
                functions.SelectedValue = "3";
                Assert.True(count.Enabled);
                // A count of 10 brings the window back to ten rows, so rows 3 to 5 exist for the
                // writes below.
                count.Value = 10;
                functions.SelectedValue = "6";
                doubleClick(3);
                Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 3, 1), (short)-5)));
                // Function 6 writes only the clicked register, so row 0 keeps its polled 100.
                Assert.Equal((short)100, Ui.Cell(form, 0, 1));

                functions.SelectedValue = "16";
                // A cancelled value is not sent by the next write (with no poll between them).
                var poll = Ui.Get<System.Windows.Forms.Timer>(form, "pollTimer");
                // With polling stopped, no read refreshes the form's data between the two writes.
                // A -5 left behind by the cancelled row 5 would therefore be sent by the function
                // 16 write, and row 5 would read -5 instead of 105.
                poll.Enabled = false;
                cancel = true;
                doubleClick(5);
                cancel = false;
                doubleClick(4);
                poll.Enabled = true;
                Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 4, 1), (short)-5)));
                Assert.Equal((short)105, Ui.Cell(form, 5, 1));

                functions.SelectedValue = "1";
                Ui.Get<Button>(form, "buttonFn15").PerformClick();
                doubleClick(-1);
                doubleClick(1);
                // Coil 1 was off; the whole window went out again with it on.
                Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 1, 1), "On")));
                // Only the clicked coil changed, and the rows not asserted on keep the states read
                // before, with coil 3 on.
                Assert.Equal(new object[] { "Off", "Off", "On", "Off" }, new[] { 0, 2, 3, 4 }.Select(r => Ui.Cell(form, r, 1)));
            }
        })));

        [Fact]
        public void The_multiple_write_dialogs_send_what_they_show() => Ui.Run(() => Ui.WithDevice("tcp", "15030", () => Ui.WithMainForm(form =>
        {
            var captions = new List<string>();
            using (Ui.AnswerDialogs(captions, dialog =>
            {
                // Row 1 of the coil dialog is set on, and the else branch below then answers this
                // dialog.
                if (dialog is MultipleWriteCoils coils)
                    coils.DataGridViewForCoilsCtrl.Rows[1].Cells[1].Value = true;
                if (dialog is MultipleWriteRegistersForm registers)
                    // Outside this tick, so that the message box it opens is answered too.
                    dialog.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            var grid = registers.DataGridViewCtrl;
                            // In hex mode an address keeps its text and an empty value is refused.
                            var valueType = Ui.Get<ComboBox>(registers, "comboBoxValueType");
                            // Commits any pending edit before the mode changes, so that the later
                            // EndEdit results reflect only the edits made here.
                            grid.EndEdit();
                            valueType.SelectedIndex = 2;
                            grid.CurrentCell = grid.Rows[1].Cells[0];
                            Assert.Equal(101, grid.Rows[1].Cells[0].Value);
                            grid.CurrentCell = grid.Rows[2].Cells[1];
                            grid.BeginEdit(true);
                            grid.EditingControl.Text = "";
                            Assert.False(grid.EndEdit());
                            // 0xCA is 202, the value asserted for row 2 after the write.
                            grid.EditingControl.Text = "CA";
                            Assert.True(grid.EndEdit());
                            valueType.SelectedIndex = 0;
                            // Text that is no number is refused with a message.
                            grid.CurrentCell = grid.Rows[2].Cells[1];
                            grid.BeginEdit(true);
                            grid.EditingControl.Text = "abc";
                            Assert.False(grid.EndEdit());
                            grid.CancelEdit();
                            // Shown signed; rows may be typed in any of the three ways.
                            grid.Rows[0].Cells[1].Value = "0xFFFE";
                            grid.Rows[1].Cells[1].Value = "-7";
                        }
                        finally
                        {
                            // A failed check closes the dialog too, so that the test ends.
                            dialog.DialogResult = DialogResult.OK;
                        }
                    }));
                else
                    dialog.DialogResult = captions.Count == 5 ? DialogResult.Cancel : DialogResult.OK;
            }))
            {
                // The window starts at address 100, so row 1's address cell holds 101.
                Ui.Connect(form, "TCP", 15030, "1", start: 100, count: 3);
                Ui.Get<Button>(form, "buttonFn15").PerformClick();
                Assert.True(Ui.WaitFor(() => Ui.Grid(form).Rows.Count == 3 && Equals(Ui.Cell(form, 1, 1), "On")), Ui.Grid(form).Rows.Count + " " + Ui.Get<ToolStripStatusLabel>(form, "connectionStatusLabel").Text + string.Join(",", captions));
                Assert.Equal(new object[] { "Off", "On" }, new[] { 0, 2 }.Select(r => Ui.Cell(form, r, 1)));

                Ui.Get<Button>(form, "buttonFn16").PerformClick();
                Assert.True(Ui.WaitFor(() => Equals(Ui.Cell(form, 0, 1), (short)-2)));
                Assert.Equal(new object[] { (short)-7, (short)202 }, new[] { 1, 2 }.Select(r => Ui.Cell(form, r, 1)));

                // Close writes nothing.
                Ui.Get<ComboBox>(form, "comboBoxTCPFunctions").SelectedValue = "1";
                Ui.Get<Button>(form, "buttonFn15").PerformClick();
                Ui.Pump(500);
                // The two Error captions come from the two refused entries, the empty hex value
                // and "abc", both shown while the register dialog was open.
                Assert.Equal(new[] { "Multiple Write Coils (0x0F)", "Write Multiple Registers (0x10)", "Error", "Error", "Multiple Write Coils (0x0F)" }, captions);
                // Row 0 was never set on, and the cancelled dialog sent nothing, so it stays Off.
                Assert.Equal("Off", Ui.Cell(form, 0, 1));
            }
        })));
    }
}

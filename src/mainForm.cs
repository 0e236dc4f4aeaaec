/*
 * Handles the register grid's right-click menu, decodes 32- and 64-bit values from 16-bit Modbus
 * registers, and saves connection settings for the main form. A right click first clears every
 * format checkmark. It then rechecks the one named by the current row's string Tag and relabels
 * the live-chart item by looking up the current register and column in _chartSeries. The menu
 * appears only over a grid row while function 3 or 4 is selected. Each converter copies the two
 * bytes of its registers into a 4- or 8-byte buffer at fixed indexes and reinterprets the buffer
 * with BitConverter, so word and byte order depend only on where each byte lands. SaveUserData
 * writes the connection controls to application settings and disconnects when the form closes, and
 * LoadUserData reads the same keys back into the controls.
 */
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace Modbus_Tool
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Runs on every mouse click on the grid but acts only on the right button. The checkmarks
        /// are reset before the early return, so a check left from the previous row never survives.
        /// The column test and the Tag lookup use CurrentCell and CurrentRow, which are the grid's
        /// current selection, while only the final HitTest uses the click coordinates.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private void dataGridViewRegisters_MouseClick(object sender, MouseEventArgs e)
        {
            // Left and middle clicks fall through with no effect.
            if (e.Button == MouseButtons.Right)
            {
                // Resets the values of the context menu linked to the Datagrid
                short16BitSignedToolStripMenuItem.CheckState = CheckState.Unchecked;
                ushort16BitUnsignedToolStripMenuItem.CheckState = CheckState.Unchecked;
                hexToolStripMenuItem.CheckState = CheckState.Unchecked;
                binaryToolStripMenuItem.CheckState = CheckState.Unchecked;
                int32BitSignedToolStripMenuItem.CheckState = CheckState.Unchecked;
                uint32BitUnsignedToolStripMenuItem.CheckState = CheckState.Unchecked;
                long64BitSignedToolStripMenuItem.CheckState = CheckState.Unchecked;
                ulong64BitUnsignedToolStripMenuItem.CheckState = CheckState.Unchecked;
                float32BitToolStripMenuItem.CheckState = CheckState.Unchecked;
                double64BitToolStripMenuItem.CheckState = CheckState.Unchecked;

                // If there are any rows in the Datagrid
                if (dataGridViewRegisters.Rows.Count > 0)
                {
                    // Disables showing the context menu if the right column is clicked
                    if (dataGridViewRegisters.CurrentCell.ColumnIndex == 0 || dataGridViewRegisters.CurrentCell.ColumnIndex == 6)
                    {
                        // Returning here leaves the menu hidden with every format item cleared;
                        // column 0 is also where the register id is read from below.
                        return;
                    }
                    // Get the assigned value stored on the row of row data being displayed
                    if (dataGridViewRegisters.CurrentRow!.Tag as string is { } value)
                    {
                        // Check the associated menu checkbox based on the stored value
                        switch (value)
                        {
                            // Tags must match these lowercase keys exactly. A Tag that is null,
                            // not a string, or any other text leaves every format item unchecked,
                            // since there is no default branch.
                            case "short":
                                short16BitSignedToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "ushort":
                                ushort16BitUnsignedToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "hex":
                                hexToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "binary":
                                binaryToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "int":
                                int32BitSignedToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "uint":
                                uint32BitUnsignedToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "long":
                                long64BitSignedToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "ulong":
                                ulong64BitUnsignedToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "float":
                                float32BitToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                            case "double":
                                double64BitToolStripMenuItem.CheckState = CheckState.Checked;
                                break;
                        }
                    }

                    // The unboxing cast requires column 0 to hold a boxed int; a null, a long or a
                    // string in that cell throws here and the menu is not shown.
                    var RegisterId = (int)dataGridViewRegisters.CurrentRow.Cells[0].Value;
                    // Chart series are matched on both register id and column index, so the same
                    // register can be charted for one column and not for another.
                    var SelectedCellColumnId = dataGridViewRegisters.CurrentCell.ColumnIndex;

                    // Example: with a series whose RegId is 40 and CellId is 3, right-clicking
                    // column 3 of register 40 offers removal, while column 4 of the same row
                    // offers adding.
                    if (_chartSeries.Any((s) => s.RegId == RegisterId && s.CellId == SelectedCellColumnId))
                    {
                        addToLiveChartToolStripMenuItem.Text = "Remove From Live Chart";
                    }
                    else
                    {
                        addToLiveChartToolStripMenuItem.Text = "Add To Live Chart";
                    }
                }

                // Making sure it's a input register or holding register
                // Using HitTest to figure out where the mouse was clicked on the datagrid
                if (dataGridViewRegisters.HitTest(e.X, e.Y).RowIndex != -1)
                {
                    // SelectedValue is compared as text, so the combo's values must render as "3"
                    // or "4"; a null SelectedValue throws on ToString. For any other function the
                    // menu stays hidden, although the checkmarks and the chart label above were
                    // still updated.
                    if (comboBoxTCPFunctions.SelectedValue.ToString() == "3" ||
                        comboBoxTCPFunctions.SelectedValue.ToString() == "4")
                    {
                        // Show menu
                        contextMenuForGridView.Show(dataGridViewRegisters, new Point(e.X, e.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Traced on a little-endian host, the first argument fills the lower 16 bits and the
        /// second argument the upper 16 bits, each keeping its own byte order. Example: (0x1234,
        /// 0x5678) gives 0x56781234.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static uint GetUInt32BE(ushort highOrderValue, ushort lowOrderValue)
        {
            // Each of the four slots is written below, so no zero padding reaches the result.
            var bytes = new byte[4];

            // On a little-endian host GetBytes puts the low byte at index 0, so 0x5678 becomes
            // [0x78, 0x56].
            var low = BitConverter.GetBytes(lowOrderValue);
            var high = BitConverter.GetBytes(highOrderValue);

            bytes[3] = low[1];
            bytes[2] = low[0];
            bytes[1] = high[1];
            bytes[0] = high[0];

            // ToUInt32 reads the buffer in host order, so bytes[0] is least significant on a
            // little-endian host; every example in these helpers assumes that host.
            return BitConverter.ToUInt32(bytes);
        }

        /// <summary>
        /// Reverses the two bytes of each register and makes the second register the upper word.
        /// Example: (0x1234, 0x5678) fills the buffer as 12 34 56 78 and returns 0x78563412, the
        /// same value GetUInt32SE returns for the same arguments.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static uint GetUInt32BEBytesSwapped(ushort register1, ushort register2)
        {
            var bytes = new byte[4];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);

            bytes[3] = second[0];
            bytes[2] = second[1];
            bytes[1] = first[0];
            bytes[0] = first[1];

            return BitConverter.ToUInt32(bytes);
        }

        /// <summary>
        /// Uses the same byte placement as GetUInt32BE, read as signed. The second argument is the
        /// upper word and carries the sign. Example: (0x0001, 0xFFFF) gives 0xFFFF0001, which is
        /// -65535.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static int GetInt32BE(ushort highOrderValue, ushort lowOrderValue)
        {
            var bytes = new byte[4];

            var low = BitConverter.GetBytes(lowOrderValue);
            var high = BitConverter.GetBytes(highOrderValue);

            bytes[3] = low[1];
            bytes[2] = low[0];
            bytes[1] = high[1];
            bytes[0] = high[0];

            return BitConverter.ToInt32(bytes);
        }

        /// <summary>
        /// This is the signed form of GetUInt32BEBytesSwapped. The second register's low byte lands
        /// in bytes[3], the most significant byte, so it carries the sign. Example: (0x0000,
        /// 0x0080) gives 0x80000000, which is int.MinValue.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static int GetInt32BEBytesSwapped(ushort register1, ushort register2)
        {
            var bytes = new byte[4];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);

            bytes[3] = second[0];
            bytes[2] = second[1];
            bytes[1] = first[0];
            bytes[0] = first[1];

            return BitConverter.ToInt32(bytes);
        }

        /// <summary>
        /// Builds the same 32-bit pattern as GetUInt32BE and reinterprets it as an IEEE 754 single.
        /// Example: (0x0000, 0x3F80) forms bits 0x3F800000, which is 1.0f.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static float GetFloatBE(ushort highOrderValue, ushort lowOrderValue)
        {
            var bytes = new byte[4];

            var low = BitConverter.GetBytes(lowOrderValue);
            var high = BitConverter.GetBytes(highOrderValue);

            bytes[3] = low[1];
            bytes[2] = low[0];
            bytes[1] = high[1];
            bytes[0] = high[0];

            return BitConverter.ToSingle(bytes);
        }

        /// <summary>
        /// Builds the GetUInt32BEBytesSwapped pattern as a float. Example: (0x0000, 0x803F) puts
        /// 0x3F in bytes[3] and 0x80 in bytes[2], forming bits 0x3F800000, which is 1.0f.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static float GetFloatBEBytesSwapped(ushort register1, ushort register2)
        {
            var bytes = new byte[4];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);

            bytes[3] = second[0];
            bytes[2] = second[1];
            bytes[1] = first[0];
            bytes[0] = first[1];

            return BitConverter.ToSingle(bytes);
        }

        /// <summary>
        /// Unlike the 32-bit BE helpers, the first register here becomes the most significant word.
        /// Register1 fills bytes[6..7] and register4 fills bytes[0..1], each in its own byte order.
        /// Example: (0x0001, 0x0002, 0x0003, 0x0004) gives 0x0001000200030004.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static ulong GetUInt64BE(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[7] = first[1];
            bytes[6] = first[0];
            bytes[5] = second[1];
            bytes[4] = second[0];
            bytes[3] = third[1];
            bytes[2] = third[0];
            bytes[1] = forth[1];
            bytes[0] = forth[0];

            return BitConverter.ToUInt64(bytes);
        }

        /// <summary>
        /// Keeps the word order of GetUInt64BE but reverses the two bytes of each register.
        /// Example: (0x1234, 0, 0, 0x5678) gives 0x3412000000007856.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static ulong GetUInt64BEBytesSwapped(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[7] = first[0];
            bytes[6] = first[1];
            bytes[5] = second[0];
            bytes[4] = second[1];
            bytes[3] = third[0];
            bytes[2] = third[1];
            bytes[1] = forth[0];
            bytes[0] = forth[1];

            return BitConverter.ToUInt64(bytes);
        }

        /// <summary>
        /// Signed reading of the GetUInt64BE layout, with the sign in the top bit of register1.
        /// Example: (0xFFFF, 0xFFFF, 0xFFFF, 0xFFFE) gives -2.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static long GetInt64BE(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[7] = first[1];
            bytes[6] = first[0];
            bytes[5] = second[1];
            bytes[4] = second[0];
            bytes[3] = third[1];
            bytes[2] = third[0];
            bytes[1] = forth[1];
            bytes[0] = forth[0];

            return BitConverter.ToInt64(bytes);
        }

        /// <summary>
        /// The sign bit is the top bit of register1's low byte, because first[0] lands in bytes[7].
        /// Example: register1 = 0x0080 with zero elsewhere gives long.MinValue.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static long GetInt64BEBytesSwapped(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[7] = first[0];
            bytes[6] = first[1];
            bytes[5] = second[0];
            bytes[4] = second[1];
            bytes[3] = third[0];
            bytes[2] = third[1];
            bytes[1] = forth[0];
            bytes[0] = forth[1];

            return BitConverter.ToInt64(bytes);
        }

        /// <summary>
        /// The parameters are declared in reverse, so the first argument ends up in bytes[0..1],
        /// the least significant word, and the fourth in bytes[6..7], the most significant.
        /// Example: (0, 0, 0, 0x3FF0) forms bits 0x3FF0000000000000, which is 1.0. Passing the same
        /// words to GetInt64BE would put 0x3FF0 in the lowest word instead.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static double GetDoubleBE(ushort register4, ushort register3, ushort register2, ushort register1)
        {
            var bytes = new byte[8];

            var low = BitConverter.GetBytes(register1);
            var lowm = BitConverter.GetBytes(register2);
            var highm = BitConverter.GetBytes(register3);
            var high = BitConverter.GetBytes(register4);

            bytes[7] = low[1];
            bytes[6] = low[0];
            bytes[5] = lowm[1];
            bytes[4] = lowm[0];
            bytes[3] = highm[1];
            bytes[2] = highm[0];
            bytes[1] = high[1];
            bytes[0] = high[0];

            return BitConverter.ToDouble(bytes);
        }

        /// <summary>
        /// Reads the GetUInt64BEBytesSwapped placement as a double, with register1, byte-reversed,
        /// as the most significant word. Example: (0xF03F, 0, 0, 0) forms 0x3FF0000000000000, which
        /// is 1.0.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static double GetDoubleBEBytesSwapped(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[7] = first[0];
            bytes[6] = first[1];
            bytes[5] = second[0];
            bytes[4] = second[1];
            bytes[3] = third[0];
            bytes[2] = third[1];
            bytes[1] = forth[0];
            bytes[0] = forth[1];

            return BitConverter.ToDouble(bytes);
        }

        /// <summary>
        /// Reverses the bytes of the first argument into the lower word and the bytes of the second
        /// into the upper word. Example: (0x1234, 0x5678) fills 12 34 56 78 and returns 0x78563412.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static uint GetUInt32SE(ushort lowOrderValue, ushort highOrderValue)
        {
            var bytes = new byte[4];

            var low = BitConverter.GetBytes(lowOrderValue);
            var high = BitConverter.GetBytes(highOrderValue);

            bytes[0] = low[1];
            bytes[1] = low[0];
            bytes[2] = high[1];
            bytes[3] = high[0];

            return BitConverter.ToUInt32(bytes);
        }

        /// <summary>
        /// Register1 becomes the upper word and register2 the lower, each keeping its byte order.
        /// Example: (0x1234, 0x5678) fills 78 56 34 12 and returns 0x12345678.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static uint GetUInt32LEBytesSwapped(ushort register1, ushort register2)
        {
            var bytes = new byte[4];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);

            bytes[0] = second[0];
            bytes[1] = second[1];
            bytes[2] = first[0];
            bytes[3] = first[1];

            return BitConverter.ToUInt32(bytes);
        }

        /// <summary>
        /// Signed form of GetUInt32SE. The sign is the top bit of the second argument's low byte,
        /// which lands in bytes[3]. Example: (0x0000, 0x0080) gives 0x80000000, which is
        /// int.MinValue.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static int GetInt32SE(ushort lowOrderValue, ushort highOrderValue)
        {
            var bytes = new byte[4];

            var low = BitConverter.GetBytes(lowOrderValue);
            var high = BitConverter.GetBytes(highOrderValue);

            bytes[0] = low[1];
            bytes[1] = low[0];
            bytes[2] = high[1];
            bytes[3] = high[0];

            return BitConverter.ToInt32(bytes);
        }

        /// <summary>
        /// Signed form of GetUInt32LEBytesSwapped, with register1 as the upper word. Example:
        /// (0xFFFF, 0xFFFE) gives 0xFFFFFFFE, which is -2.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static int GetInt32LEBytesSwapped(ushort register1, ushort register2)
        {
            var bytes = new byte[4];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);

            bytes[0] = second[0];
            bytes[1] = second[1];
            bytes[2] = first[0];
            bytes[3] = first[1];

            return BitConverter.ToInt32(bytes);
        }

        /// <summary>
        /// Reads the GetUInt32SE layout as a float. Example: (0x0000, 0x803F) puts 0x80 in bytes[2]
        /// and 0x3F in bytes[3], forming bits 0x3F800000, which is 1.0f.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static float GetFloatSE(ushort lowOrderValue, ushort highOrderValue)
        {
            var bytes = new byte[4];

            var low = BitConverter.GetBytes(lowOrderValue);
            var high = BitConverter.GetBytes(highOrderValue);

            bytes[0] = low[1];
            bytes[1] = low[0];
            bytes[2] = high[1];
            bytes[3] = high[0];

            return BitConverter.ToSingle(bytes);
        }

        /// <summary>
        /// Reads the GetUInt32LEBytesSwapped layout as a float, with register1 as the upper word.
        /// Example: (0x3F80, 0x0000) forms 0x3F800000, which is 1.0f.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static float GetFloatLEBytesSwapped(ushort register1, ushort register2)
        {
            var bytes = new byte[4];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);

            bytes[0] = second[0];
            bytes[1] = second[1];
            bytes[2] = first[0];
            bytes[3] = first[1];

            return BitConverter.ToSingle(bytes);
        }

        /// <summary>
        /// Register1 becomes the least significant word and register4 the most significant, each
        /// with its bytes reversed. Example: (0x1234, 0, 0, 0x5678) gives 0x7856000000003412.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static ulong GetUInt64SE(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[0] = first[1];
            bytes[1] = first[0];
            bytes[2] = second[1];
            bytes[3] = second[0];
            bytes[4] = third[1];
            bytes[5] = third[0];
            bytes[6] = forth[1];
            bytes[7] = forth[0];

            return BitConverter.ToUInt64(bytes);
        }

        /// <summary>
        /// Register1 is the least significant word and register4 the most, each keeping its byte
        /// order. Example: (1, 2, 3, 4) gives 0x0004000300020001, the reverse word order of
        /// GetUInt64BE.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static ulong GetUInt64LEBytesSwapped(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[0] = first[0];
            bytes[1] = first[1];
            bytes[2] = second[0];
            bytes[3] = second[1];
            bytes[4] = third[0];
            bytes[5] = third[1];
            bytes[6] = forth[0];
            bytes[7] = forth[1];

            return BitConverter.ToUInt64(bytes);
        }

        /// <summary>
        /// Signed form of GetUInt64SE. The sign comes from the top bit of register4's low byte,
        /// which lands in bytes[7].
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static long GetInt64SE(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[0] = first[1];
            bytes[1] = first[0];
            bytes[2] = second[1];
            bytes[3] = second[0];
            bytes[4] = third[1];
            bytes[5] = third[0];
            bytes[6] = forth[1];
            bytes[7] = forth[0];

            return BitConverter.ToInt64(bytes);
        }

        /// <summary>
        /// Signed form of GetUInt64LEBytesSwapped, with register4 carrying the sign. Example:
        /// (0xFFFE, 0xFFFF, 0xFFFF, 0xFFFF) gives -2.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static long GetInt64LEBytesSwapped(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[0] = first[0];
            bytes[1] = first[1];
            bytes[2] = second[0];
            bytes[3] = second[1];
            bytes[4] = third[0];
            bytes[5] = third[1];
            bytes[6] = forth[0];
            bytes[7] = forth[1];

            return BitConverter.ToInt64(bytes);
        }

        /// <summary>
        /// Reads the GetUInt64SE layout as a double. Example: (0, 0, 0, 0xF03F) puts 0x3F in
        /// bytes[7] and 0xF0 in bytes[6], forming 0x3FF0000000000000, which is 1.0.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static double GetDoubleSE(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[0] = first[1];
            bytes[1] = first[0];
            bytes[2] = second[1];
            bytes[3] = second[0];
            bytes[4] = third[1];
            bytes[5] = third[0];
            bytes[6] = forth[1];
            bytes[7] = forth[0];

            return BitConverter.ToDouble(bytes);
        }

        /// <summary>
        /// Reads the GetUInt64LEBytesSwapped layout as a double, which gives the same result as
        /// GetDoubleBE for the same four arguments. Example: (0, 0, 0, 0x3FF0) gives 1.0.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private static double GetDoubleLEBytesSwapped(ushort register1, ushort register2, ushort register3, ushort register4)
        {
            var bytes = new byte[8];

            var first = BitConverter.GetBytes(register1);
            var second = BitConverter.GetBytes(register2);
            var third = BitConverter.GetBytes(register3);
            var forth = BitConverter.GetBytes(register4);

            bytes[0] = first[0];
            bytes[1] = first[1];
            bytes[2] = second[0];
            bytes[3] = second[1];
            bytes[4] = third[0];
            bytes[5] = third[1];
            bytes[6] = forth[0];
            bytes[7] = forth[1];

            return BitConverter.ToDouble(bytes);
        }

        /// <summary>
        /// Opens a web page through the shell. UseShellExecute lets the URL go to its default
        /// handler instead of being started as an executable. Any launch failure is caught and
        /// dropped, so the click then has no visible effect.
        /// </summary>
        private void toolStripStatusLabelPowerHud_Click(object sender, EventArgs e)
        {
            try
            {
                var ps = new ProcessStartInfo("https://www.vendor-site.example")
                {
                    UseShellExecute = true
                };
                Process.Start(ps);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Save the data on the main form before exiting
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private void SaveUserData()
        {
            // Every ComboBox must have a selection, because SelectedItem.ToString() on an empty
            // selection throws. If that happens, Save is never reached, nothing is written and the
            // disconnect below is skipped.
            Modbus_Tool.Properties.Settings.Default.CommunicationMode = comboBoxIPProtocol.SelectedItem.ToString();
            // The address is taken from the IPAddress member, while LoadUserData restores it into
            // textBoxTCPIP.
            Modbus_Tool.Properties.Settings.Default.IPAddress = IPAddress.ToString();
            // Numeric values are stored as their decimal text, so a port of 502 is saved as "502",
            // which LoadUserData parses back with Convert.ToInt32.
            Modbus_Tool.Properties.Settings.Default.TCPPort = numericUpDownTCPPort.Value.ToString();
            Modbus_Tool.Properties.Settings.Default.PollRate = numericUpDownPollDelay.Value.ToString();
            Modbus_Tool.Properties.Settings.Default.SlaveId = numericUpDownTCPSlaveID.Value.ToString();
            Modbus_Tool.Properties.Settings.Default.RegisterStart = numericUpDownTCPRegisterStart.Value.ToString();
            Modbus_Tool.Properties.Settings.Default.RegisterCount = numericUpDownTCPRegisterCount.Value.ToString();
            Modbus_Tool.Properties.Settings.Default.ConnectTimeout = numericUpDownConnectTimeout.Value.ToString();
            Modbus_Tool.Properties.Settings.Default.BaudRate = comboBoxBaudrate.SelectedItem.ToString();
            Modbus_Tool.Properties.Settings.Default.Parity = comboBoxParity.SelectedItem.ToString();
            Modbus_Tool.Properties.Settings.Default.DataBits = comboBoxDataBits.SelectedItem.ToString();
            Modbus_Tool.Properties.Settings.Default.StopBits = comboBoxStopBits.SelectedItem.ToString();
            // The assignments above change only the in-memory settings until this call persists
            // them together.
            Modbus_Tool.Properties.Settings.Default.Save();
            // Disconnecting comes after Save, so the settings are already written if this call
            // fails.
            DoDisconnect();
        }
        /// <summary>
        /// Restores the controls from the keys SaveUserData writes. Convert.ToInt32 throws
        /// FormatException on non-numeric text, and a NumericUpDown throws
        /// ArgumentOutOfRangeException for a value outside its Minimum..Maximum. Either one stops
        /// loading partway and leaves the remaining controls unchanged.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming")]
        private void LoadUserData()
        {
            comboBoxIPProtocol.SelectedItem = Modbus_Tool.Properties.Settings.Default.CommunicationMode;
            textBoxTCPIP.Text = Modbus_Tool.Properties.Settings.Default.IPAddress;
            // A stored "502" becomes 502 here, while an empty string throws FormatException.
            numericUpDownTCPPort.Value = Convert.ToInt32(Modbus_Tool.Properties.Settings.Default.TCPPort);
            numericUpDownPollDelay.Value = Convert.ToInt32(Modbus_Tool.Properties.Settings.Default.PollRate);
            numericUpDownTCPSlaveID.Value = Convert.ToInt32(Modbus_Tool.Properties.Settings.Default.SlaveId);
            numericUpDownTCPRegisterStart.Value = Convert.ToInt32(Modbus_Tool.Properties.Settings.Default.RegisterStart);
            numericUpDownTCPRegisterCount.Value = Convert.ToInt32(Modbus_Tool.Properties.Settings.Default.RegisterCount);
            numericUpDownConnectTimeout.Value = Convert.ToInt32(Modbus_Tool.Properties.Settings.Default.ConnectTimeout);
            // The stored text is matched against the list's existing items, so it selects
            // something only if an equal item is present.
            comboBoxBaudrate.SelectedItem = Modbus_Tool.Properties.Settings.Default.BaudRate;
            comboBoxParity.SelectedItem = Modbus_Tool.Properties.Settings.Default.Parity;
            comboBoxDataBits.SelectedItem = Modbus_Tool.Properties.Settings.Default.DataBits;
            comboBoxStopBits.SelectedItem = Modbus_Tool.Properties.Settings.Default.StopBits;
        }
        /// <summary>
        /// Each close saves the settings and, through SaveUserData, disconnects before the form
        /// goes away; an exception there propagates out of the closing event.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save user data before closing
            SaveUserData();
        }

    }
}

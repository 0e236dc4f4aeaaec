using System.IO.Ports;
using System.Net.Sockets;
using ModbusLib;
using ModbusLib.Protocols;

namespace Modbus_Tool
{
    public partial class mainForm : Form
    {
        private ModbusClient _driver;
        private ICommClient _portClient;
        private Socket _socket;
        private SerialPort _uart;
        /// <summary>
        /// The words that the last read brought and the writes send, each at its Modbus address.
        /// Coils are packed 16 to a word (see CoilMask).
        /// </summary>
        private ushort[] _registerData = new ushort[65536];
        private int _transactionId;
        private int _txCount = 1;
        private int _errorCount = 1;
        private int _lastReadCommand;
        private List<LiveChartSeries> _chartSeries = new List<LiveChartSeries>();
        private LiveChartForm liveChartForm;
        private bool isLiveChartEnabled;
        private string previousTag;

        public mainForm()
        {
            InitializeComponent();
        }

        private string PortName => comboBoxSerialPort.Text;
        private int Baud => Convert.ToInt32(comboBoxBaudrate.SelectedItem);
        private Parity Parity => (Parity)Enum.Parse(typeof(Parity), comboBoxParity.SelectedItem.ToString());
        private int DataBits => Convert.ToInt32(comboBoxDataBits.SelectedItem);
        private StopBits StopBits => (StopBits)Enum.Parse(typeof(StopBits), comboBoxStopBits.SelectedItem.ToString());
        private byte SlaveId => (byte)numericUpDownTCPSlaveID.Value;
        private System.Net.IPAddress IPAddress => System.Net.IPAddress.Parse(textBoxTCPIP.Text);

        /// <summary>
        /// The bit of coil number index (counted from the start address) inside its word: coils 0
        /// to 7 of each block of 16 in the high byte, 8 to 15 in the low byte.
        /// </summary>
        internal static ushort CoilMask(int index) => (ushort)(((index & 8) != 0 ? 0x01 : 0x100) << (index & 7));

        private void mainForm_Load(object sender, EventArgs e)
        {
            // The value is the function code that the handlers compare; the text names it.
            comboBoxTCPFunctions.DisplayMember = "Value";
            comboBoxTCPFunctions.ValueMember = "Key";
            comboBoxTCPFunctions.DataSource = new List<KeyValuePair<string, string>>
            {
                new("1", "01 Read Coils"), new("2", "02 Read Discrete Inputs"),
                new("3", "03 Read Holding Registers"), new("4", "04 Read Input Registers"),
                new("5", "05 Write Single Coil"), new("6", "06 Write Single Register"),
                new("15", "15 Write Multiple Coils"), new("16", "16 Write Multiple Registers")
            };
            comboBoxIPProtocol.Items.AddRange(new object[] { "TCP", "UDP", "RTU OVER TCP", "ASCII OVER TCP" });
            comboBoxSerialProtocol.Items.AddRange(new object[] { "RTU", "ASCII" });
            comboBoxSerialPort.Items.AddRange(SerialPort.GetPortNames());
            comboBoxBaudrate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            comboBoxParity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            comboBoxDataBits.Items.AddRange(new object[] { "7", "8" });
            comboBoxStopBits.Items.AddRange(new object[] { "One", "OnePointFive", "Two" });
            // A saved value that is not in a list leaves this first entry selected.
            foreach (var box in new[] { comboBoxIPProtocol, comboBoxSerialProtocol, comboBoxBaudrate, comboBoxParity, comboBoxDataBits, comboBoxStopBits })
                box.SelectedIndex = 0;
            LoadUserData();
        }

        private Control[] ConnectionControls => new Control[] { tabControl1, numericUpDownTCPSlaveID, numericUpDownConnectTimeout, numericUpDownPollDelay, buttonConnect };

        private void EnableControls()
        {
            foreach (var control in ConnectionControls)
                control.Enabled = true;
        }

        private void DisableControls()
        {
            foreach (var control in ConnectionControls)
                control.Enabled = false;
        }

        /// <summary>
        /// Stops polling and closes whatever is open; does nothing harmful when nothing is.
        /// </summary>
        private void DoDisconnect()
        {
            pollTimer.Enabled = false;
            _driver = null;
            _portClient = null;
            _socket?.Close();
            _socket = null;
            _uart?.Close();
            _uart = null;
            buttonConnect.Text = "Connect";
            EnableControls();
        }

        private void DriverOutgoingData(byte[] frame)
        {
            txCountStatusLabel.Text = "Tx Count: " + _txCount++;
        }

        private void DriverIncommingData(byte[] frame)
        {
            connectionStatusLabel.Text = "Connection Status: Connected";
            connectionStatusLabel.ForeColor = Color.Black;
            pictureBoxStatus.Image = Properties.Resources.okyellow;
        }

        private void pollTimer_Tick(object sender, EventArgs e)
        {
            // _lastReadCommand 5 stands for the coil writes, which read coils.
            if (_driver != null && _lastReadCommand > 0)
                ExecuteReadCommand((byte)(_lastReadCommand == 5 ? 1 : _lastReadCommand));
        }

        private void comboBoxTCPFunctions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(comboBoxTCPFunctions.SelectedValue is string function))
                return;
            // Only function 5 keeps the count field locked to 1.
            if (function != "5")
                numericUpDownTCPRegisterCount.Enabled = true;
            if (_driver == null)
                return;
            _lastReadCommand = function == "5" || function == "15" ? 5 : function == "6" || function == "16" ? 3 : Convert.ToInt32(function);
            pollTimer_Tick(sender, e);
            if (function == "15")
                WriteMultipleCoils();
            if (function == "16")
                WriteMultipleRegisters();
        }

        /// <summary>
        /// Reads the window of the start address and count with one read function, keeps the words
        /// in _registerData and shows them in the grid, each row in its display format.
        /// </summary>
        private void ExecuteReadCommand(byte function)
        {
            ushort start = (ushort)numericUpDownTCPRegisterStart.Value;
            ushort count = (ushort)numericUpDownTCPRegisterCount.Value;
            var response = _driver.ExecuteGeneric(_portClient, new ModbusCommand(function) { Offset = start, Count = count, TransId = _transactionId++ });
            if (response.Status != CommResponse.Ack)
            {
                errorCountStatusLabel.Text = "Error Count: " + _errorCount++;
                connectionStatusLabel.Text = response.Status == CommResponse.ExceptionReply ? "Connection Status: Exception " + response.Data.ExceptionCode : "Connection Status: No response";
                connectionStatusLabel.ForeColor = Color.Red;
                pictureBoxStatus.Image = Properties.Resources.notok;
                return;
            }
            ushort[] words = response.Data.Data;
            Array.Copy(words, 0, _registerData, start, Math.Min(words.Length, _registerData.Length - start));
            // Rows are made again only when the window moves, so formats and chart names stay.
            if (dataGridViewRegisters.Rows.Count != count || (int)dataGridViewRegisters.Rows[0].Cells[0].Value != start)
            {
                dataGridViewRegisters.Rows.Clear();
                for (int i = 0; i < count; i++)
                    dataGridViewRegisters.Rows.Add((object)(start + i));
            }
            for (int r = 0; r < count; r++)
            {
                DataGridViewCell cell = dataGridViewRegisters.Rows[r].Cells[1];
                if (function <= 2)
                {
                    bool on = (_registerData[start + r / 16] & CoilMask(r)) != 0;
                    cell.Value = on ? "On" : "Off";
                    cell.Style.ForeColor = on ? Color.LimeGreen : Color.Red;
                    continue;
                }
                ushort word = _registerData[start + r];
                cell.Style.ForeColor = Color.Black;
                cell.Value = (dataGridViewRegisters.Rows[r].Tag as string) switch
                {
                    "ushort" => word,
                    "hex" => "0x" + word.ToString("X4"),
                    "binary" => Convert.ToString(word, 2).PadLeft(16, '0'),
                    _ => (object)(short)word
                };
                ShowWideValue(r, start);
            }
            if (isLiveChartEnabled)
                AddChartPoints();
        }

        /// <summary>
        /// A 32-bit format on row r shows rows r and r+1, a 64-bit one rows r to r+3, in columns 2
        /// to 5 of row r in the four byte orders (rows in order ABCD, each row's bytes swapped
        /// BADC, all bytes reversed DCBA, rows reversed CDAB), and colours the rows it uses.
        /// </summary>
        private void ShowWideValue(int r, ushort start)
        {
            string tag = dataGridViewRegisters.Rows[r].Tag as string;
            int rows = tag == "int" || tag == "uint" || tag == "float" ? 2 : tag == "long" || tag == "ulong" || tag == "double" ? 4 : 0;
            if (rows == 0 || r + rows > dataGridViewRegisters.Rows.Count)
                return;
            var w = new ushort[4];
            Array.Copy(_registerData, start + r, w, 0, rows);
            object[] values = tag switch
            {
                // Rows r and r+1 hold AB and CD; each 32-bit converter takes them in the order that
                // its comment gives for its byte order.
                "int" => new object[] { GetInt32BE(w[1], w[0]), GetInt32BEBytesSwapped(w[1], w[0]), GetInt32SE(w[0], w[1]), GetInt32LEBytesSwapped(w[1], w[0]) },
                "uint" => new object[] { GetUInt32BE(w[1], w[0]), GetUInt32BEBytesSwapped(w[1], w[0]), GetUInt32SE(w[0], w[1]), GetUInt32LEBytesSwapped(w[1], w[0]) },
                "float" => new object[] { GetFloatBE(w[1], w[0]), GetFloatBEBytesSwapped(w[1], w[0]), GetFloatSE(w[0], w[1]), GetFloatLEBytesSwapped(w[1], w[0]) },
                "long" => new object[] { GetInt64BE(w[0], w[1], w[2], w[3]), GetInt64BEBytesSwapped(w[0], w[1], w[2], w[3]), GetInt64SE(w[0], w[1], w[2], w[3]), GetInt64LEBytesSwapped(w[0], w[1], w[2], w[3]) },
                "ulong" => new object[] { GetUInt64BE(w[0], w[1], w[2], w[3]), GetUInt64BEBytesSwapped(w[0], w[1], w[2], w[3]), GetUInt64SE(w[0], w[1], w[2], w[3]), GetUInt64LEBytesSwapped(w[0], w[1], w[2], w[3]) },
                // GetDoubleBE takes its words least significant first.
                _ => new object[] { GetDoubleBE(w[3], w[2], w[1], w[0]), GetDoubleBEBytesSwapped(w[0], w[1], w[2], w[3]), GetDoubleSE(w[0], w[1], w[2], w[3]), GetDoubleLEBytesSwapped(w[0], w[1], w[2], w[3]) }
            };
            for (int c = 0; c < 4; c++)
                dataGridViewRegisters.Rows[r].Cells[2 + c].Value = values[c];
            for (int q = 0; q < rows; q++)
                for (int c = 0; c < 6; c++)
                    dataGridViewRegisters.Rows[r + q].Cells[c].Style.BackColor = Color.LightYellow;
        }

        /// <summary>
        /// Adds to each series of the open chart window the value that its cell shows, keeping at
        /// most the window's maximum number of points.
        /// </summary>
        private void AddChartPoints()
        {
            foreach (var series in _chartSeries)
            {
                var row = dataGridViewRegisters.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (int)x.Cells[0].Value == series.RegId);
                var chartSeries = liveChartForm.chart1.Series.FirstOrDefault(s => s.Name == series.SeriesName);
                if (row == null || chartSeries == null || !TryChartValue(row.Cells[series.CellId].Value, out double y))
                    continue;
                chartSeries.Points.AddY(y);
                while (chartSeries.Points.Count > liveChartForm.numericUpDownMaximumPoints.Value)
                    chartSeries.Points.RemoveAt(0);
            }
        }

        /// <summary>A cell's number; hex and binary text is read back in its own base.</summary>
        private static bool TryChartValue(object value, out double y)
        {
            y = 0;
            try
            {
                if (value is string text)
                    y = text.StartsWith("0x") ? Convert.ToInt32(text.Substring(2), 16) : Convert.ToInt32(text, 2);
                else if (value != null)
                    y = Convert.ToDouble(value);
                return value != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Function 15 chosen while connected: the window's coils in the dialog, sent on Send.</summary>
        private void WriteMultipleCoils()
        {
            if (dataGridViewRegisters.Rows.Count == 0)
                return;
            ushort start = (ushort)numericUpDownTCPRegisterStart.Value;
            using (var dialog = new MultipleWriteCoils())
            {
                foreach (DataGridViewRow row in dataGridViewRegisters.Rows)
                    dialog.DataGridViewForCoilsCtrl.Rows.Add(row.Cells[0].Value, Equals(row.Cells[1].Value, "On"));
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (DataGridViewRow row in dialog.DataGridViewForCoilsCtrl.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[1].Value))
                        _registerData[start + row.Index / 16] |= CoilMask(row.Index);
                    else
                        _registerData[start + row.Index / 16] &= (ushort)~CoilMask(row.Index);
                }
                ExecuteWrite(start, (ushort)dialog.DataGridViewForCoilsCtrl.Rows.Count, 15);
            }
        }

        /// <summary>
        /// Function 16 chosen while connected: the window's registers in the dialog, sent on Send,
        /// read back from the signed, unsigned or hex ("0x") text that the dialog shows.
        /// </summary>
        private void WriteMultipleRegisters()
        {
            if (dataGridViewRegisters.Rows.Count == 0)
                return;
            ushort start = (ushort)numericUpDownTCPRegisterStart.Value;
            using (var dialog = new MultipleWriteRegistersForm())
            {
                foreach (DataGridViewRow row in dataGridViewRegisters.Rows)
                    dialog.DataGridViewCtrl.Rows.Add(row.Cells[0].Value, _registerData[(int)row.Cells[0].Value]);
                // Mono parses typed text as the cell's number type before CellValidating runs, so
                // text that is no number ends here instead: refused with the dialog's message.
                dialog.DataGridViewCtrl.DataError += (s, e) => MessageBox.Show("Please enter numeric value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (DataGridViewRow row in dialog.DataGridViewCtrl.Rows)
                {
                    string text = Convert.ToString(row.Cells[1].Value);
                    _registerData[start + row.Index] = text.StartsWith("0x") ? Convert.ToUInt16(text.Substring(2), 16) : (ushort)Convert.ToInt32(text);
                }
                ExecuteWrite(start, (ushort)dialog.DataGridViewCtrl.Rows.Count, 16);
            }
        }
    }
}

/*
 * Runs a Modbus TCP slave that keeps coils, discrete inputs, holding registers and input registers
 * in arrays mirrored by a grid. Start opens a listener whose accept loop runs on a background
 * thread and starts another background thread per connection. Each connection thread cuts the byte
 * stream into whole requests, answers them through Answer and writes the reply back. The arrays
 * are shared by those threads and the UI thread, so every access takes _dataLock. Grid edits flow
 * into the arrays, and writes by masters are pushed back to the grid with BeginInvoke.
 */
using System.Net;
using System.Net.Sockets;
using ModbusLib;
using ModbusLib.Protocols;

namespace Modbus_Tool
{
    /* **********************************
     * 
     * Modbus TCP Slave Simulator Form Code 
     * 
     * **********************************/

    /// <summary>
    /// A Modbus TCP slave in a window: it listens on its own port and answers functions 1 to 6, 15
    /// and 16 from the coils, discrete inputs and registers in its grid. Requests are answered on
    /// the listener's threads, so a master in this same window's process is answered too.
    /// </summary>
    public class SlaveForm : Form
    {
        /// <summary>
        /// Size of each table and the number of grid rows; the row index equals the Modbus address,
        /// 0 to 99.
        /// </summary>
        private const int AddressCount = 100;

        private readonly bool[] _coils = new bool[AddressCount];
        private readonly bool[] _inputs = new bool[AddressCount];
        private readonly ushort[] _holdingRegisters = new ushort[AddressCount];
        private readonly ushort[] _inputRegisters = new ushort[AddressCount];
        /// <summary>
        /// Guards the four arrays, which the connection threads and the UI thread both touch.
        /// </summary>
        private readonly object _dataLock = new object();
        /// <summary>
        /// Open connections, kept so StopListening can close them; locked on itself because the
        /// accept thread adds to it.
        /// </summary>
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly ModbusTcpCodec _codec = new ModbusTcpCodec();
        private TcpListener _listener;

        private Label labelPort;
        private NumericUpDown numericUpDownPort;
        private Button buttonStart;
        private Button buttonStop;
        private Label labelStatus;
        private DataGridView dataGridViewSlave;

        public SlaveForm()
        {
            InitializeComponent();
            // One row per address with address, coil, discrete input, holding register and input
            // register, in the column order the handlers index by number.
            for (int i = 0; i < AddressCount; i++)
                dataGridViewSlave.Rows.Add(i, false, false, (ushort)0, (ushort)0);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            try
            {
                _listener = new TcpListener(IPAddress.Any, (int)numericUpDownPort.Value);
                _listener.Start();
            }
            catch (SocketException ex)
            {
                // Start fails, for example when the port is already taken; the field is cleared
                // and the buttons stay as they were.
                _listener = null;
                MessageBox.Show("Port " + numericUpDownPort.Value + " can not be used: " + ex.Message, "Slave Simulator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The listener is passed as the thread argument, so the accept loop keeps its own
            // reference after StopListening sets the field to null.
            new Thread(Listen) { IsBackground = true }.Start(_listener);
            SetRunning(true);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            StopListening();
        }

        private void SlaveForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopListening();
        }

        private void StopListening()
        {
            // Stopping the listener makes the blocked AcceptTcpClient throw, which ends Listen.
            // Closing each client makes its Serve thread's Read fail or return 0.
            _listener?.Stop();
            _listener = null;
            lock (_clients)
            {
                foreach (var client in _clients)
                    client.Close();
                _clients.Clear();
            }
            SetRunning(false);
        }

        private void SetRunning(bool running)
        {
            buttonStart.Enabled = !running;
            numericUpDownPort.Enabled = !running;
            buttonStop.Enabled = running;
            labelStatus.Text = running ? "Listening on port " + numericUpDownPort.Value : "Stopped";
        }

        private void Listen(object listener)
        {
            try
            {
                while (true)
                {
                    // Each connection gets its own thread, so one slow master does not hold up the
                    // others.
                    TcpClient client = ((TcpListener)listener).AcceptTcpClient();
                    lock (_clients)
                        _clients.Add(client);
                    new Thread(Serve) { IsBackground = true }.Start(client);
                }
            }
            catch (Exception)
            {
                // Stop closes the listener, which ends the accept loop.
            }
        }

        private void Serve(object state)
        {
            using (var client = (TcpClient)state)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    var frame = new List<byte>();
                    var buffer = new byte[300];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Bytes pile up in frame until a whole request has arrived; one read may
                        // also carry several requests or the start of the next.
                        frame.AddRange(buffer.Take(read));
                        while (_codec.IsWhole(frame))
                        {
                            // Bytes 4 and 5 of the Modbus TCP header count the bytes after them,
                            // so a request with 00 06 there is 6 + 6 = 12 bytes long.
                            int length = 6 + (frame[4] << 8 | frame[5]);
                            byte[] pdu = _codec.Unframe(frame.Take(length).ToArray(), out byte unit, out int transId);
                            frame.RemoveRange(0, length);
                            // Answer fills the same command with data or an exception code, and
                            // the reply is then framed with the request's unit and transaction id.
                            byte[] reply = _codec.Frame(unit, transId, ModbusPdu.Reply(Answer(ModbusPdu.ReadRequest(pdu))));
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                }
                catch (Exception)
                {
                    // A broken or closed connection ends this client only.
                }
            }
        }

        /// <summary>Carries out a request on the slave's data: exception 1 for a function it lacks, 2 for an address it does not hold.</summary>
        private ModbusCommand Answer(ModbusCommand command)
        {
            byte function = command.FunctionCode;
            // The function is checked first, so an unknown function with a bad address still gets
            // exception 1. For example, offset 95 with count 10 reaches 105 > 100 and gets
            // exception 2.
            if (!(function >= 1 && function <= 6 || function == 15 || function == 16))
                command.ExceptionCode = 1;
            else if (command.Offset + command.Count > AddressCount)
                command.ExceptionCode = 2;
            if (command.ExceptionCode != 0)
                return command;
            lock (_dataLock)
            {
                switch (function)
                {
                    case 1:
                    case 2:
                        bool[] bits = function == 1 ? _coils : _inputs;
                        // One word per 16 bits, rounded up: 20 coils need (20 + 15) / 16 = 2
                        // words. Bit i is ORed into word i / 16 through mainForm.CoilMask(i).
                        command.Data = new ushort[(command.Count + 15) / 16];
                        for (int i = 0; i < command.Count; i++)
                            if (bits[command.Offset + i])
                                command.Data[i / 16] |= mainForm.CoilMask(i);
                        break;
                    case 3:
                    case 4:
                        command.Data = (function == 3 ? _holdingRegisters : _inputRegisters).Skip(command.Offset).Take(command.Count).ToArray();
                        break;
                    case 5:
                    case 15:
                        for (int i = 0; i < command.Count; i++)
                            _coils[command.Offset + i] = function == 5 ? command.Data[0] != 0 : (command.Data[i / 16] & mainForm.CoilMask(i)) != 0;
                        break;
                    // Reached by functions 6 and 16, which copy one register per data word.
                    default:
                        for (int i = 0; i < command.Count; i++)
                            _holdingRegisters[command.Offset + i] = command.Data[i];
                        break;
                }
            }
            if (function >= 5)
                BeginInvoke(new Action(ShowData));
            return command;
        }

        /// <summary>Shows what the masters wrote.</summary>
        private void ShowData()
        {
            lock (_dataLock)
                for (int i = 0; i < AddressCount; i++)
                {
                    // Setting these cells raises CellValueChanged, which takes _dataLock again on
                    // the same thread; the lock allows re-entry, so this does not block.
                    dataGridViewSlave.Rows[i].Cells[1].Value = _coils[i];
                    dataGridViewSlave.Rows[i].Cells[3].Value = _holdingRegisters[i];
                }
        }

        private void dataGridViewSlave_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            object value = dataGridViewSlave.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            lock (_dataLock)
            {
                switch (e.ColumnIndex)
                {
                    case 1:
                        _coils[e.RowIndex] = Convert.ToBoolean(value);
                        break;
                    case 2:
                        _inputs[e.RowIndex] = Convert.ToBoolean(value);
                        break;
                    case 3:
                        // The column's ValueType is ushort, so text outside 0 to 65535 is turned
                        // away by the grid and raises DataError instead of arriving here.
                        _holdingRegisters[e.RowIndex] = Convert.ToUInt16(value);
                        break;
                    case 4:
                        _inputRegisters[e.RowIndex] = Convert.ToUInt16(value);
                        break;
                }
            }
        }

        private void dataGridViewSlave_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A ticked box counts at once, not only when the cell is left.
            if (e.RowIndex >= 0 && dataGridViewSlave.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)
                dataGridViewSlave.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewSlave_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Enter a register value between 0 and 65535", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void InitializeComponent()
        {
            this.labelPort = new Label { AutoSize = true, Location = new Point(12, 15), Name = "labelPort", Text = "Port" };
            this.numericUpDownPort = new NumericUpDown { Location = new Point(50, 12), Maximum = 65535, Minimum = 1, Name = "numericUpDownPort", Size = new Size(80, 23), TabIndex = 0, Value = 502 };
            this.buttonStart = new Button { Location = new Point(140, 11), Name = "buttonStart", Size = new Size(75, 25), TabIndex = 1, Text = "Start" };
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            this.buttonStop = new Button { Enabled = false, Location = new Point(221, 11), Name = "buttonStop", Size = new Size(75, 25), TabIndex = 2, Text = "Stop" };
            this.buttonStop.Click += new EventHandler(this.buttonStop_Click);
            this.labelStatus = new Label { AutoSize = true, Location = new Point(310, 15), Name = "labelStatus", Text = "Stopped" };
            this.dataGridViewSlave = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                BackgroundColor = Color.White,
                Location = new Point(12, 44),
                Name = "dataGridViewSlave",
                RowHeadersVisible = false,
                Size = new Size(500, 400),
                TabIndex = 3
            };
            this.dataGridViewSlave.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { HeaderText = "Address", Name = "ColumnAddress", ReadOnly = true, Width = 70 },
                new DataGridViewCheckBoxColumn { HeaderText = "Coil", Name = "ColumnCoil", Width = 70 },
                new DataGridViewCheckBoxColumn { HeaderText = "Discrete Input", Name = "ColumnDiscreteInput", Width = 90 },
                new DataGridViewTextBoxColumn { HeaderText = "Holding Register", Name = "ColumnHoldingRegister", ValueType = typeof(ushort), Width = 120 },
                new DataGridViewTextBoxColumn { HeaderText = "Input Register", Name = "ColumnInputRegister", ValueType = typeof(ushort), Width = 120 }});
            this.dataGridViewSlave.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewSlave_CellValueChanged);
            this.dataGridViewSlave.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewSlave_CellContentClick);
            this.dataGridViewSlave.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewSlave_DataError);
            this.ClientSize = new Size(524, 456);
            this.Controls.AddRange(new Control[] { this.labelPort, this.numericUpDownPort, this.buttonStart, this.buttonStop, this.labelStatus, this.dataGridViewSlave });
            this.Name = "SlaveForm";
            this.Text = "Modbus Slave Simulator (TCP)";
            this.FormClosed += new FormClosedEventHandler(this.SlaveForm_FormClosed);
        }
    }
}

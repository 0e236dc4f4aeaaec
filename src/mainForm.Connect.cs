/*
 * Toggles the Modbus connection from a single button whose Text doubles as the connection state.
 * When the text reads "Disconnect" the handler tears the link down through DoDisconnect. Otherwise
 * it clears the register grid and counters, opens a serial port or an IPv4 socket chosen by the
 * selected tab and protocol combo, and wraps that transport's client in a ModbusClient with an
 * RTU, ASCII or TCP codec. It then hooks the driver's traffic events, starts the poll timer and
 * issues one read matching the selected function. The handler shares _uart or _socket,
 * _portClient, _driver, _lastReadCommand and the counters with the rest of the form, and any
 * exception on either path closes what was opened and restores the idle UI.
 */
using System.IO.Ports;
using ModbusLib;
using ModbusLib.Protocols;
using System.Net.Sockets;
using System.Net;

using System.Windows.Forms.DataVisualization.Charting;
using static System.Net.Mime.MediaTypeNames;
using System.Net.NetworkInformation;


namespace Modbus_Tool
{
  public partial class mainForm : Form
  {
    /// <summary>
    /// Holds two integer ids and a series name as settable properties and has no behaviour of its
    /// own.
    /// </summary>
    private class LiveChartSeries
    {
      public int RegId { get; set; }
      public int CellId { get; set; }
      public string SeriesName { get; set; }
    }

    /// <summary>
    /// Declared async void because it is an event handler; exceptions thrown after an await still
    /// land in this method's catch, not at the caller.
    /// </summary>
    private async void buttonConnect_Click(object sender, EventArgs e)
    {
      // One try wraps both disconnect and connect, so a failure in either ends in the shared catch
      // at the bottom.
      try
      {
        /////////////////////////////////////////////////////////////////////////////////////////
        // disconnect
        /////////////////////////////////////////////////////////////////////////////////////////
        if (this.buttonConnect.Text == "Disconnect")
        {
          this.connectionStatusLabel.Text = "Connection Status: Disconnecting";
          this.connectionStatusLabel.ForeColor = Color.Black;
          // The button text is not changed on this path, only the status label and icon.
          this.DoDisconnect();

          this.connectionStatusLabel.Text = "Connection Status: Disconnected";
          this.pictureBoxStatus.Image = Properties.Resources.notok;
        }
        else
        {
          /////////////////////////////////////////////////////////////////////////////////////////
          // connect to the servers
          /////////////////////////////////////////////////////////////////////////////////////////
          this.dataGridViewRegisters.Rows.Clear();
          // Every connect starts a new session, so the transaction id returns to zero and the two
          // counters are reset alongside their labels.
          this._errorCount = 1;
          this._txCount = 1;
          this._transactionId = 0;
          this.errorCountStatusLabel.Text = "Error Count: 0";
          this.txCountStatusLabel.Text = "Tx Count: 0";

          this.connectionStatusLabel.Text = "Connection Status: Connecting";
          this.pictureBoxStatus.Image = Properties.Resources.okyellow;
          this.connectionStatusLabel.ForeColor = Color.Black;
          this.buttonConnect.Text = "Connecting";
          // Inputs stay locked until the attempt ends; the early COM-port return and the catch
          // both call EnableControls, and a successful connect re-enables only the button.
          this.DisableControls();

          /////////////////////////////////////////////////////////////////////////////////////////
          // connect to the server
          /////////////////////////////////////////////////////////////////////////////////////////
          string selectedTab = "iptab";
          // Any selected tab other than "rtutab", including none, is handled as the IP path.
          if (this.tabControl1.SelectedTab == this.tabControl1.TabPages["rtutab"])
          {
            selectedTab = "rtutab";
          }

          switch (selectedTab)
          {
            case "rtutab":

              // The port name is checked before anything is opened, so this early return needs no
              // DoDisconnect.
              if (string.IsNullOrWhiteSpace(this.PortName))
              {
                MessageBox.Show("No COM port selected. Please select a COM port.", "COM Port Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.connectionStatusLabel.Text = "Connection Status: No COM port";
                this.connectionStatusLabel.ForeColor = Color.Red;
                this.buttonConnect.Text = "Connect";
                this.pictureBoxStatus.Image = Properties.Resources.notok;
                this.EnableControls();
                return;
              }
              else
              {
                // Open throws if the port is missing or already in use; that exception goes to the
                // catch, which reports "Could not connect".
                this._uart = new SerialPort(this.PortName, this.Baud, this.Parity, this.DataBits, this.StopBits);
                this._uart.Open();
                this._portClient = this._uart.GetClient();
                // we will use the class member variable _driver for all network and serial operations
                this._driver = (this.comboBoxSerialProtocol.SelectedIndex == 1 ? new ModbusClient(new ModbusAsciiCodec()) { Address = SlaveId } : new ModbusClient(new ModbusRtuCodec()) { Address = SlaveId });
                /////////////////////////////////////////////////////////////////////////////////////////
                // add input and output buffer handlers
                /////////////////////////////////////////////////////////////////////////////////////////
                this._driver.OutgoingData += this.DriverOutgoingData;
                // A new ModbusClient is built on every connect, so these handlers attach to a
                // fresh driver each time.
                this._driver.IncommingData += this.DriverIncommingData;
                this.connectionStatusLabel.Text = "Connection Status: Connected";
                this.buttonConnect.Text = "Disconnect";
                // Re-enabled explicitly because DisableControls ran earlier, and the same button
                // now serves as Disconnect.
                this.buttonConnect.Enabled = true;

                /////////////////////////////////////////////////////////////////////////////////////////
                // start the polling loop, an optional user function, NOT IN A THREAD
                /////////////////////////////////////////////////////////////////////////////////////////
                if (int.TryParse(this.numericUpDownPollDelay.Value.ToString(), out int delay))
                {
                  // A Windows Forms timer throws for an Interval below 1. That throw lands in the
                  // catch below after the port or socket is already open; the catch closes it, and
                  // the form then shows "Could not connect".
                  this.pollTimer.Interval = delay;
                  // The poll delay is a decimal converted to text before parsing, so a value with
                  // a fraction, such as 250.5, fails int.TryParse and the timer stays off while
                  // the connection still completes.
                  this.pollTimer.Enabled = true;
                }

                // Only the listed function codes trigger an immediate read; any other value, or a
                // SelectedValue that is not a string, sends nothing now and leaves
                // _lastReadCommand unchanged.
                switch (this.comboBoxTCPFunctions.SelectedValue as string)
                {
                  case "1":
                    this._lastReadCommand = 1;
                    this.ExecuteReadCommand(1);
                    break;

                  case "2":
                    this._lastReadCommand = 2;
                    this.ExecuteReadCommand(2);
                    break;

                  case "3":
                    this._lastReadCommand = 3;
                    this.ExecuteReadCommand(3);
                    break;

                  case "4":
                    this._lastReadCommand = 4;
                    this.ExecuteReadCommand(4);
                    break;

                  case "5":
                  case "15":
                    // Function codes 5 and 15 write coils in Modbus, so the immediate read uses
                    // function 1 (read coils) while _lastReadCommand records 5, the only case
                    // where the stored code and the read sent differ.
                    this._lastReadCommand = 5;
                    this.ExecuteReadCommand(1);
                    break;

                  case "6":
                  case "16":
                    // Function codes 6 and 16 write holding registers, so both map to function 3,
                    // which reads them back.
                    this._lastReadCommand = 3;
                    this.ExecuteReadCommand(3);
                    break;
                }
              }
              break;

            case "iptab":

              // The protocol is matched on the combo's exact text; text matching none of the four
              // cases opens nothing and sets no driver.
              switch (this.comboBoxIPProtocol.Text)
              {
                case "UDP":
                  // A UDP connect only fixes the default remote endpoint and does no handshake, so
                  // it can succeed with no server listening; unlike the stream cases, no send or
                  // receive timeout is set here.
                  this._socket = new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, ProtocolType.Udp);
                  // After the await, Windows Forms resumes on the UI thread, so the control
                  // updates below run on the right thread.
                  await this._socket.ConnectAsync(new IPEndPoint(this.IPAddress, (int)this.numericUpDownTCPPort.Value));

                  this._portClient = this._socket.GetClient();
                  // UDP uses the same TCP codec as the plain TCP case; only the socket type
                  // differs.
                  this._driver = new ModbusClient(new ModbusTcpCodec()) { Address = SlaveId };
                  /////////////////////////////////////////////////////////////////////////////////////////
                  // add input and output buffer handlers
                  /////////////////////////////////////////////////////////////////////////////////////////
                  this._driver.OutgoingData += DriverOutgoingData;
                  this._driver.IncommingData += DriverIncommingData;
                  this.connectionStatusLabel.Text = "Connection Status: Connected";
                  this.buttonConnect.Text = "Disconnect";
                  this.buttonConnect.Enabled = true;

                  /////////////////////////////////////////////////////////////////////////////////////////
                  // start the polling loop, an optional user function, NOT IN A THREAD
                  /////////////////////////////////////////////////////////////////////////////////////////
                  if (int.TryParse(this.numericUpDownPollDelay.Value.ToString(), out int delay))
                  {
                    this.pollTimer.Interval = delay;
                    // The same Interval rule applies here: a value below 1 throws into the catch
                    // after the socket is already connected.
                    this.pollTimer.Enabled = true;
                  }

                  // Identical mapping to the serial path: codes 5 and 15 read with function 1 but
                  // store 5, codes 6 and 16 read and store 3.
                  switch (this.comboBoxTCPFunctions.SelectedValue as string)
                  {
                    case "1":
                      this._lastReadCommand = 1;
                      this.ExecuteReadCommand(1);
                      break;

                    case "2":
                      this._lastReadCommand = 2;
                      this.ExecuteReadCommand(2);
                      break;

                    case "3":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;

                    case "4":
                      this._lastReadCommand = 4;
                      this.ExecuteReadCommand(4);
                      break;

                    case "5":
                    case "15":
                      this._lastReadCommand = 5;
                      this.ExecuteReadCommand(1);
                      break;

                    case "6":
                    case "16":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;
                  }
                  break;

                case "TCP":
                  this._socket = new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, ProtocolType.Tcp);
                  this._socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, true);
                  // The connect timeout field, in milliseconds, also sets the send and receive
                  // timeouts; on a Socket a value of 0 means no timeout for those calls.
                  this._socket.SendTimeout = Convert.ToInt32(this.numericUpDownConnectTimeout.Value);
                  this._socket.ReceiveTimeout = Convert.ToInt32(this.numericUpDownConnectTimeout.Value);
                  // The token source cancels itself after the same number of milliseconds; with
                  // 3000, a connect still pending after 3 seconds is cancelled and the resulting
                  // exception goes to the catch.
                  CancellationTokenSource cts5 = new CancellationTokenSource(Convert.ToInt32(this.numericUpDownConnectTimeout.Value));
                  await this._socket.ConnectAsync(new IPEndPoint(this.IPAddress, (int)this.numericUpDownTCPPort.Value), cts5.Token);

                  this._portClient = this._socket.GetClient();
                  // Plain TCP uses the TCP codec; the next two cases share this socket setup and
                  // differ only in the codec.
                  this._driver = new ModbusClient(new ModbusTcpCodec()) { Address = SlaveId };
                  /////////////////////////////////////////////////////////////////////////////////////////
                  // add input and output buffer handlers
                  /////////////////////////////////////////////////////////////////////////////////////////
                  this._driver.OutgoingData += DriverOutgoingData;
                  this._driver.IncommingData += DriverIncommingData;
                  this.connectionStatusLabel.Text = "Connection Status: Connected";
                  this.buttonConnect.Text = "Disconnect";
                  this.buttonConnect.Enabled = true;

                  /////////////////////////////////////////////////////////////////////////////////////////
                  // start the polling loop, an optional user function, NOT IN A THREAD
                  /////////////////////////////////////////////////////////////////////////////////////////
                  if (int.TryParse(this.numericUpDownPollDelay.Value.ToString(), out int delay2))
                  {
                    // A separate variable name is needed because each case's out variable lives in
                    // the same switch scope as the others.
                    this.pollTimer.Interval = delay2;
                    this.pollTimer.Enabled = true;
                  }

                  // Same function-to-read mapping as the other transports.
                  switch (this.comboBoxTCPFunctions.SelectedValue as string)
                  {
                    case "1":
                      this._lastReadCommand = 1;
                      this.ExecuteReadCommand(1);
                      break;

                    case "2":
                      this._lastReadCommand = 2;
                      this.ExecuteReadCommand(2);
                      break;

                    case "3":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;

                    case "4":
                      this._lastReadCommand = 4;
                      this.ExecuteReadCommand(4);
                      break;

                    case "5":
                    case "15":
                      this._lastReadCommand = 5;
                      this.ExecuteReadCommand(1);
                      break;

                    case "6":
                    case "16":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;
                  }
                  break;

                case "RTU OVER TCP":
                  // Same stream socket, timeouts and cancellable connect as the TCP case.
                  this._socket = new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, ProtocolType.Tcp);
                  this._socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, true);
                  this._socket.SendTimeout = Convert.ToInt32(this.numericUpDownConnectTimeout.Value);
                  this._socket.ReceiveTimeout = Convert.ToInt32(this.numericUpDownConnectTimeout.Value);
                  CancellationTokenSource cts6 = new CancellationTokenSource(Convert.ToInt32(this.numericUpDownConnectTimeout.Value));
                  await this._socket.ConnectAsync(new IPEndPoint(this.IPAddress, (int)this.numericUpDownTCPPort.Value), cts6.Token);

                  this._portClient = this._socket.GetClient();
                  // The RTU codec sends serial-style RTU frames over the TCP stream instead of TCP
                  // framing.
                  this._driver = new ModbusClient(new ModbusRtuCodec()) { Address = SlaveId };
                  /////////////////////////////////////////////////////////////////////////////////////////
                  // add input and output buffer handlers
                  /////////////////////////////////////////////////////////////////////////////////////////
                  this._driver.OutgoingData += DriverOutgoingData;
                  this._driver.IncommingData += DriverIncommingData;
                  this.connectionStatusLabel.Text = "Connection Status: Connected";
                  this.buttonConnect.Text = "Disconnect";
                  this.buttonConnect.Enabled = true;

                  /////////////////////////////////////////////////////////////////////////////////////////
                  // start the polling loop, an optional user function, NOT IN A THREAD
                  /////////////////////////////////////////////////////////////////////////////////////////
                  if (int.TryParse(this.numericUpDownPollDelay.Value.ToString(), out int delay3))
                  {
                    // Same Interval rule as the other cases; a delay below 1 throws into the catch
                    // with the socket already open.
                    this.pollTimer.Interval = delay3;
                    this.pollTimer.Enabled = true;
                  }

                  // Same function-to-read mapping as the other transports.
                  switch (this.comboBoxTCPFunctions.SelectedValue as string)
                  {
                    case "1":
                      this._lastReadCommand = 1;
                      this.ExecuteReadCommand(1);
                      break;

                    case "2":
                      this._lastReadCommand = 2;
                      this.ExecuteReadCommand(2);
                      break;

                    case "3":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;

                    case "4":
                      this._lastReadCommand = 4;
                      this.ExecuteReadCommand(4);
                      break;

                    case "5":
                    case "15":
                      this._lastReadCommand = 5;
                      this.ExecuteReadCommand(1);
                      break;

                    case "6":
                    case "16":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;
                  }
                  break;

                case "ASCII OVER TCP":
                  // Same stream socket setup as the TCP and RTU-over-TCP cases.
                  this._socket = new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, ProtocolType.Tcp);
                  this._socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, true);
                  this._socket.SendTimeout = Convert.ToInt32(this.numericUpDownConnectTimeout.Value);
                  this._socket.ReceiveTimeout = Convert.ToInt32(this.numericUpDownConnectTimeout.Value);
                  CancellationTokenSource cts7 = new CancellationTokenSource(Convert.ToInt32(this.numericUpDownConnectTimeout.Value));
                  await this._socket.ConnectAsync(new IPEndPoint(this.IPAddress, (int)this.numericUpDownTCPPort.Value), cts7.Token);

                  this._portClient = this._socket.GetClient();
                  // The ASCII codec frames requests as in the serial ASCII mode, sent over the TCP
                  // stream.
                  this._driver = new ModbusClient(new ModbusAsciiCodec()) { Address = SlaveId };
                  /////////////////////////////////////////////////////////////////////////////////////////
                  // add input and output buffer handlers
                  /////////////////////////////////////////////////////////////////////////////////////////
                  this._driver.OutgoingData += DriverOutgoingData;
                  this._driver.IncommingData += DriverIncommingData;
                  this.connectionStatusLabel.Text = "Connection Status: Connected";
                  this.buttonConnect.Text = "Disconnect";
                  this.buttonConnect.Enabled = true;

                  /////////////////////////////////////////////////////////////////////////////////////////
                  // start the polling loop, an optional user function, NOT IN A THREAD
                  /////////////////////////////////////////////////////////////////////////////////////////
                  if (int.TryParse(this.numericUpDownPollDelay.Value.ToString(), out int delay4))
                  {
                    // Same Interval rule as the other cases.
                    this.pollTimer.Interval = delay4;
                    this.pollTimer.Enabled = true;
                  }

                  // Same function-to-read mapping as the other transports.
                  switch (this.comboBoxTCPFunctions.SelectedValue as string)
                  {
                    case "1":
                      this._lastReadCommand = 1;
                      this.ExecuteReadCommand(1);
                      break;

                    case "2":
                      this._lastReadCommand = 2;
                      this.ExecuteReadCommand(2);
                      break;

                    case "3":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;

                    case "4":
                      this._lastReadCommand = 4;
                      this.ExecuteReadCommand(4);
                      break;

                    case "5":
                    case "15":
                      this._lastReadCommand = 5;
                      this.ExecuteReadCommand(1);
                      break;

                    case "6":
                    case "16":
                      this._lastReadCommand = 3;
                      this.ExecuteReadCommand(3);
                      break;
                  }
                  break;
              }
              // Leaves the outer tab switch; the IP protocol switch above has already broken out
              // of its own case.
              break;
          }
        }
      }
      catch (Exception)
      {
        // Any exception from either path ends here with the same message, after whatever it had
        // opened is closed. The exception detail is not shown to the user.
        this.DoDisconnect();
        // These four settings restore the idle look, so the next click takes the connect path
        // again.
        this.connectionStatusLabel.Text = "Connection Status: Could not connect";
        this.connectionStatusLabel.ForeColor = Color.Red;
        this.buttonConnect.Text = "Connect";
        this.pictureBoxStatus.Image = Properties.Resources.notok;
        // Undoes DisableControls from the start of the connect attempt, so the user can change
        // settings and retry.
        this.EnableControls();
      }
    }
  }
}

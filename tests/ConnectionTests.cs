/*
 * Each test drives the real main form through the Ui helpers against the Python device process,
 * started on a port of its own, and checks grid cells, status labels and the Connect button. The
 * serial cases use socat to join two pseudo-terminals, with the device on one end and the form on
 * the other. The failure cases cover a missing COM port, a port where nothing listens and reads
 * past the device's last address. Devices and forms live only inside their With… scopes, so each
 * test starts from a fresh process and a fresh window.
 */
namespace Modbus_Tool.Tests
{
    /// <summary>Connect and poll over each transport against stubs/modbus-device.</summary>
    public class ConnectionTests
    {
        [Fact]
        public void Tcp_reads_functions_1_to_4_polls_and_disconnects() => Ui.Run(() => Ui.WithDevice("tcp", "15021", () => Ui.WithMainForm(form =>
        {
            // Count 20 fills rows 0 to 19, so the coil bits spread over more than one byte of the
            // reply.
            Ui.Connect(form, "TCP", 15021, "1", count: 20);
            // Coil n is on when n % 3 == 0: rows 9 and 18 sit in the low byte and the second word.
            Assert.Equal(new object[] { "On", "Off", "On", "On", "Off" }, new[] { 0, 1, 9, 18, 19 }.Select(r => Ui.Cell(form, r, 1)));
            var functions = Ui.Get<ComboBox>(form, "comboBoxTCPFunctions");
            // No WaitFor follows a change of function, so these checks rely on the grid being
            // filled again by the time the setter returns. The values show the device's pattern: a
            // holding register n reads 100 + n (row 19 gives 119) and an input register reads 1000
            // + n (row 19 gives 1019).
            functions.SelectedValue = "2";
            Assert.Equal(new object[] { "Off", "On" }, new[] { 0, 1 }.Select(r => Ui.Cell(form, r, 1)));
            functions.SelectedValue = "3";
            Assert.Equal((short)119, Ui.Cell(form, 19, 1));
            functions.SelectedValue = "4";
            Assert.Equal((short)1019, Ui.Cell(form, 19, 1));

            var txCount = Ui.Get<ToolStripStatusLabel>(form, "txCountStatusLabel");
            // The count is taken after the first read, so a change in its text proves that the
            // poll timer keeps sending on its own.
            string before = txCount.Text;
            Assert.True(Ui.WaitFor(() => txCount.Text != before), "no poll");
            Assert.Equal("Error Count: 0", Ui.Get<ToolStripStatusLabel>(form, "errorCountStatusLabel").Text);

            // A second click on the same button disconnects, which puts back the Connect text and
            // re-enables the tabs.
            Ui.Get<Button>(form, "buttonConnect").PerformClick();
            Assert.Equal("Connect", Ui.Get<Button>(form, "buttonConnect").Text);
            Assert.True(Ui.Get<TabControl>(form, "tabControl1").Enabled);
            Assert.Equal("Connection Status: Disconnected", Ui.Get<ToolStripStatusLabel>(form, "connectionStatusLabel").Text);
        })));

        /// <summary>
        /// Each framing gets its own port, so a device process that is still closing cannot answer
        /// the next case.
        /// </summary>
        [Theory]
        [InlineData("udp", "UDP", 15022)]
        [InlineData("rtu-tcp", "RTU OVER TCP", 15023)]
        [InlineData("ascii-tcp", "ASCII OVER TCP", 15024)]
        public void Other_network_framings_read_registers(string mode, string protocol, int port) => Ui.Run(() => Ui.WithDevice(mode, port.ToString(), () => Ui.WithMainForm(form =>
        {
            Ui.Connect(form, protocol, port, "3");
            Assert.Equal(new object[] { (short)100, (short)109 }, new[] { 0, 9 }.Select(r => Ui.Cell(form, r, 1)));
        })));

        [Theory]
        [InlineData("rtu", "RTU")]
        [InlineData("ascii", "ASCII")]
        public void Serial_port_reads_registers(string mode, string protocol) => Ui.Run(() =>
        {
            // socat links two raw pseudo-terminals: the form opens master and the device opens
            // device, and the temporary folder is named by mode so the two cases keep apart.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "modbus-pty-" + mode)).FullName;
            using (var socat = System.Diagnostics.Process.Start("socat", $"pty,raw,echo=0,link={dir}/master pty,raw,echo=0,link={dir}/device"))
            {
                // The device is started only once the link exists; the result is not checked, so a
                // slow socat shows up later as a failed read.
                Ui.WaitFor(() => File.Exists($"{dir}/device"));
                try
                {
                    Ui.WithDevice(mode, $"{dir}/device", () => Ui.WithMainForm(form =>
                    {
                        var tabs = Ui.Get<TabControl>(form, "tabControl1");
                        tabs.SelectedTab = tabs.TabPages["rtutab"];
                        Ui.Get<ComboBox>(form, "comboBoxSerialPort").Text = $"{dir}/master";
                        Ui.Get<ComboBox>(form, "comboBoxSerialProtocol").SelectedItem = protocol;
                        Ui.Get<ComboBox>(form, "comboBoxBaudrate").SelectedItem = "9600";
                        Ui.Get<ComboBox>(form, "comboBoxParity").SelectedItem = "None";
                        Ui.Get<ComboBox>(form, "comboBoxDataBits").SelectedItem = "8";
                        Ui.Get<ComboBox>(form, "comboBoxStopBits").SelectedItem = "One";
                        // Function 4 from address 5 with count 3 reads registers 5 to 7, so rows 0
                        // and 2 hold 1000 + 5 and 1000 + 7.
                        Ui.ConnectWith(form, "4", 5, 3);
                        Assert.Equal(new object[] { (short)1005, (short)1007 }, new[] { 0, 2 }.Select(r => Ui.Cell(form, r, 1)));
                    }));
                }
                finally
                {
                    // socat is killed in finally so the pseudo-terminals go away even when an
                    // assertion fails; the using block only disposes the Process object.
                    socat.Kill();
                }
            }
        });

        [Fact]
        public void Serial_tab_without_a_port_warns() => Ui.Run(() => Ui.WithMainForm(form =>
        {
            var tabs = Ui.Get<TabControl>(form, "tabControl1");
            tabs.SelectedTab = tabs.TabPages["rtutab"];
            // AnswerDialogs acknowledges the warning box and records its caption, so the click
            // returns instead of waiting on a modal window.
            Ui.Get<ComboBox>(form, "comboBoxSerialPort").Text = "";
            var captions = new List<string>();
            using (Ui.AnswerDialogs(captions))
                Ui.Get<Button>(form, "buttonConnect").PerformClick();
            Assert.Equal(new[] { "COM Port Error" }, captions);
            Assert.Equal("Connection Status: No COM port", Ui.Get<ToolStripStatusLabel>(form, "connectionStatusLabel").Text);
        }));

        [Fact]
        public void Nothing_listening_gives_could_not_connect() => Ui.Run(() => Ui.WithMainForm(form =>
        {
            // Nothing is started on port 15029, so the connect attempt is refused.
            Ui.Connect(form, "TCP", 15029, "3");
            Assert.Equal("Connection Status: Could not connect", Ui.Get<ToolStripStatusLabel>(form, "connectionStatusLabel").Text);
            Assert.True(Ui.Get<Button>(form, "buttonConnect").Enabled);
            // The socket that failed to connect is closed, not left open.
            Assert.Null(Ui.Get<System.Net.Sockets.Socket>(form, "_socket"));
        }));

        [Fact]
        public void Read_past_the_device_counts_errors_and_clear_counts_resets() => Ui.Run(() => Ui.WithDevice("tcp", "15025", () => Ui.WithMainForm(form =>
        {
            // Start 195 with count 10 asks for addresses 195 to 204, which the device answers with
            // exception 2, so every poll counts as an error.
            Ui.Connect(form, "TCP", 15025, "3", start: 195, count: 10);
            var errors = Ui.Get<ToolStripStatusLabel>(form, "errorCountStatusLabel");
            Assert.True(Ui.WaitFor(() => errors.Text == "Error Count: 2"), errors.Text);
            Assert.Equal("Connection Status: Exception 2", Ui.Get<ToolStripStatusLabel>(form, "connectionStatusLabel").Text);
            // The handler is called directly with a null sender, as the menu would call it.
            Ui.Call(form, "clearCountsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("Tx Count: 0", Ui.Get<ToolStripStatusLabel>(form, "txCountStatusLabel").Text);
            // After clearing, the error count climbs again from 0 to 1, which shows that the
            // counter itself was reset and not only its label.
            Assert.True(Ui.WaitFor(() => errors.Text == "Error Count: 1"), errors.Text);
        })));
    }
}

/*
 * Every test body runs on one shared STA thread that sets up the Windows Forms synchronization
 * context, takes queued actions one by one and blocks the test runner until each finishes, passing
 * on any exception. On that thread, WaitFor and Pump keep the message loop turning while a
 * condition is polled, so timers, socket callbacks and the AnswerDialogs timer all run between
 * checks. Get and Call reach private fields and handlers by name through reflection. WithDevice
 * and WithMainForm tie the device process and the form to a scope that always ends with them
 * stopped or closed, and Connect fills in the network fields before clicking Connect.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Modbus_Tool.Tests
{
    /// <summary>
    /// Runs a test the way the program runs: on one thread with the Windows Forms
    /// synchronization context and its message loop pumped, and reaches the form's private parts.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// FindRoot climbs from the test binary's folder to the first folder that holds stubs, so
        /// device.py is found wherever the build output sits.
        /// </summary>
        public static readonly string Root = FindRoot();

        /// <summary>
        /// Work is declared before UiThread because static fields are set in the order they are
        /// written, and the thread reads Work from the moment it starts.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly Thread UiThread = StartUiThread();

        /// <summary>
        /// Runs body on the one UI thread that every test shares, as the program has one: the
        /// forms' synchronization context stays bound to the thread that made it.
        /// </summary>
        public static void Run(Action body)
        {
            // failure is written on the UI thread and read here only after done.Wait returns, so
            // the exception is seen once the body has finished.
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { failure = ex; }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        private static Thread StartUiThread()
        {
            var thread = new Thread(() =>
            {
                // The context is set before any form is made, so continuations posted by the forms
                // come back to this thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // The loop blocks until work arrives and never ends. The thread is a background
                // thread, so it does not keep the test process alive.
                foreach (Action action in Work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment for dialogs and the clipboard.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// WaitFor gives false on timeout instead of throwing, so each caller decides whether a
        /// timeout fails the test; the default wait is 8000 ms.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int milliseconds = 8000)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Only fields are found, by the runtime type's own members; if the name is missing,
        /// GetField returns null and the call throws.
        /// </summary>
        public static T Get<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        /// <summary>
        /// Answers each modal window that opens (a dialog or a message box) with answer, and
        /// records its caption; dispose the result to stop.
        /// </summary>
        public static IDisposable AnswerDialogs(List<string> captions, Action<Form> answer = null)
        {
            // A Windows Forms timer ticks through the message loop of this thread, so it still
            // fires while a test is blocked inside ShowDialog or MessageBox.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The answered Tag keeps a dialog that has not yet closed from being recorded
                    // and answered twice on the next tick; it replaces any Tag the dialog had.
                    if (!form.Modal || form.Tag as string == "answered")
                        continue;
                    form.Tag = "answered";
                    captions.Add(form.Text);
                    if (answer != null)
                        answer(form);
                    else
                        form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            // The timer is returned as the IDisposable, so disposing it stops the answering.
            return timer;
        }

        /// <summary>Starts stubs/modbus-device and waits until its TCP or UDP port is served.</summary>
        public static void WithDevice(string mode, string target, Action body)
        {
            var device = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"{Root}/stubs/modbus-device/device.py {mode} {target}")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // A TCP device is ready once a connection succeeds. A UDP port or a serial path cannot
            // be probed that way, so those get a fixed 1.5 s, and a TCP timeout is not checked
            // here either.
            if (int.TryParse(target, out int port) && mode != "udp")
                WaitFor(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } });
            else
                Thread.Sleep(1500);
            try
            {
                body();
            }
            finally
            {
                // The process is killed and awaited, so its port or terminal is released before
                // the next test starts.
                device.Kill();
                device.WaitForExit();
            }
        }

        public static void WithMainForm(Action<mainForm> body)
        {
            var form = new mainForm();
            // Show followed by DoEvents lets the form's load handlers run before the body touches
            // its controls.
            form.Show();
            Application.DoEvents();
            try
            {
                body(form);
            }
            finally
            {
                // Close runs even when the body throws, and closing is when the form saves its
                // settings.
                form.Close();
            }
        }

        /// <summary>Sets the network tab, clicks Connect and waits until the first read has filled the grid or failed.</summary>
        public static void Connect(mainForm form, string protocol, int port, string function, int start = 0, int count = 10)
        {
            Get<TextBox>(form, "textBoxTCPIP").Text = "127.0.0.1";
            Get<NumericUpDown>(form, "numericUpDownTCPPort").Value = port;
            Get<ComboBox>(form, "comboBoxIPProtocol").SelectedItem = protocol;
            ConnectWith(form, function, start, count);
        }

        public static void ConnectWith(mainForm form, string function, int start, int count)
        {
            Get<ComboBox>(form, "comboBoxTCPFunctions").SelectedValue = function;
            Get<NumericUpDown>(form, "numericUpDownTCPRegisterStart").Value = start;
            Get<NumericUpDown>(form, "numericUpDownTCPRegisterCount").Value = count;
            // A 200 ms poll delay leaves time between polls for the checks that follow.
            Get<NumericUpDown>(form, "numericUpDownPollDelay").Value = 200;
            var button = Get<Button>(form, "buttonConnect");
            button.PerformClick();
            // The wait ends when the button leaves its Connecting text, whether the connection
            // succeeded or failed; a timeout returns silently.
            WaitFor(() => button.Text != "Connecting");
        }

        public static DataGridView Grid(mainForm form) => Get<DataGridView>(form, "dataGridViewRegisters");

        /// <summary>
        /// Column 1 holds the value read, so tests compare it with the boxed short or the On/Off
        /// text the form puts there.
        /// </summary>
        public static object Cell(mainForm form, int row, int column) => Grid(form).Rows[row].Cells[column].Value;

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using JalvaVan.Class.Commands;
using JalvaVan.Class.SerialPortServer;
using Xunit;

namespace JalvaVan.Tests
{
    /// <summary>
    /// A new temporary working folder, where DBServer keeps its database.
    /// </summary>
    sealed class WorkingFolder : IDisposable
    {
        private readonly string before = Environment.CurrentDirectory;

        public WorkingFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jalvavan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
        }

        public string Path { get; }

        public void Dispose()
        {
            Environment.CurrentDirectory = before;
            Directory.Delete(Path, true);
        }
    }

    /// <summary>
    /// The device stand-in (stubs/vellara_device.py) on its own pseudo-terminal link.
    /// </summary>
    sealed class VellaraDevice : IDisposable
    {
        private readonly Process process;

        public VellaraDevice(string link)
        {
            Link = link;
            var stubs = Path.Combine(FindRoot(), "stubs", "vellara_device.py");
            process = Process.Start(new ProcessStartInfo("python3", stubs + " --link " + link)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            process.StandardOutput.ReadLine();
        }

        public string Link { get; }

        /// <summary>
        /// Records one use on the device, at the given "yyyy-MM-dd HH:mm:ss" or at its clock's time.
        /// </summary>
        public void RecordUse(string time = "")
        {
            process.StandardInput.WriteLine(time);
            process.StandardInput.Flush();
            // The device reads its standard input and the port in turn; give it a moment for the line.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Sends one command to the device through the program's own server and gives its answer.
        /// </summary>
        public Command Send(Command command)
        {
            var server = new SerialCommandServer();
            Command answer = null;
            server.OnReceiveMessgaeEvent += e => answer = e.Command;
            Assert.True(server.Connect(Link));
            server.SendCommand(Link, command);
            server.Disconnect(Link);
            return answer;
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
        }

        public static string FindRoot()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "vellara_device.py")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            return folder;
        }
    }

    /// <summary>
    /// Runs the DataPick form as the program does, on its own thread, with the device stand-in
    /// linked where the form finds it first, and closes each message box it shows.
    /// </summary>
    sealed class FormDriver
    {
        public const string Port = "/dev/ttyUSB7";

        public DataPick Form { get; private set; }
        public VellaraDevice Device { get; private set; }

        /// <summary>
        /// Texts of the message boxes shown and closed so far.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        public static void Run(Action<FormDriver> test, Action<VellaraDevice> prepare = null)
        {
            ExceptionDispatchInfo error = null;
            using (new WorkingFolder())
            using (var device = new VellaraDevice(Port))
            {
                prepare?.Invoke(device);
                Assert.Equal(Port, new SerialCommandServer().GetEnableSerialPort().First());
                var thread = new Thread(() =>
                {
                    try
                    {
                        var driver = new FormDriver { Device = device };
                        using (var closer = new System.Windows.Forms.Timer { Interval = 50 })
                        using (driver.Form = new DataPick())
                        {
                            closer.Tick += (s, e) => driver.CloseMessageBoxes();
                            closer.Start();
                            driver.Form.Show();
                            driver.WaitFor(() => driver.Get<TextBox>("timerText").Text != "");
                            test(driver);
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            error?.Throw();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(DataPick).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Pump();
        }

        /// <summary>
        /// Handles the form's pending messages, the device's answers among them.
        /// </summary>
        public void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Pump();
            }
            Assert.True(condition());
        }

        private void CloseMessageBoxes()
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                box.Close();
            }
        }

        /// <summary>
        /// Raises Ctrl+Shift in the clock box, the gesture that shows the authority controls.
        /// </summary>
        public void PressControlShift()
        {
            var keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            keyDown.Invoke(Get<TextBox>("timerText"), new object[] { new KeyEventArgs(Keys.ShiftKey | Keys.Control | Keys.Shift) });
        }
    }
}

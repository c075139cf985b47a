/*
 * Test helpers. Gateway starts pelneFenGateway.exe under mono as a child process on two loopback
 * ports and kills it on Dispose. Ui drives WinForms forms from the test thread: it finds controls
 * by name, types, clicks, calls members by reflection and pumps the message loop until a condition
 * holds. Test parallelization is off for the whole assembly, so tests do not run together while
 * they share Application.OpenForms and the message loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// The stand-in gateway in its own process, on loopback ports picked here.
    /// </summary>
    sealed class Gateway : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// Both ports are picked before the constructor body runs and are passed on the gateway's
        /// command line.
        /// </summary>
        public readonly int HttpPort = Ui.FreePort(), TcpPort = Ui.FreePort();

        public Gateway(string push, string passwd = "secret")
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pelneFenGateway.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --user admin --passwd " + passwd +
                " --http-port " + HttpPort + " --tcp-port " + TcpPort + " --push " + push)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the first line blocks until the gateway prints its ready line. It prints
            // that only after both its listeners have started, so requests sent after the
            // constructor find them listening.
            Assert.StartsWith("pelneFen stand-in ready", process.StandardOutput.ReadLine());
            // The rest of the output is drained on a background thread, so the gateway does not
            // block on a full pipe while it logs requests and answers.
            new Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        /// <summary>Sends as a third party would, straight to the gateway.</summary>
        public string Send(string to, string text)
        {
            // The credentials are fixed, so this gets an ID only from a gateway started with the
            // default passwd "secret". The number goes into to between encoded quotes, which the
            // gateway trims after decoding.
            return new WebClient().DownloadString("http://127.0.0.1:" + HttpPort + "/sendmsg?user=admin&passwd=secret&enc=0&to=%22" + to + "%22&text=" + Uri.EscapeDataString(text));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    static class Ui
    {
        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port, which is read back from the bound
            // endpoint before the listener stops.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Gives true when a loopback listener can bind the port at that moment, that is, when
        /// nothing else holds it.
        /// </summary>
        public static bool PortFree(int port)
        {
            try
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, port);
                l.Start();
                l.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>Runs the message loop, timers included, until the condition holds.</summary>
        public static bool Until(Func<bool> condition, int ms = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            // One last check after the time runs out, so a condition that became true during the
            // final sleep still counts.
            return condition();
        }

        public static void Wait(int ms)
        {
            // A condition that never holds makes Until pump messages for the whole ms.
            Until(() => false, ms);
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control with this name exists anywhere under the
            // form, nested containers included, so a mistyped or duplicated name fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Type(Form form, string name, string text)
        {
            Get<Control>(form, name).Text = text;
        }

        public static void Click(Form form, string name)
        {
            Get<Button>(form, name).PerformClick();
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Public and non-public instance methods are both found, so tests can call private
            // event handlers such as timer ticks directly.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Clicks a grid row as a user would, through the form's CellMouseUp handler.</summary>
        public static void ClickRow(Form form, int row)
        {
            // The event args name column 0 and the given row, with a single left click at 5,5.
            Call(form, "Messages_dataGridView_CellMouseUp", Get<DataGridView>(form, "Messages_dataGridView"),
                new DataGridViewCellMouseEventArgs(0, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        }

        /// <summary>Clicks the button and returns the text of the message box it shows, closing it.</summary>
        public static string ClickForMessageBox(Form form, string name)
        {
            string shown = null;
            // A WinForms timer ticks on the UI thread, and it keeps ticking while the box's modal
            // loop blocks Click, so the box can be read and closed from inside the tick.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only forms that declare a private msgbox_text field are treated as message
                    // boxes; other open forms are passed over.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text == null) continue;
                    shown = (string)text.GetValue(open);
                    open.Close();
                }
            };
            closer.Start();
            Click(form, name);
            closer.Stop();
            return shown;
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            // Pumps messages for up to two seconds until the form reports Visible; the result is
            // not checked.
            Until(() => form.Visible, 2000);
            return form;
        }
    }
}

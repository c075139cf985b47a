/*
 * xUnit tests of the Tester's logging. Each test starts the gateway and fills a MainForm through
 * TesterTests.Fill. It then runs a test and checks the log files written under a fresh temp
 * folder, the View Log windows or the send status box. The gateway pushes deliveries to the
 * loopback port the form receives on, or to a port nothing listens on when messages must stay
 * unmatched. The forms are driven from the test thread, and Ui.Until pumps messages while
 * deliveries and timers are awaited.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Tester = CS_pelneFen_Tester.MainForm;
using ViewLog = CS_pelneFen_Tester.ViewLog_Form;

namespace Backend.Tests
{
    /// <summary>
    /// The Tester's logs and its View Log window.
    /// </summary>
    public class LogTests
    {
        static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The trailing slash is needed because the tests join file names by plain
            // concatenation, as in folder + "t-sendlive.log".
            return folder + "/";
        }

        static Tester FillWithLogs(Gateway gateway, int recvPort, string folder, string text)
        {
            // Logging is switched on only after Fill. With the prefix t- each log is named
            // t-<kind>.log in folder.
            Tester form = TesterTests.Fill(gateway, false, false, recvPort, text);
            Ui.Get<CheckBox>(form, "Logs_Enable_checkBox").Checked = true;
            Ui.Type(form, "Logs_Folder_textBox", folder);
            Ui.Type(form, "Logs_Prefix_textBox", "t-");
            return form;
        }

        /// <summary>Clicks a View Logs button and returns the window it opens, once it is the active one.</summary>
        static ViewLog View(Form form, string button)
        {
            Ui.Click(form, button);
            // The newest ViewLog among the open forms is taken as the one this click opened.
            // Waiting until it is the active form pumps messages so it is shown before its text is
            // read.
            ViewLog view = Application.OpenForms.OfType<ViewLog>().Last();
            Assert.True(Ui.Until(() => Form.ActiveForm == view, 5000));
            return view;
        }

        static string Shown(ViewLog view)
        {
            return Ui.Get<RichTextBox>(view, "Log_richTextBox").Text;
        }

        [Fact]
        public void SendsAndDeliveriesAreLoggedWhileSettingsAreLocked()
        {
            string folder = TempFolder();
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + recvPort + "/"))
            {
                Tester form = TesterTests.Fill(gateway, false, false, recvPort, "log me ");
                // The Send Live view button is expected to be disabled before logging is on, and
                // enabled once the checkbox, folder and prefix are set.
                Assert.False(Ui.Get<Button>(form, "Logs_SendLive_button").Enabled);
                Ui.Get<CheckBox>(form, "Logs_Enable_checkBox").Checked = true;
                Ui.Type(form, "Logs_Folder_textBox", folder);
                Ui.Type(form, "Logs_Prefix_textBox", "t-");
                Assert.True(Ui.Get<Button>(form, "Logs_SendLive_button").Enabled);
                Ui.Click(form, "Test_Start_button");
                // While a test runs, the log settings are expected to be locked, yet the log views
                // stay usable.
                Assert.False(Ui.Get<CheckBox>(form, "Logs_Enable_checkBox").Enabled);
                Assert.False(Ui.Get<TextBox>(form, "Logs_Folder_textBox").Enabled);
                Assert.False(Ui.Get<TextBox>(form, "Logs_Prefix_textBox").Enabled);
                Assert.True(Ui.Get<Button>(form, "Logs_RecvFail_button").Enabled);
                Assert.True(Ui.Until(() => TesterTests.Count(form, "Test_Matched_textBox") == 1));
                // A message from a number the form did not send to finds no match, so it counts as
                // a receive failure.
                gateway.Send("15555550999", "stranger");
                Assert.True(Ui.Until(() => TesterTests.Count(form, "Test_RecvFail_textBox") == 1));
                // With a wrong password the gateway answers "ERR: 1, Wrong user or password",
                // which the send failure log is expected to hold for the second text, "log me 2".
                Ui.Type(form, "Send_Password_textBox", "wrong");
                Ui.Click(form, "Test_SendPause_button");
                // A second Start click is expected to unlock the settings again.
                Ui.Click(form, "Test_Start_button");
                Assert.True(Ui.Get<TextBox>(form, "Logs_Folder_textBox").Enabled);
                form.Close();
            }
            string sendLive = File.ReadAllText(folder + "t-sendlive.log");
            // The password is masked in the live send log; only the start of the URL, through
            // cat=1, is checked.
            Assert.Contains("sendmsg?user=admin&passwd=****&cat=1", sendLive);
            Assert.DoesNotContain("secret", sendLive);
            Assert.Contains("pelneFen Send Response: ID: 1", sendLive);
            Assert.Matches(@"^\[.+\], 15555550123, , \[msgtxt\]log me 1\[/msgtxt\], ID: 1\r?\n$", File.ReadAllText(folder + "t-sendmsg.log"));
            Assert.Matches(@"^\[.+\], 15555550123, , \[msgtxt\]log me 2\[/msgtxt\], ERR: 1, Wrong user or password\r?\n$", File.ReadAllText(folder + "t-sendfail.log"));
            Assert.Contains("<Message>log me 1</Message>", File.ReadAllText(folder + "t-recvlive.log"));
            string[] recvMsgs = File.ReadAllLines(folder + "t-recvmsg.log");
            Assert.Equal(2, recvMsgs.Length);
            // The receive lines carry the source, then the gateway's MessageIndex (its job ID),
            // the default modem 1 and the number with the + the gateway puts before it. Then come
            // date, time and encoding flag. The refused second send got no ID, so the stranger's
            // message is index 2.
            Assert.Matches(@"^\[.+\], HTTP, 1, 1, \+15555550123, .+, .+, 0, \[msgtxt\]log me 1\[/msgtxt\]$", recvMsgs[0]);
            Assert.Matches(@"^\[.+\], HTTP, 2, 1, \+15555550999, .+, .+, 0, \[msgtxt\]stranger\[/msgtxt\], no match found\r?\n$", File.ReadAllText(folder + "t-recvfail.log"));
        }

        [Fact]
        public void ViewLogsShowEachLogAndTheUnmatchedBuffer()
        {
            string folder = TempFolder();
            // Nothing listens where the gateway pushes, so the text sent stays unmatched.
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + Ui.FreePort() + "/"))
            {
                Tester form = FillWithLogs(gateway, Ui.FreePort(), folder, "lost ");
                Ui.Click(form, "Test_Start_button");
                foreach (string name in new[] { "SendLive", "SendMsgs", "RecvLive", "SendFail" })
                {
                    // SendMsgs maps to t-sendmsg.log; the other names are only lowercased, so
                    // SendLive gives t-sendlive.log.
                    string file = folder + "t-" + name.ToLower().Replace("msgs", "msg") + ".log";
                    ViewLog view = View(form, "Logs_" + name + "_button");
                    Button update = Ui.Get<Button>(view, "Log_Update_button");
                    // Whether a log exists depends on what has happened so far, so both cases are
                    // checked. By the end the send live log exists and the send failure log does
                    // not, since the one send succeeded.
                    if (File.Exists(file))
                    {
                        Assert.Equal(File.ReadAllText(file), Shown(view));
                        Assert.True(update.Visible);
                        File.AppendAllText(file, "more\n");
                        update.PerformClick();
                        Assert.EndsWith("more\n", Shown(view));
                    }
                    else
                    {
                        // No log yet: an empty window without Update.
                        Assert.Equal("", Shown(view));
                        Assert.False(update.Visible);
                    }
                    Ui.Get<Button>(view, "Log_Close_button").PerformClick();
                    // Closing the viewer is expected to dispose the window, not just hide it.
                    Assert.True(view.IsDisposed);
                }
                Assert.True(File.Exists(folder + "t-sendlive.log") && !File.Exists(folder + "t-sendfail.log"));

                ViewLog unmatched = View(form, "Logs_Unmatched_button");
                // The buffer holds the one sent text the gateway never pushed back, wrapped in
                // msgtxt markers, and its view has no Update button.
                Assert.Equal("[msgtxt]lost 1[/msgtxt]", Shown(unmatched));
                Assert.False(Ui.Get<Button>(unmatched, "Log_Update_button").Visible);
                unmatched.Close();
                // The unmatched log is rewritten from the buffer by its timer.
                Ui.Call(form, "unmatched_log_timer_Tick", null, EventArgs.Empty);
                Assert.Equal("[msgtxt]lost 1[/msgtxt]", File.ReadAllText(folder + "t-unmatched.log").Trim());
                Ui.Click(form, "Logs_ClearUnmatched_button");
                // After clearing, a fresh view of the buffer is expected to be empty.
                Assert.Equal("", Shown(View(form, "Logs_Unmatched_button")));
                form.Close();
            }
        }

        [Fact]
        public void SendStatusKeepsItsTailAndFollowsTheNewestText()
        {
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + recvPort + "/"))
            {
                // The texts are 1500 characters each. The longest status, seen after sends 2 to
                // 10, is expected between 14000 and 16000 characters. After the tenth send only
                // 400 characters are expected before the final ID line.
                Tester form = TesterTests.Fill(gateway, false, false, recvPort, new string('x', 1500));
                RichTextBox status = Ui.Get<RichTextBox>(form, "Send_Status_richTextBox");
                Ui.Click(form, "Test_Start_button");
                int longest = 0;
                for (int i = 2; i <= 10; i++)
                {
                    Ui.Click(form, "Test_SendPause_button");
                    longest = Math.Max(longest, status.Text.Length);
                    // After each send the caret is expected at the very end, so the newest text is
                    // the part in view.
                    Assert.Equal(status.Text.Length, status.SelectionStart);
                }
                Assert.InRange(longest, 14000, 16000);
                Assert.Equal(400 + "\nSMS ID=10".Length, status.Text.Length);
                Assert.EndsWith("SMS ID=10", status.Text);
                form.Close();
            }
        }
    }
}

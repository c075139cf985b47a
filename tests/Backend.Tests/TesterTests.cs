using System.Linq;
using System.Windows.Forms;
using Xunit;
using Tester = CS_pelneFen_Tester.MainForm;

namespace Backend.Tests
{
    /// <summary>
    /// The Tester's jobs, through its own form, with the stand-in gateway as pelneFen.
    /// </summary>
    public class TesterTests
    {
        /// <summary>
        /// Fills the form as a user would: the gateway's HTTP (or TCP) port as the send connection,
        /// and the receive server on 127.0.0.1.
        /// </summary>
        internal static Tester Fill(Gateway gateway, bool sendTcp, bool recvTcp, int recvPort, string text, string interval = "0")
        {
            // Nothing is started here; callers click Test_Start_button after setting any extra
            // fields. With index insertion left as the form has it, a running index is appended to
            // the text, so "check" goes out as "check1" and "over tcp " as "over tcp 1".
            Tester form = Ui.Show(new Tester());
            Ui.Type(form, "Send_IPAddress_textBox", "127.0.0.1");
            // The send port follows the protocol: the Gateway's TcpPort for TCP, its HttpPort for
            // HTTP.
            Ui.Get<ComboBox>(form, "Send_Protocol_comboBox").SelectedItem = sendTcp ? "TCP" : "HTTP";
            Ui.Type(form, "Send_Port_textBox", (sendTcp ? gateway.TcpPort : gateway.HttpPort).ToString());
            Ui.Type(form, "Send_Username_textBox", "admin");
            Ui.Type(form, "Send_Password_textBox", "secret");
            Ui.Type(form, "Send_To_textBox", "15555550123");
            Ui.Type(form, "Send_Message_richTextBox", text);
            Ui.Type(form, "Send_Interval_textBox", interval);
            Ui.Get<ComboBox>(form, "Recv_Protocol_comboBox").SelectedItem = recvTcp ? "TCP" : "HTTP";
            Ui.Type(form, "Recv_Domain_textBox", "127.0.0.1");
            Ui.Type(form, "Recv_Port_textBox", recvPort.ToString());
            return form;
        }

        internal static string Status(Form form)
        {
            return Ui.Get<RichTextBox>(form, "Send_Status_richTextBox").Text;
        }

        internal static int Count(Form form, string name)
        {
            // int.Parse throws on a blank or non-numeric box, so such a counter fails the test
            // instead of reading as zero.
            return int.Parse(Ui.Get<TextBox>(form, name).Text);
        }

        static string[] Received(Form form)
        {
            // Column 7 holds the message text, and "" + turns null cells into empty strings.
            return Ui.Get<DataGridView>(form, "Messages_dataGridView").Rows.Cast<DataGridViewRow>().Select(r => "" + r.Cells[7].Value).ToArray();
        }

        [Fact]
        public void SendsOverHttpEveryIntervalAndMatchesWhatComesBack()
        {
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + recvPort + "/"))
            {
                // Interval "1" resends every second. With index insertion on, "hello [count] "
                // goes out as "hello 1 1" on the first send and "hello 2 2" on the second.
                Tester form = Fill(gateway, false, false, recvPort, "hello [count] ", "1");
                Ui.Type(form, "Send_Modem_textBox", "3");
                Ui.Click(form, "Test_Start_button");
                // The first send goes at once.
                Assert.Contains("Message sent to pelneFen:\nhttp://127.0.0.1:" + gateway.HttpPort + "/sendmsg?user=admin&passwd=secret&cat=1&enc=0&priority=2&modem=3&to=\"15555550123\"&text=hello+1+1", Status(form));
                Assert.Contains("pelneFen Send Response: ID: 1", Status(form));
                Assert.Contains("SMS ID=1", Status(form));
                Assert.Equal(1, Count(form, "Test_SentPass_textBox"));

                // Waiting for two cycles and two matches before the second Start click, which ends
                // the run, makes sure both texts checked below were sent and came back.
                Assert.True(Ui.Until(() => Count(form, "Test_Cycle_textBox") >= 2 && Count(form, "Test_Matched_textBox") >= 2));
                Ui.Click(form, "Test_Start_button");
                Assert.Contains("hello 1 1", Received(form));
                Assert.Contains("hello 2 2", Received(form));
                // The first received row's column 2 shows 3, the Modem value that went with the
                // send.
                Assert.Equal("3", "" + Ui.Get<DataGridView>(form, "Messages_dataGridView").Rows[0].Cells[2].Value);
                // Counters may still settle after the stop, so these are polled. Every received
                // text matched a sent one, so Recv equals Matched and RecvFail stays 0.
                Assert.True(Ui.Until(() => Count(form, "Test_Unmatched_textBox") == 0 && Count(form, "Test_Matched_textBox") == Count(form, "Test_SentPass_textBox")));
                Assert.Equal(Count(form, "Test_Matched_textBox"), Count(form, "Test_Recv_textBox"));
                Assert.Equal(0, Count(form, "Test_RecvFail_textBox"));
                form.Close();
            }
        }

        [Fact]
        public void SendsAndReceivesOverTcpAndCountsStrangers()
        {
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("tcp://127.0.0.1:" + recvPort))
            {
                Tester form = Fill(gateway, true, true, recvPort, "over tcp ");
                // "20x" fails the port check: Start leaves only the prompt in the status box, and
                // the next click clears the failed start before the valid port is typed.
                Ui.Type(form, "Send_Port_textBox", "20x");
                Ui.Click(form, "Test_Start_button");
                Assert.Equal("Please enter a Port number", Status(form));
                Ui.Click(form, "Test_Start_button");
                Ui.Type(form, "Send_Port_textBox", gateway.TcpPort.ToString());
                Ui.Click(form, "Test_Start_button");
                // Over TCP only the path and query are logged, and the text keeps its spaces
                // instead of the + seen over HTTP.
                Assert.Contains("Message sent to pelneFen:\n/sendmsg?user=admin&passwd=secret&cat=1&enc=0&priority=2&to=\"15555550123\"&text=over tcp 1", Status(form));
                Assert.Contains("SMS ID=1", Status(form));
                Assert.True(Ui.Until(() => Count(form, "Test_Matched_textBox") == 1));

                // A text this Tester never sent comes back as a receive failure.
                gateway.Send("15555550999", "stranger");
                // Recv counts both the matched row and the stranger's row.
                Assert.True(Ui.Until(() => Count(form, "Test_RecvFail_textBox") == 1 && Count(form, "Test_Recv_textBox") == 2));
                Assert.Equal(new[] { "over tcp 1", "stranger" }, Received(form));
                // A first displayed row of 1 shows that the grid scrolled to the newest row.
                Assert.Equal(1, Ui.Get<DataGridView>(form, "Messages_dataGridView").FirstDisplayedScrollingRowIndex);

                Ui.ClickRow(form, 1);
                Assert.Contains("<Message>stranger</Message>", Ui.Get<RichTextBox>(form, "Recv_ShowRawMsg_richTextBox").Text);
                Ui.Click(form, "Recv_ClearTable_button");
                Assert.Empty(Received(form));
                form.Close();
            }
        }

        [Fact]
        public void EachEncodingComesBackAsTyped()
        {
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + recvPort + "/"))
            {
                Tester form = Fill(gateway, false, false, recvPort, "plain text 1");
                // With index insertion off, each text goes out exactly as typed, so the received
                // texts can be compared with the typed ones. The first Start sends "plain text 1"
                // at once.
                Ui.Get<CheckBox>(form, "Send_InsertIndex_checkBox").Checked = false;
                Ui.Click(form, "Test_Start_button");
                // "café 2" goes twice, both copies in flight at once: each that comes back matches one.
                var sends = new[] { new { Enc = 1, Tcp = false, Text = "café 2" }, new { Enc = 1, Tcp = false, Text = "café 2" }, new { Enc = 2, Tcp = false, Text = "Unicode über 3" }, new { Enc = 1, Tcp = true, Text = "crème tcp 4" } };
                foreach (var send in sends)
                {
                    // Interval 0 sends once and pauses; Resume Send sends the next.
                    Ui.Get<ComboBox>(form, "Send_Enc_combobox").SelectedIndex = send.Enc;
                    Ui.Get<ComboBox>(form, "Send_Protocol_comboBox").SelectedItem = send.Tcp ? "TCP" : "HTTP";
                    Ui.Type(form, "Send_Port_textBox", (send.Tcp ? gateway.TcpPort : gateway.HttpPort).ToString());
                    Ui.Type(form, "Send_Message_richTextBox", send.Text);
                    Ui.Click(form, "Test_SendPause_button");
                }
                // Only the encoded HTTP request text is checked here; the grid must still show
                // each message as typed.
                Assert.Contains("text=caf%e9+2", Status(form));
                Assert.Contains("text=55;6E;69;63;6F;64;65;20;FC;62;65;72;20;33", Status(form));
                // Five matches: the plain send, the two café copies, the Unicode text and the TCP
                // send.
                Assert.True(Ui.Until(() => Count(form, "Test_Matched_textBox") == 5));
                Assert.Equal(new[] { "plain text 1", "café 2", "café 2", "Unicode über 3", "crème tcp 4" }, Received(form));
                Assert.Equal(0, Count(form, "Test_RecvFail_textBox"));
                Assert.Equal(0, Count(form, "Test_Unmatched_textBox"));
                form.Close();
            }
        }

        [Fact]
        public void PauseResumeStopResetAndLastMsg()
        {
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + recvPort + "/"))
            {
                Tester form = Fill(gateway, false, false, recvPort, "ctl ", "1");
                Ui.Click(form, "Test_Start_button");
                // Start opens the receive server on recvPort, so the port is taken.
                Assert.False(Ui.PortFree(recvPort));
                Ui.Click(form, "Test_SendPause_button");
                Assert.Equal("Resume Send", Ui.Get<Button>(form, "Test_SendPause_button").Text);
                // While sending is paused, the cycle count must not move over 1.5 s, longer than
                // the 1 s interval. Resuming sends at once and raises the count by exactly 1.
                int cycles = Count(form, "Test_Cycle_textBox");
                Ui.Wait(1500);
                Assert.Equal(cycles, Count(form, "Test_Cycle_textBox"));
                Ui.Click(form, "Test_SendPause_button");
                Assert.Equal(cycles + 1, Count(form, "Test_Cycle_textBox"));
                Assert.Equal("Pause Send", Ui.Get<Button>(form, "Test_SendPause_button").Text);

                Ui.Click(form, "Test_RecvPause_button");
                // Pausing receive releases the port.
                Assert.True(Ui.PortFree(recvPort));
                Assert.Equal("Resume Recv", Ui.Get<Button>(form, "Test_RecvPause_button").Text);
                // A bad port leaves the receive paused, so one click on Resume Recv takes the next.
                Ui.Type(form, "Recv_Port_textBox", "90x");
                Assert.Equal("Invalid Port Value", Ui.ClickForMessageBox(form, "Test_RecvPause_button"));
                Ui.Type(form, "Recv_Port_textBox", recvPort.ToString());
                Ui.Click(form, "Test_RecvPause_button");
                Assert.False(Ui.PortFree(recvPort));

                // The second Start click turns the button back to "Start", frees the receive port
                // and halts sending, so SentPass holds still over 1.5 s.
                Ui.Click(form, "Test_Start_button");
                Assert.Equal("Start", Ui.Get<Button>(form, "Test_Start_button").Text);
                Assert.True(Ui.PortFree(recvPort));
                int sent = Count(form, "Test_SentPass_textBox");
                Ui.Wait(1500);
                Assert.Equal(sent, Count(form, "Test_SentPass_textBox"));

                // The test expects the last message ID to equal SentPass, since the gateway's IDs
                // here run from 1 upward, one per passed send.
                Ui.Click(form, "QMsg_Last_button");
                Assert.Equal(sent.ToString(), Ui.Get<TextBox>(form, "Send_MsgID_textBox").Text);
                // Reset zeroes the counters, and ResetIndex makes the next appended index 1 again,
                // so the next text goes out as "ctl 1".
                Ui.Click(form, "Test_Reset_button");
                Assert.True(Ui.Until(() => Count(form, "Test_SentPass_textBox") == 0 && Count(form, "Test_Cycle_textBox") == 0));
                Ui.Click(form, "Test_ResetIndex_button");
                Ui.Type(form, "Send_Interval_textBox", "0");
                Ui.Type(form, "Recv_Port_textBox", "90x");
                // With interval 0 and a bad receive port, Start still sends once (ID sent + 1,
                // text ctl+1) and then reports the bad port, leaving Recv_Port editable.
                Assert.Equal("Invalid Port Value", Ui.ClickForMessageBox(form, "Test_Start_button"));
                Assert.True(Ui.Get<TextBox>(form, "Recv_Port_textBox").Enabled);
                Assert.EndsWith("&text=ctl+1\n\npelneFen Send Response: ID: " + (sent + 1) + "\r\n\nSMS ID=" + (sent + 1), Status(form));
                form.Close();
            }
        }

        [Fact]
        public void QueryJobsOverHttpAndTcp()
        {
            // Nothing listens where the gateway pushes, so what it queues stays queued.
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + Ui.FreePort() + "/"))
            {
                // At the default priority the query sees the one queued job. An empty priority box
                // goes out as priority=0, and priority 2 finds none.
                gateway.Send("15555550123", "queued");
                Tester form = Fill(gateway, false, false, Ui.FreePort(), "unused");
                Ui.Click(form, "Tools_QJobs_Query_button");
                Assert.EndsWith("/queryjobs?user=admin&passwd=secret&priority=0\n\npelneFen Query Jobs Response: Jobs: 1\r\n", Status(form));
                Ui.Type(form, "QJobs_priority_textbox", "2");
                Ui.Click(form, "Tools_QJobs_Query_button");
                Assert.EndsWith("Jobs: 0\r\n", Status(form));
                Ui.Get<ComboBox>(form, "Send_Protocol_comboBox").SelectedItem = "TCP";
                Ui.Type(form, "Send_Port_textBox", gateway.TcpPort.ToString());
                Ui.Type(form, "QJobs_priority_textbox", "");
                Ui.Click(form, "Tools_QJobs_Query_button");
                // Over TCP the query is logged as its path followed by CRLF, and the reply comes
                // after blank lines.
                Assert.EndsWith("Query Jobs:\n/queryjobs?user=admin&passwd=secret&priority=0\r\n\n\npelneFen Query Jobs Response: Jobs: 1\r\n", Status(form));
                Ui.Type(form, "Send_Port_textBox", "20x");
                Ui.Click(form, "Tools_QJobs_Query_button");
                // Queries check Port and Password as sends do, leaving only the prompt at the end
                // of the status.
                Assert.EndsWith("Please enter a Port number", Status(form));
                Ui.Type(form, "Send_Password_textBox", "");
                Ui.Click(form, "Tools_QJobs_Query_button");
                Assert.EndsWith("Please enter a Password", Status(form));
                form.Close();
            }
        }

        [Fact]
        public void BadFieldsSendNothingAndRefusedSendsCountAsFailed()
        {
            int recvPort = Ui.FreePort();
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + recvPort + "/"))
            {
                Tester form = Fill(gateway, false, false, recvPort, "check");
                // Each case breaks one field, expects its prompt alone in the status, clicks Start
                // again, and restores the good value. Some rejected values are non-empty, such as
                // "127", "adm" and "155555".
                var cases = new[]
                {
                    new { Box = "Send_IPAddress_textBox", Value = "127", Says = "Please enter the pelneFen IP Address" },
                    new { Box = "Send_Port_textBox", Value = "", Says = "Please enter a Port number" },
                    new { Box = "Send_Username_textBox", Value = "adm", Says = "Please enter a Username" },
                    new { Box = "Send_Password_textBox", Value = "", Says = "Please enter a Password" },
                    new { Box = "Send_To_textBox", Value = "155555", Says = "Please enter a To phone number or group" },
                    new { Box = "Send_Message_richTextBox", Value = "", Says = "Please enter a message" },
                    new { Box = "Send_Interval_textBox", Value = "ten", Says = "Please enter a valid resend timer value in whole seconds)." },
                    new { Box = "Send_Priority_textbox", Value = "high", Says = "Please enter a valid Priority" },
                    new { Box = "Send_Modem_textBox", Value = "one", Says = "Please enter a valid Modem" },
                };
                foreach (var bad in cases)
                {
                    string good = Ui.Get<Control>(form, bad.Box).Text;
                    Ui.Type(form, bad.Box, bad.Value);
                    Ui.Click(form, "Test_Start_button");
                    // On the first Start of a new window, one send-timer tick (5 s) goes by too.
                    if (bad == cases[0]) Ui.Wait(5500);
                    Assert.Equal(bad.Says, Status(form));
                    Ui.Click(form, "Test_Start_button");
                    Ui.Type(form, bad.Box, good);
                }
                // No case sent anything, so the cycle count stays 0.
                Assert.Equal(0, Count(form, "Test_Cycle_textBox"));

                // A group alone is enough to send.
                Ui.Type(form, "Send_To_textBox", "");
                Ui.Type(form, "Send_toGroup_textBox", "team");
                Ui.Click(form, "Test_Start_button");
                Assert.Contains("&group=\"team\"&text=check1", Status(form));
                Assert.Contains("SMS ID=1", Status(form));
                Ui.Click(form, "Test_Start_button");

                // The gateway refuses the wrong password. Its ERR: 1 reply and description are
                // shown, and the send counts as failed.
                Ui.Type(form, "Send_Password_textBox", "wrong");
                Ui.Click(form, "Test_Start_button");
                Assert.EndsWith("ERR: 1, Wrong user or password\r\n\nFailed to to send SMS to pelneFen\nWrong user or password", Status(form));
                Ui.Click(form, "Test_Start_button");

                // A gateway that can't be reached gives no description.
                Ui.Type(form, "Send_Port_textBox", Ui.FreePort().ToString());
                Ui.Click(form, "Test_Start_button");
                Assert.Contains("Could not reach pelneFen", Status(form));
                Assert.EndsWith("\nFailed to to send SMS to pelneFen", Status(form));
                Ui.Click(form, "Test_Start_button");
                // The refused and unreachable sends make the 2 failures, and the group send is the
                // 1 pass.
                Assert.Equal(2, Count(form, "Test_SentFail_textBox"));
                Assert.Equal(1, Count(form, "Test_SentPass_textBox"));
                form.Close();
            }
        }
    }
}

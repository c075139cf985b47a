/*
 * Drives the Receive main form through its own controls and checks what it does with messages
 * pushed to it over HTTP or TCP, either by a Gateway aimed at the form's port or by raw XML posted
 * with WebClient. Each test takes an unused port from Ui.FreePort, types into and clicks controls
 * by name, then polls the message grid with Ui.Until, since rows appear as pushes are handled
 * rather than when Send returns. StartReceive, Grid and Cell are the shared helpers. Tests close
 * the form at the end, and several use Ui.PortFree to show that Stop or Close releases the
 * listening port.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using Receive = CS_pelneFen_Receive_API_Non_Polling.MainForm;

namespace Backend.Tests
{
    /// <summary>
    /// The Receive program's jobs, through its own form, with the stand-in gateway pushing to it.
    /// </summary>
    public class ReceiveTests
    {
        static Receive StartReceive(string protocol, int port)
        {
            Receive form = Ui.Show(new Receive());
            Ui.Get<ComboBox>(form, "Protocol_comboBox").SelectedItem = protocol;
            Ui.Type(form, "Domain_textBox", "127.0.0.1");
            Ui.Type(form, "Port_textBox", port.ToString());
            Ui.Click(form, "Start_button");
            return form;
        }

        static DataGridView Grid(Form form)
        {
            return Ui.Get<DataGridView>(form, "Messages_dataGridView");
        }

        static string Cell(Form form, int row, int column)
        {
            // Concatenating with an empty string turns a null cell value into "" instead of
            // throwing, so checks such as NotEqual("", ...) work on empty cells too.
            return "" + Grid(form).Rows[row].Cells[column].Value;
        }

        [Fact]
        public void HttpDeliveryFillsTableShowsRawMessageAndIsLogged()
        {
            int port = Ui.FreePort();
            // GetTempFileName creates an empty temporary file, and its path becomes the log name;
            // the test reads this file afterwards to find the logged raw XML.
            string log = Path.GetTempFileName();
            Receive form = Ui.Show(new Receive());
            // Logging and its file name are set before Start, so both deliveries below are logged.
            Ui.Get<CheckBox>(form, "LogMsgs_checkBox").Checked = true;
            Ui.Type(form, "LogName_textBox", log);
            Ui.Type(form, "Domain_textBox", "127.0.0.1");
            Ui.Type(form, "Port_textBox", port.ToString());
            Ui.Click(form, "Start_button");
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + port + "/"))
            {
                gateway.Send("15555550123", "first one");
                gateway.Send("15555550124", "second");
                Assert.True(Ui.Until(() => Grid(form).RowCount == 2));
            }
            // The first row's cells: column 0 is a running row number (1, then 2 on the next row),
            // columns 1, 2 and 6 hold the values checked, column 3 is the sender, 4 and 5 are only
            // required to be non-empty, and 7 is the message text.
            Assert.Equal("1", Cell(form, 0, 0));
            Assert.Equal("1", Cell(form, 0, 1));
            Assert.Equal("1", Cell(form, 0, 2));
            Assert.Equal("15555550123", Cell(form, 0, 3));
            Assert.NotEqual("", Cell(form, 0, 4));
            Assert.NotEqual("", Cell(form, 0, 5));
            Assert.Equal("0", Cell(form, 0, 6));
            Assert.Equal("first one", Cell(form, 0, 7));
            Assert.Equal("2", Cell(form, 1, 0));
            Assert.Equal("second", Cell(form, 1, 7));

            // Clicking row 1 shows that row's raw XML in iSMSlog_richTextBox, with the text inside
            // a Message element.
            Ui.ClickRow(form, 1);
            Assert.Contains("<Message>second</Message>", Ui.Get<RichTextBox>(form, "iSMSlog_richTextBox").Text);
            string logged = File.ReadAllText(log);
            Assert.Contains("<Message>first one</Message>", logged);
            // The log must also carry today's date in the current culture's short date format
            // ("d").
            Assert.Contains(System.DateTime.Now.ToString("d"), logged);
            form.Close();
            // Close alone, without Stop, must also release the port.
            Assert.True(Ui.PortFree(port));
        }

        [Fact]
        public void TcpDeliveryClearAndStop()
        {
            int port = Ui.FreePort();
            Receive form = StartReceive("TCP", port);
            // StartReceive has already clicked Start, so these checks see the running state, with
            // Domain and Start locked.
            Assert.False(Ui.Get<TextBox>(form, "Domain_textBox").Enabled);
            Assert.False(Ui.Get<Button>(form, "Start_button").Enabled);
            using (Gateway gateway = new Gateway("tcp://127.0.0.1:" + port))
            {
                gateway.Send("15555550123", "before clear");
                Assert.True(Ui.Until(() => Grid(form).RowCount == 1));
                // Clear empties the grid at once, so no waiting is needed before the count check.
                Ui.Click(form, "Clear_button");
                Assert.Equal(0, Grid(form).RowCount);
                gateway.Send("15555550123", "after clear");
                Assert.True(Ui.Until(() => Grid(form).RowCount == 1 && Cell(form, 0, 7) == "after clear"));
                // The 1.2 s wait, with the count still 1 afterwards, shows that no extra row turns
                // up after the one awaited.
                Ui.Wait(1200);
                Assert.Equal(1, Grid(form).RowCount);
                // Column 0 reads 1 again, so Clear also restarts the row numbering.
                Assert.Equal("1", Cell(form, 0, 0));
            }
            Ui.Click(form, "Stop_button");
            Assert.True(Ui.PortFree(port));
            Assert.True(Ui.Get<Button>(form, "Start_button").Enabled);
            Assert.True(Ui.Get<TextBox>(form, "Port_textBox").Enabled);
            Assert.False(Ui.Get<Button>(form, "Stop_button").Enabled);
            // After Stop under TCP, Port is editable again but Domain stays disabled. Under HTTP,
            // below, Stop re-enables Domain.
            Assert.False(Ui.Get<TextBox>(form, "Domain_textBox").Enabled);

            // HTTP this time: Stop frees the prefix and unlocks Domain, and Start takes it again.
            Ui.Get<ComboBox>(form, "Protocol_comboBox").SelectedItem = "HTTP";
            Ui.Type(form, "Domain_textBox", "127.0.0.1");
            Ui.Click(form, "Start_button");
            // PortFree returning false means the HTTP listener holds the port, and the Stop/Start
            // pair shows it can be released and taken again in one session.
            Assert.False(Ui.PortFree(port));
            Ui.Click(form, "Stop_button");
            Assert.True(Ui.PortFree(port));
            Assert.True(Ui.Get<TextBox>(form, "Domain_textBox").Enabled);
            Ui.Click(form, "Start_button");
            Assert.False(Ui.PortFree(port));
            form.Close();
            Assert.True(Ui.PortFree(port));
        }

        [Fact]
        public void BadPortLocksNothingAndBadDeliveriesAreLeftOut()
        {
            Receive form = Ui.Show(new Receive());
            Ui.Type(form, "Port_textBox", "80a");
            // "80a" is not a number, so Start raises a message box and ClickForMessageBox returns
            // its text. The form must stay in its stopped state.
            Assert.Equal("Invalid Port Value", Ui.ClickForMessageBox(form, "Start_button"));
            Assert.True(Ui.Get<Button>(form, "Start_button").Enabled);
            Assert.True(Ui.Get<TextBox>(form, "Port_textBox").Enabled);
            Assert.False(Ui.Get<Button>(form, "Stop_button").Enabled);

            // A port in use is reported on the console; Stop and a later Start still work.
            int port = Ui.FreePort();
            // A loopback TcpListener holds the port, so the form's TCP Start meets a port already
            // in use.
            TcpListener busy = new TcpListener(IPAddress.Loopback, port);
            busy.Start();
            Ui.Get<ComboBox>(form, "Protocol_comboBox").SelectedItem = "TCP";
            Ui.Type(form, "Port_textBox", port.ToString());
            Ui.Click(form, "Start_button");
            Ui.Click(form, "Stop_button");
            // busy is stopped before the HTTP Start so that the port is free again.
            busy.Stop();
            Ui.Get<ComboBox>(form, "Protocol_comboBox").SelectedItem = "HTTP";
            Ui.Type(form, "Domain_textBox", "127.0.0.1");
            Ui.Click(form, "Start_button");
            WebClient client = new WebClient();
            string url = "http://127.0.0.1:" + port + "/";
            // Three SMS elements go in one Messages body: one with a non-numeric MessageIndex, one
            // complete, and one without Time. Only the complete one may become a row, with its
            // MessageIndex 7 in column 1.
            string good = "<SMS><MessageIndex>7</MessageIndex><ModemInfo>2</ModemInfo><SenderNumber>+1555</SenderNumber><Date>d</Date><Time>t</Time><EncodingFlag>0</EncodingFlag><Message>kept</Message></SMS>";
            string noTime = "<SMS><MessageIndex>8</MessageIndex><ModemInfo>2</ModemInfo><SenderNumber>+1555</SenderNumber><Date>d</Date><EncodingFlag>0</EncodingFlag><Message>no time</Message></SMS>";
            string badIndex = good.Replace("<MessageIndex>7", "<MessageIndex>x").Replace("kept", "bad index");
            client.UploadString(url, "<Messages>" + badIndex + good + noTime + "</Messages>");
            Assert.True(Ui.Until(() => Grid(form).RowCount == 1));
            Assert.Equal("kept", Cell(form, 0, 7));
            Assert.Equal("7", Cell(form, 0, 1));

            // Text that is no such document adds nothing, and the server goes on listening.
            client.UploadString(url, "not a delivery");
            // The follow-up valid post proves the listener still answers after the malformed body,
            // bringing the grid to two rows with "next" in row 1.
            client.UploadString(url, "<Messages>" + good.Replace("kept", "next") + "</Messages>");
            Assert.True(Ui.Until(() => Grid(form).RowCount == 2));
            Assert.Equal("next", Cell(form, 1, 7));
            form.Close();
        }

        [Fact]
        public void AutoScrollFollowsNewestRowAndResizeMovesGridAndClear()
        {
            int port = Ui.FreePort();
            Receive form = StartReceive("HTTP", port);
            DataGridView grid = Grid(form);
            using (Gateway gateway = new Gateway("http://127.0.0.1:" + port + "/"))
            {
                // With AutoScroll off, twenty pushes leave the view on the top row, index 0.
                for (int i = 1; i <= 20; i++) gateway.Send("15555550123", "scroll " + i);
                Assert.True(Ui.Until(() => grid.RowCount == 20));
                Assert.Equal(0, grid.FirstDisplayedScrollingRowIndex);

                // With AutoScroll on, the next row scrolls the grid so that row 20, the newest of
                // 21, is the first shown.
                Ui.Get<CheckBox>(form, "AutoScroll_checkBox").Checked = true;
                gateway.Send("15555550123", "scroll 21");
                Assert.True(Ui.Until(() => grid.RowCount == 21));
                Assert.Equal(20, grid.FirstDisplayedScrollingRowIndex);
            }
            // For Height 700 the grid must be 386 high (700 - 314), and Clear must sit 10 pixels
            // below the grid's bottom. Ui.Wait(100) gives the layout time to run first.
            form.Height = 700;
            Ui.Wait(100);
            Assert.Equal(700 - 314, grid.Height);
            Assert.Equal(grid.Bottom + 10, Ui.Get<Button>(form, "Clear_button").Top);
            form.Close();
        }
    }
}

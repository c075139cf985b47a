/*
 * Receives pelneFen deliveries over HTTP or TCP, as chosen at Start, and shows the parsed SMS
 * messages in a grid. Either server calls pelneFen_MsgHandler. That handler reads the active
 * server's iSMSresponse and may append it to a log file. It then parses the response, copies good
 * messages into SMSlog slots 1 to 50 and sets update_table. A one-second timer rebuilds the grid
 * from SMSlog when that flag is set, so access to SMSlog is locked on the array itself. Clicking a
 * row shows that message's raw pelneFen text.
 */
using System;
using System.Windows.Forms;
using CS_pelneFen_Tester;

namespace CS_pelneFen_Receive_API_Non_Polling
{
    public partial class MainForm : Form
    {
        iSMSnonpollingMsgParser doParseMsg = new iSMSnonpollingMsgParser();
        HTTPServer theHTTPserver = new HTTPServer();
        TCPserver theTCPserver = new TCPserver();
        /// <summary>
        /// Set in Start_button_Click. The handler, Stop and form close use it to pick the active
        /// server, and the protocol box stays disabled while running, so it cannot drift.
        /// </summary>
        bool isHTTP = true;
        string log_name = "";
        
        delegate void TheThreadFixer();
        /// <summary>
        /// Starts true, so the first tick clears the grid even before any message arrives.
        /// </summary>
        bool update_table = true;

        /// <summary>
        /// AddtoSMSlog never fills slot 0. Messages occupy slots 1 to NumberOfMessages, at most 50,
        /// and grid row r shows slot r + 1.
        /// </summary>
        iSMSmessage[] SMSlog = new iSMSmessage[62];
        /// <summary>
        /// Count of stored messages and also the slot of the newest one; 0 means empty.
        /// </summary>
        int NumberOfMessages;
        bool log_enable;
       
        public MainForm()
        {
            InitializeComponent();
       
            Protocol_comboBox.Items.Add("HTTP");
            Protocol_comboBox.Items.Add("TCP");
            Protocol_comboBox.SelectedIndex = 0;
            Port_textBox.Text = "80";

            Domain_textBox.Text = "192.168.2.2"; // HTTP Domain Name

            Stop_button.Enabled = false;
            for (int i = 0; i < 61; i++)
            {
                SMSlog[i] = new iSMSmessage();
            }

            theTCPserver.SetEventHandler(new TCPserver.MsgHandler(pelneFen_MsgHandler));
            theHTTPserver.SetEventHandler(new HTTPServer.MsgHandler(pelneFen_MsgHandler));
        }

        /// <summary>
        /// Runs through the delegate registered on both servers and takes the raw response from
        /// whichever server isHTTP selects.
        /// </summary>
        public void pelneFen_MsgHandler()
        {
            string theMessage = "";

            if (isHTTP) theMessage = theHTTPserver.iSMSresponse;
            else theMessage = theTCPserver.iSMSresponse;

            if ((log_enable) && (log_name.Length > 0))
            {
                try
                {
                    // The true argument appends, so each delivery adds a timestamp line, then the
                    // raw text and blank lines. A write failure only goes to the console, and
                    // parsing still runs.
                    using (System.IO.StreamWriter w = new System.IO.StreamWriter(log_name, true))
                    {
                        DateTime t = DateTime.Now;
                        w.WriteLine(t);
                        w.WriteLine(theMessage + "\r\n\r\n");                   
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("Error writing to log file: " + log_name);
                }
            }


            // parse and log
            int NumberOfParsedMsgs = doParseMsg.ParseMessages(theMessage); // pelneFen may send multiple messages

            // Parsed messages are fetched 1-based, up to the count returned. Any with Error set
            // are dropped, but the redraw flag is still set.
            if (NumberOfParsedMsgs > 0)
            {
                for (int ms = 1; ms <= NumberOfParsedMsgs; ms++)
                {
                    iSMSmessage parsedMsg = doParseMsg.GetParsedSMS(ms);
                    
                    // The lock keeps the timer's redraw and Clear from reading a half-added message.
                    if (parsedMsg.Error == false) lock (SMSlog) AddtoSMSlog(parsedMsg);
                }
                update_table = true;  // now to display/update message table
            }
        }

        /// <summary>
        /// Empties slots 0 to 60 in place, keeping the objects so later field copies have targets.
        /// </summary>
        private void ClearSMSlog()
        {
            NumberOfMessages = 1;
            for (int i = 0; i < 61; i++)
            {
                SMSlog[i].Clear();
            }
        }

        private void AddtoSMSlog(iSMSmessage addSMS)
        {
            NumberOfMessages++;
            // With 50 stored, the next call makes the count 51. ClearSMSlog then wipes every slot
            // and sets the count to 1, and the new message lands in slot 1, so the grid drops to
            // one row.
            if (NumberOfMessages > 50) ClearSMSlog();
            // Fields are copied into the existing slot object rather than storing addSMS itself.
            SMSlog[NumberOfMessages].MessageIndex = addSMS.MessageIndex;
            SMSlog[NumberOfMessages].pelneFen_Message = addSMS.pelneFen_Message;
            SMSlog[NumberOfMessages].Error = addSMS.Error;
            SMSlog[NumberOfMessages].ModemInfo = addSMS.ModemInfo; // Number of pelneFen modem
            SMSlog[NumberOfMessages].SenderNumber = addSMS.SenderNumber; // sender ph
            SMSlog[NumberOfMessages].Date = addSMS.Date; // date/time received
            SMSlog[NumberOfMessages].Time = addSMS.Time; // date/time received
            SMSlog[NumberOfMessages].EncodingFlag = addSMS.EncodingFlag;
            SMSlog[NumberOfMessages].Message = addSMS.Message;   // message itself            
        }


        private void ClearTable()
        {
            Messages_dataGridView.Rows.Clear();
        }

        /// <summary>
        /// Appends one row and fills it by index, so MsgRow must equal the current row count.
        /// Update_SMSTable ensures this by clearing first and adding rows in order.
        /// </summary>
        private void AddSMStoTable(iSMSmessage addSMS, int MsgRow)
        {
            Messages_dataGridView.Rows.Add(1);
            Messages_dataGridView.Rows[MsgRow].Cells[0].Value = MsgRow + 1;
            Messages_dataGridView.Rows[MsgRow].Cells[1].Value = addSMS.MessageIndex;
            Messages_dataGridView.Rows[MsgRow].Cells[2].Value = addSMS.ModemInfo;
            if (addSMS.SenderNumber.StartsWith("+"))
            {
                // TrimStart removes every leading plus, so "++123" shows as "123".
                Messages_dataGridView.Rows[MsgRow].Cells[3].Value = addSMS.SenderNumber.TrimStart("+".ToCharArray());
            }
            else Messages_dataGridView.Rows[MsgRow].Cells[3].Value = addSMS.SenderNumber;

            Messages_dataGridView.Rows[MsgRow].Cells[4].Value = addSMS.Date;
            Messages_dataGridView.Rows[MsgRow].Cells[5].Value = addSMS.Time;
            Messages_dataGridView.Rows[MsgRow].Cells[6].Value = addSMS.EncodingFlag;
            Messages_dataGridView.Rows[MsgRow].Cells[7].Value = addSMS.Message;
        }

        private void Update_SMSTable()
        {
            // Read before ClearTable, because removing all rows loses the scroll position.
            int saveTablePosition = Messages_dataGridView.FirstDisplayedScrollingRowIndex;
            
            ClearTable();
            if (NumberOfMessages < 1) return;
                       
            for (int i = 1; i <= NumberOfMessages; i++)
            {
                AddSMStoTable(SMSlog[i], i-1);
            }

            if (AutoScroll_checkBox.Checked == true)
            {
                // Asks for the newest row at the top, which scrolls as far down as the rows allow.
                Messages_dataGridView.FirstDisplayedScrollingRowIndex = NumberOfMessages - 1;
            }
            else
            {
                // Restored only if that row still exists. After a wrap from 50 rows to 1, a saved
                // position of 40 is dropped.
                if ((saveTablePosition >= 0) && (saveTablePosition < Messages_dataGridView.RowCount))
                {
                    Messages_dataGridView.FirstDisplayedScrollingRowIndex = saveTablePosition;
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isHTTP) theHTTPserver.CloseServer();
            else theTCPserver.CloseServer();
        }

        private void Clear_button_Click(object sender, EventArgs e)
        {
            lock (SMSlog)
            {
                ClearSMSlog();
                NumberOfMessages = 0; // ClearSMSlog leaves 1 for the wrap in AddtoSMSlog
            }
            ClearTable();
        }

        private void Start_button_Click(object sender, EventArgs e)
        {
            if (LogMsgs_checkBox.Checked == true)
            {
                log_enable = true;
            }
            else
            {
                log_enable = false;
            }
            log_name = LogName_textBox.Text;

            
            int port = 80;
            try
            {
                // Any parse failure, such as letters or an empty box, shows a message and returns
                // before any control is disabled or server started.
                port = Convert.ToInt32(Port_textBox.Text, 10);
            }
            catch
            {
                 MessageBox.Show("Invalid Port Value");
                 return;
            }
 
            
            // Inputs are locked while running so isHTTP and the endpoint stay as the handler and
            // Stop expect.
            Start_button.Enabled = false;
            Port_textBox.Enabled = false;
            Protocol_comboBox.Enabled = false;
            Domain_textBox.Enabled = false;
            LogMsgs_checkBox.Enabled = false;
            LogName_textBox.Enabled = false;
            Stop_button.Enabled = true;

            if ((string)Protocol_comboBox.SelectedItem == "HTTP")
            {
                isHTTP = true;
                // The URL is the scheme, the domain, a colon, the port and a trailing slash.
                string HTTP_URL = "http://" + Domain_textBox.Text + ":" + port + "/";
                theHTTPserver.Start(HTTP_URL);
            }
            else
            {
                isHTTP = false;
                theTCPserver.Start(port);
            }
        }

        private void Stop_button_Click(object sender, EventArgs e)
        {
            
            Start_button.Enabled = true;
            Port_textBox.Enabled = true;
            Protocol_comboBox.Enabled = true;
            LogMsgs_checkBox.Enabled = true;
            LogName_textBox.Enabled = true;
            Stop_button.Enabled = false;
            if (isHTTP)
            {
                theHTTPserver.CloseServer();
                // The domain box comes back only for HTTP, matching the protocol handler, which
                // keeps it disabled for TCP.
                Domain_textBox.Enabled = true;
            }
            else theTCPserver.CloseServer();
        }

        private void Protocol_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only HTTP uses the domain, so the box is enabled just for that choice.
            if ((string)Protocol_comboBox.SelectedItem == "HTTP") 
            {
                Domain_textBox.Enabled = true;
            }
            else
            {
                Domain_textBox.Enabled = false;
            }
        }

        private void Messages_dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header click gives RowIndex -1 and so reads slot 0, which never holds a received
            // message.
            int MsgRow = e.RowIndex + 1;
            iSMSlog_richTextBox.Text = "\npelneFen sent the Message:\n" + SMSlog[MsgRow].pelneFen_Message;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The table is rebuilt at most once per 1000 ms tick, however many deliveries arrived.
            // The flag is cleared before the redraw, so a delivery during it shows on the next tick.
            if (update_table)
            {
                update_table = false;
                lock (SMSlog) Update_SMSTable();
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Subtracting 314 from the outer height keeps the grid's bottom a fixed distance from
            // the form's bottom, and Clear sits 10 pixels below the grid.
            Messages_dataGridView.Height = this.Height - 314;
            Clear_button.Top = Messages_dataGridView.Bottom + 10;
        }

    }
}

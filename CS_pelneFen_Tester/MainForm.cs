/*
 * Drives a WinForms test harness that sends SMS requests to a pelneFen unit over HTTP or TCP,
 * receives the messages it pushes back through a local HTTP or TCP server, and counts how many
 * sent texts come back. Send_doResume checks the send fields, builds a request prefix and calls
 * do_tick. do_tick appends the encoded text, sends it, and adds the text, wrapped in MsgHeader and
 * MsgFooter, to Send_Unmatched_Buffer. pelneFen_MsgHandler runs on the server's thread: it parses
 * each delivery, copies good messages into Recv_SMS_Log and cuts matching texts out of the buffer.
 * The UI thread learns of new messages only through recv_timer, which checks Recv_Update_Table
 * each second, while unmatched_log_timer dumps the buffer to a file each minute.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Web;
using System.IO;
	
	// You will need to add System.Web to your project references

namespace CS_pelneFen_Tester
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox Recv_ShowRawMsg_richTextBox;
		private System.Windows.Forms.Label pelneFenLog_label;
		private System.Windows.Forms.DataGridView Messages_dataGridView;
		private System.Windows.Forms.GroupBox Recv_Server_groupBox;
		private System.Windows.Forms.TextBox Recv_Port_textBox;
		private System.Windows.Forms.Label Port_label;
		private System.Windows.Forms.ComboBox Recv_Protocol_comboBox;
		private System.Windows.Forms.TextBox Recv_Domain_textBox;
		private System.Windows.Forms.Label Domain_label;
		private System.Windows.Forms.DataGridViewTextBoxColumn MessageIndex;
		private System.Windows.Forms.DataGridViewTextBoxColumn Msg_Index;
		private System.Windows.Forms.DataGridViewTextBoxColumn Modem_Number;
		private System.Windows.Forms.DataGridViewTextBoxColumn SenderNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn Date;
		private System.Windows.Forms.DataGridViewTextBoxColumn Time;
		private System.Windows.Forms.DataGridViewTextBoxColumn Encoding;
		private System.Windows.Forms.DataGridViewTextBoxColumn Message;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer recv_timer;
		private System.Windows.Forms.GroupBox Send_Connection_groupBox;
		private System.Windows.Forms.TextBox Send_Password_textBox;
		private System.Windows.Forms.Label Password_label;
		private System.Windows.Forms.TextBox Send_Username_textBox;
		private System.Windows.Forms.Label Username_label;
		private System.Windows.Forms.TextBox Send_IPAddress_textBox;
		private System.Windows.Forms.Label IPAddress_label;
		private System.Windows.Forms.TextBox Send_Port_textBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label Protocol_label;
		private System.Windows.Forms.ComboBox Send_Protocol_comboBox;
		private System.Windows.Forms.GroupBox Send_Messages_groupBox;
		private System.Windows.Forms.CheckBox Send_InsertIndex_checkBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox Send_Enc_combobox;
		private System.Windows.Forms.TextBox Send_Priority_textbox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Send_Interval_textBox;
		private System.Windows.Forms.Label Send_Interval_label;
		private System.Windows.Forms.TextBox Send_To_textBox;
		private System.Windows.Forms.Label To_label;
		private System.Windows.Forms.RichTextBox Send_Message_richTextBox;
		private System.Windows.Forms.Label Message_label;
		private System.Windows.Forms.GroupBox Send_Status_groupBox;
		private System.Windows.Forms.RichTextBox Send_Status_richTextBox;
		private System.Windows.Forms.GroupBox Logs_groupBox;
		private System.Windows.Forms.Label Logs_Prefix_label;
		private System.Windows.Forms.TextBox Logs_Prefix_textBox;
		private System.Windows.Forms.Label Logs_Folder_label;
		private System.Windows.Forms.TextBox Logs_Folder_textBox;
		private System.Windows.Forms.CheckBox Logs_Enable_checkBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox Test_SentFail_textBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox Test_SentPass_textBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox Test_Cycle_textBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button Test_Start_button;
		private System.Windows.Forms.TextBox Test_Recv_textBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button Test_Reset_button;
		private System.Windows.Forms.Label Logs_View_label;
		private System.Windows.Forms.Button Test_ResetIndex_button;
		private System.Windows.Forms.Button Logs_RecvFail_button;
		private System.Windows.Forms.Button Logs_RecvMsgs_button;
		private System.Windows.Forms.Button Logs_RecvLive_button;
		private System.Windows.Forms.Button Logs_SendFail_button;
		private System.Windows.Forms.Button Logs_SendMsgs_button;
		private System.Windows.Forms.Button Logs_SendLive_button;
		private System.Windows.Forms.Button Logs_ClearUnmatched_button;
		private System.Windows.Forms.Button Logs_Unmatched_button;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button QMsg_Query_button;
		private System.Windows.Forms.Button QMsg_Last_button;
		private System.Windows.Forms.TextBox Send_MsgID_textBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button Tools_QJobs_Query_button;
		private System.Windows.Forms.TextBox QJobs_priority_textbox;
		private System.Windows.Forms.Timer send_timer;
		private System.Windows.Forms.CheckBox AutoScroll_checkBox;
		private System.Windows.Forms.Button Recv_ClearTable_button;
		private System.Windows.Forms.Button Test_SendPause_button;
		private System.Windows.Forms.TextBox Test_RecvFail_textBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox Test_Matched_textBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button Test_RecvPause_button;
		private System.Windows.Forms.TextBox Test_Unmatched_textBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox Send_StatusAutoScroll_checkBox;
		private System.Windows.Forms.Timer unmatched_log_timer;
		private System.Windows.Forms.TextBox Send_toGroup_textBox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox Send_Modem_textBox;
		private System.Windows.Forms.Label label15;
		
		private delegate void TheThreadFixer();
		/// <summary>
		/// Sender objects and response parser shared by do_tick and the Query Jobs button.
		/// </summary>
		private smsHTTP Send_HTTP_Sender = new smsHTTP();
		private smsTCP Send_TCP_Sender = new smsTCP();
		private smsParser Send_Response_Parser = new smsParser();
		/// <summary>
		/// Concatenation of every accepted send's text, each wrapped as MsgHeader + text +
		/// MsgFooter; received texts are searched for and cut out, so what remains has been sent
		/// but not yet received.
		/// </summary>
		private string Send_Unmatched_Buffer = "";
		/// <summary>
		/// Request prefix ending in "&amp;text=", built by Send_doResume; do_tick appends the
		/// encoded message to it. For HTTP it is a full URL, for TCP only the path and query.
		/// </summary>
		private string Send_Request_String = "";
		/// <summary>
		/// TCP target, set by Send_doResume or the Query Jobs button, with the port parsed from the
		/// Port text box.
		/// </summary>
		private string Send_tcpIPAddress = "";
		private int Send_tcpPort = 2040;
		private byte [] Send_encBytes;
		/// <summary>
		/// UTF-16 little-endian encoder used by enc_message for the Unicode option.
		/// </summary>
		private System.Text.Encoding unicode = System.Text.Encoding.Unicode;
		private System.Text.Encoding utf8encode = System.Text.Encoding.UTF8;
		/// <summary>
		/// ID of the last accepted send as text, copied into the Msg ID box by the Last Msg button.
		/// </summary>
		private string Send_LastMsgID = "";
		/// <summary>
		/// Index of the selected encoding, captured by Send_doResume and sent as the enc parameter.
		/// </summary>
		private int Send_Encoding;
		private bool send_status_scrollbottom = true;
		/// <summary>
		/// Defaults shown in the send fields by Update_Send_Dialogs; Send_doResume overwrites them
		/// from the text boxes as each one passes its check.
		/// </summary>
		private string Send_IPAddress = "192.168.2.245";
		private string Send_Port = "81";
		private string Send_Username = "admin";
		private string Send_Password = "admin";
		private bool Send_isHTTP = true;
		private string Send_To = "15555550123";
		private string Send_toGroup = "";
		private int Send_Priority = 2;
		private string Send_Modem = "";
		/// <summary>
		/// Holds seconds until Send_doResume runs, then the timer period in milliseconds (seconds ×
		/// 1000).
		/// </summary>
		private int Send_Interval = 10;
		private string Send_SMSText = "TestSMS";
		/// <summary>
		/// Count of filled slots in Recv_SMS_Log, from 0 to 50; slot n is shown as grid row n - 1.
		/// </summary>
		private int Recv_Table_NumberOfMessages = 0;
		/// <summary>
		/// Set by the message handler and cleared by Recv_Timer_Tick; it starts true, so the first
		/// tick draws the table.
		/// </summary>
		private bool Recv_Update_Table = true;
		/// <summary>
		/// Taken by the server thread's handler and the UI thread around the log slots, the
		/// unmatched buffer and its count.
		/// </summary>
		private object Recv_Lock = new object();
		/// <summary>
		/// Preallocated message slots; Addto_Recv_SMS_Log writes values into them, and the grid
		/// reads slots 1 through Recv_Table_NumberOfMessages.
		/// </summary>
		private iSMSmessage [] Recv_SMS_Log = new iSMSmessage [62];
		/// <summary>
		/// Parser shared by deliveries from both servers; ParseMessages fills it and GetParsedSMS
		/// reads entries numbered from 1.
		/// </summary>
		private iSMSnonpollingMsgParser doParseMsg = new iSMSnonpollingMsgParser();
		/// <summary>
		/// Only one of the two servers is started at a time, chosen by Recv_isHTTP when receiving
		/// resumes.
		/// </summary>
		private HTTPServer theHTTPserver = new HTTPServer();
		private TCPserver theTCPserver = new TCPserver();
		private bool Recv_isHTTP = true;
		private int Recv_Port = 80;
		private string Recv_Domain = "192.168.2.2";
		/// <summary>
		/// Logging settings. logs_folder and logs_prefix are taken from their text boxes only when
		/// a test starts, and each file path is folder + prefix + name.
		/// </summary>
		private bool logs_enable = false;
		private string logs_folder = "c:\\Captures\\";
		private string logs_prefix = "nonpolling-";
		private string logs_sendlive_name = "sendlive.log";
		private string logs_sendmsg_name = "sendmsg.log";
		private string logs_sendfail_name = "sendfail.log";
		private string logs_unmatched_name = "unmatched.log";
		private string logs_recvlive_name = "recvlive.log";
		private string logs_recvmsg_name = "recvmsg.log";
		private string logs_recvfail_name = "recvfail.log";
		/// <summary>
		/// Delim separates fields in log lines; MsgHeader and MsgFooter wrap texts so that a search
		/// for one text cannot match inside a longer one.
		/// </summary>
		private string Delim = ", ";
		private string MsgHeader = "[msgtxt]";
		private string MsgFooter = "[/msgtxt]";
		/// <summary>
		/// test_running gates send_timer_Tick and locks the log settings; the two paused flags
		/// track the Pause/Resume buttons.
		/// </summary>
		private bool test_running = false;
		private bool send_paused = false;
		private bool recv_paused = false;
		/// <summary>
		/// Statistics shown by Test_Update_Logs. Start resets only Cycle_Count, so Test_Index_Count
		/// keeps growing across runs until Reset Test Index is pressed.
		/// </summary>
		private long Cycle_Count=0;
		private long Test_Index_Count=0;
		private long Send_Pass_Count=0;
		private long Send_Fail_Count=0;
		private long Recv_Count=0;
		private long Recv_Fail_Count=0;
		private long Recv_Matched_Count=0;
		/// <summary>
		/// Sent minus matched texts; do_tick raises it and the handler lowers it, both under
		/// Recv_Lock.
		/// </summary>
		private long Send_Unmatched_Count=0;
		
		/// <summary>
		/// Disposes the container that owns the three timers when the form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout code. recv_timer (1 s) and unmatched_log_timer (60 s) start enabled,
		/// while send_timer stays off until Send_doResume sets its interval and enables it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Recv_ShowRawMsg_richTextBox = new System.Windows.Forms.RichTextBox();
			this.pelneFenLog_label = new System.Windows.Forms.Label();
			this.Messages_dataGridView = new System.Windows.Forms.DataGridView();
			this.MessageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Msg_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Modem_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SenderNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Encoding = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Recv_Server_groupBox = new System.Windows.Forms.GroupBox();
			this.AutoScroll_checkBox = new System.Windows.Forms.CheckBox();
			this.Recv_ClearTable_button = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.Recv_Domain_textBox = new System.Windows.Forms.TextBox();
			this.Domain_label = new System.Windows.Forms.Label();
			this.Recv_Port_textBox = new System.Windows.Forms.TextBox();
			this.Port_label = new System.Windows.Forms.Label();
			this.Recv_Protocol_comboBox = new System.Windows.Forms.ComboBox();
			this.recv_timer = new System.Windows.Forms.Timer(this.components);
			this.Send_Connection_groupBox = new System.Windows.Forms.GroupBox();
			this.Send_Password_textBox = new System.Windows.Forms.TextBox();
			this.Password_label = new System.Windows.Forms.Label();
			this.Send_Username_textBox = new System.Windows.Forms.TextBox();
			this.Username_label = new System.Windows.Forms.Label();
			this.Send_IPAddress_textBox = new System.Windows.Forms.TextBox();
			this.IPAddress_label = new System.Windows.Forms.Label();
			this.Send_Port_textBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Protocol_label = new System.Windows.Forms.Label();
			this.Send_Protocol_comboBox = new System.Windows.Forms.ComboBox();
			this.Send_Messages_groupBox = new System.Windows.Forms.GroupBox();
			this.Send_InsertIndex_checkBox = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Send_Enc_combobox = new System.Windows.Forms.ComboBox();
			this.Send_Priority_textbox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.Send_Interval_textBox = new System.Windows.Forms.TextBox();
			this.Send_Interval_label = new System.Windows.Forms.Label();
			this.Send_To_textBox = new System.Windows.Forms.TextBox();
			this.To_label = new System.Windows.Forms.Label();
			this.Send_Message_richTextBox = new System.Windows.Forms.RichTextBox();
			this.Message_label = new System.Windows.Forms.Label();
			this.Send_Status_groupBox = new System.Windows.Forms.GroupBox();
			this.Send_StatusAutoScroll_checkBox = new System.Windows.Forms.CheckBox();
			this.Send_Status_richTextBox = new System.Windows.Forms.RichTextBox();
			this.Logs_groupBox = new System.Windows.Forms.GroupBox();
			this.Logs_ClearUnmatched_button = new System.Windows.Forms.Button();
			this.Logs_Unmatched_button = new System.Windows.Forms.Button();
			this.Logs_RecvFail_button = new System.Windows.Forms.Button();
			this.Logs_RecvMsgs_button = new System.Windows.Forms.Button();
			this.Logs_RecvLive_button = new System.Windows.Forms.Button();
			this.Logs_SendFail_button = new System.Windows.Forms.Button();
			this.Logs_SendMsgs_button = new System.Windows.Forms.Button();
			this.Logs_SendLive_button = new System.Windows.Forms.Button();
			this.Logs_View_label = new System.Windows.Forms.Label();
			this.Logs_Prefix_label = new System.Windows.Forms.Label();
			this.Logs_Prefix_textBox = new System.Windows.Forms.TextBox();
			this.Logs_Folder_label = new System.Windows.Forms.Label();
			this.Logs_Folder_textBox = new System.Windows.Forms.TextBox();
			this.Logs_Enable_checkBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.Test_RecvPause_button = new System.Windows.Forms.Button();
			this.Test_Unmatched_textBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.Test_RecvFail_textBox = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.Test_SendPause_button = new System.Windows.Forms.Button();
			this.Test_ResetIndex_button = new System.Windows.Forms.Button();
			this.Test_Reset_button = new System.Windows.Forms.Button();
			this.Test_Recv_textBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.Test_Matched_textBox = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.Test_SentFail_textBox = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.Test_SentPass_textBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.Test_Cycle_textBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Test_Start_button = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.QMsg_Query_button = new System.Windows.Forms.Button();
			this.QMsg_Last_button = new System.Windows.Forms.Button();
			this.Send_MsgID_textBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.Tools_QJobs_Query_button = new System.Windows.Forms.Button();
			this.QJobs_priority_textbox = new System.Windows.Forms.TextBox();
			this.send_timer = new System.Windows.Forms.Timer(this.components);
			this.unmatched_log_timer = new System.Windows.Forms.Timer(this.components);
			this.Send_toGroup_textBox = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.Send_Modem_textBox = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.Messages_dataGridView)).BeginInit();
			this.Recv_Server_groupBox.SuspendLayout();
			this.Send_Connection_groupBox.SuspendLayout();
			this.Send_Messages_groupBox.SuspendLayout();
			this.Send_Status_groupBox.SuspendLayout();
			this.Logs_groupBox.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// Recv_ShowRawMsg_richTextBox
			// 
			this.Recv_ShowRawMsg_richTextBox.Location = new System.Drawing.Point(518, 453);
			this.Recv_ShowRawMsg_richTextBox.Name = "Recv_ShowRawMsg_richTextBox";
			this.Recv_ShowRawMsg_richTextBox.Size = new System.Drawing.Size(403, 235);
			this.Recv_ShowRawMsg_richTextBox.TabIndex = 9;
			this.Recv_ShowRawMsg_richTextBox.Text = "";
			// 
			// pelneFenLog_label
			// 
			this.pelneFenLog_label.AutoSize = true;
			this.pelneFenLog_label.Location = new System.Drawing.Point(610, 435);
			this.pelneFenLog_label.Name = "pelneFenLog_label";
			this.pelneFenLog_label.Size = new System.Drawing.Size(180, 13);
			this.pelneFenLog_label.TabIndex = 11;
			this.pelneFenLog_label.Text = "Receve Table Entry's Raw Message";
			// 
			// Messages_dataGridView
			// 
			this.Messages_dataGridView.AllowUserToAddRows = false;
			this.Messages_dataGridView.AllowUserToDeleteRows = false;
			this.Messages_dataGridView.AllowUserToResizeRows = false;
			this.Messages_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.Messages_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.MessageIndex,
									this.Msg_Index,
									this.Modem_Number,
									this.SenderNumber,
									this.Date,
									this.Time,
									this.Encoding,
									this.Message});
			this.Messages_dataGridView.Location = new System.Drawing.Point(211, 223);
			this.Messages_dataGridView.MultiSelect = false;
			this.Messages_dataGridView.Name = "Messages_dataGridView";
			this.Messages_dataGridView.ReadOnly = true;
			this.Messages_dataGridView.RowHeadersVisible = false;
			this.Messages_dataGridView.Size = new System.Drawing.Size(710, 209);
			this.Messages_dataGridView.TabIndex = 12;
			this.Messages_dataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Messages_dataGridView_CellMouseUp);
			// 
			// MessageIndex
			// 
			this.MessageIndex.HeaderText = "ID";
			this.MessageIndex.MaxInputLength = 3;
			this.MessageIndex.Name = "MessageIndex";
			this.MessageIndex.ReadOnly = true;
			this.MessageIndex.Width = 30;
			// 
			// Msg_Index
			// 
			this.Msg_Index.HeaderText = "Msg_Index";
			this.Msg_Index.Name = "Msg_Index";
			this.Msg_Index.ReadOnly = true;
			this.Msg_Index.Width = 65;
			// 
			// Modem_Number
			// 
			this.Modem_Number.HeaderText = "Modem";
			this.Modem_Number.Name = "Modem_Number";
			this.Modem_Number.ReadOnly = true;
			// 
			// SenderNumber
			// 
			this.SenderNumber.HeaderText = "From";
			this.SenderNumber.MaxInputLength = 12;
			this.SenderNumber.Name = "SenderNumber";
			this.SenderNumber.ReadOnly = true;
			this.SenderNumber.Width = 80;
			// 
			// Date
			// 
			this.Date.HeaderText = "Date";
			this.Date.MaxInputLength = 8;
			this.Date.Name = "Date";
			this.Date.ReadOnly = true;
			this.Date.Width = 65;
			// 
			// Time
			// 
			this.Time.HeaderText = "Time";
			this.Time.MaxInputLength = 8;
			this.Time.Name = "Time";
			this.Time.ReadOnly = true;
			this.Time.Width = 65;
			// 
			// Encoding
			// 
			this.Encoding.HeaderText = "Encoding";
			this.Encoding.Name = "Encoding";
			this.Encoding.ReadOnly = true;
			// 
			// Message
			// 
			this.Message.HeaderText = "Message";
			this.Message.Name = "Message";
			this.Message.ReadOnly = true;
			this.Message.Width = 200;
			// 
			// Recv_Server_groupBox
			// 
			this.Recv_Server_groupBox.Controls.Add(this.AutoScroll_checkBox);
			this.Recv_Server_groupBox.Controls.Add(this.Recv_ClearTable_button);
			this.Recv_Server_groupBox.Controls.Add(this.label1);
			this.Recv_Server_groupBox.Controls.Add(this.Recv_Domain_textBox);
			this.Recv_Server_groupBox.Controls.Add(this.Domain_label);
			this.Recv_Server_groupBox.Controls.Add(this.Recv_Port_textBox);
			this.Recv_Server_groupBox.Controls.Add(this.Port_label);
			this.Recv_Server_groupBox.Controls.Add(this.Recv_Protocol_comboBox);
			this.Recv_Server_groupBox.Location = new System.Drawing.Point(12, 217);
			this.Recv_Server_groupBox.Name = "Recv_Server_groupBox";
			this.Recv_Server_groupBox.Size = new System.Drawing.Size(193, 215);
			this.Recv_Server_groupBox.TabIndex = 14;
			this.Recv_Server_groupBox.TabStop = false;
			this.Recv_Server_groupBox.Text = "Receive Server";
			// 
			// AutoScroll_checkBox
			// 
			this.AutoScroll_checkBox.AutoSize = true;
			this.AutoScroll_checkBox.Checked = true;
			this.AutoScroll_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AutoScroll_checkBox.Location = new System.Drawing.Point(34, 157);
			this.AutoScroll_checkBox.Name = "AutoScroll_checkBox";
			this.AutoScroll_checkBox.Size = new System.Drawing.Size(108, 17);
			this.AutoScroll_checkBox.TabIndex = 17;
			this.AutoScroll_checkBox.Text = "Auto Scroll Down";
			this.AutoScroll_checkBox.UseVisualStyleBackColor = true;
			// 
			// Recv_ClearTable_button
			// 
			this.Recv_ClearTable_button.Location = new System.Drawing.Point(34, 123);
			this.Recv_ClearTable_button.Name = "Recv_ClearTable_button";
			this.Recv_ClearTable_button.Size = new System.Drawing.Size(100, 19);
			this.Recv_ClearTable_button.TabIndex = 14;
			this.Recv_ClearTable_button.Text = "Clear Table";
			this.Recv_ClearTable_button.UseVisualStyleBackColor = true;
			this.Recv_ClearTable_button.Click += new System.EventHandler(this.Recv_ClearTable_button_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Protocol";
			// 
			// Recv_Domain_textBox
			// 
			this.Recv_Domain_textBox.Location = new System.Drawing.Point(86, 75);
			this.Recv_Domain_textBox.Name = "Recv_Domain_textBox";
			this.Recv_Domain_textBox.Size = new System.Drawing.Size(98, 20);
			this.Recv_Domain_textBox.TabIndex = 6;
			// 
			// Domain_label
			// 
			this.Domain_label.AutoSize = true;
			this.Domain_label.Location = new System.Drawing.Point(6, 78);
			this.Domain_label.Name = "Domain_label";
			this.Domain_label.Size = new System.Drawing.Size(74, 13);
			this.Domain_label.TabIndex = 5;
			this.Domain_label.Text = "Domain Name";
			// 
			// Recv_Port_textBox
			// 
			this.Recv_Port_textBox.Location = new System.Drawing.Point(86, 51);
			this.Recv_Port_textBox.Name = "Recv_Port_textBox";
			this.Recv_Port_textBox.Size = new System.Drawing.Size(40, 20);
			this.Recv_Port_textBox.TabIndex = 2;
			// 
			// Port_label
			// 
			this.Port_label.AutoSize = true;
			this.Port_label.Location = new System.Drawing.Point(54, 54);
			this.Port_label.Name = "Port_label";
			this.Port_label.Size = new System.Drawing.Size(26, 13);
			this.Port_label.TabIndex = 1;
			this.Port_label.Text = "Port";
			// 
			// Recv_Protocol_comboBox
			// 
			this.Recv_Protocol_comboBox.FormattingEnabled = true;
			this.Recv_Protocol_comboBox.Location = new System.Drawing.Point(86, 19);
			this.Recv_Protocol_comboBox.Name = "Recv_Protocol_comboBox";
			this.Recv_Protocol_comboBox.Size = new System.Drawing.Size(94, 21);
			this.Recv_Protocol_comboBox.TabIndex = 0;
			this.Recv_Protocol_comboBox.SelectedIndexChanged += new System.EventHandler(this.Protocol_comboBox_SelectedIndexChanged);
			// 
			// recv_timer
			// 
			this.recv_timer.Enabled = true;
			this.recv_timer.Interval = 1000;
			this.recv_timer.Tick += new System.EventHandler(this.Recv_Timer_Tick);
			// 
			// Send_Connection_groupBox
			// 
			this.Send_Connection_groupBox.Controls.Add(this.Send_Password_textBox);
			this.Send_Connection_groupBox.Controls.Add(this.Password_label);
			this.Send_Connection_groupBox.Controls.Add(this.Send_Username_textBox);
			this.Send_Connection_groupBox.Controls.Add(this.Username_label);
			this.Send_Connection_groupBox.Controls.Add(this.Send_IPAddress_textBox);
			this.Send_Connection_groupBox.Controls.Add(this.IPAddress_label);
			this.Send_Connection_groupBox.Controls.Add(this.Send_Port_textBox);
			this.Send_Connection_groupBox.Controls.Add(this.label2);
			this.Send_Connection_groupBox.Controls.Add(this.Protocol_label);
			this.Send_Connection_groupBox.Controls.Add(this.Send_Protocol_comboBox);
			this.Send_Connection_groupBox.Location = new System.Drawing.Point(12, 12);
			this.Send_Connection_groupBox.Name = "Send_Connection_groupBox";
			this.Send_Connection_groupBox.Size = new System.Drawing.Size(193, 199);
			this.Send_Connection_groupBox.TabIndex = 19;
			this.Send_Connection_groupBox.TabStop = false;
			this.Send_Connection_groupBox.Text = "Send Connection";
			// 
			// Send_Password_textBox
			// 
			this.Send_Password_textBox.Location = new System.Drawing.Point(70, 130);
			this.Send_Password_textBox.Name = "Send_Password_textBox";
			this.Send_Password_textBox.Size = new System.Drawing.Size(97, 20);
			this.Send_Password_textBox.TabIndex = 19;
			// 
			// Password_label
			// 
			this.Password_label.AutoSize = true;
			this.Password_label.Location = new System.Drawing.Point(11, 130);
			this.Password_label.Name = "Password_label";
			this.Password_label.Size = new System.Drawing.Size(53, 13);
			this.Password_label.TabIndex = 18;
			this.Password_label.Text = "Password";
			// 
			// Send_Username_textBox
			// 
			this.Send_Username_textBox.Location = new System.Drawing.Point(70, 104);
			this.Send_Username_textBox.Name = "Send_Username_textBox";
			this.Send_Username_textBox.Size = new System.Drawing.Size(97, 20);
			this.Send_Username_textBox.TabIndex = 17;
			// 
			// Username_label
			// 
			this.Username_label.AutoSize = true;
			this.Username_label.Location = new System.Drawing.Point(9, 104);
			this.Username_label.Name = "Username_label";
			this.Username_label.Size = new System.Drawing.Size(55, 13);
			this.Username_label.TabIndex = 16;
			this.Username_label.Text = "Username";
			// 
			// Send_IPAddress_textBox
			// 
			this.Send_IPAddress_textBox.Location = new System.Drawing.Point(70, 25);
			this.Send_IPAddress_textBox.Name = "Send_IPAddress_textBox";
			this.Send_IPAddress_textBox.Size = new System.Drawing.Size(114, 20);
			this.Send_IPAddress_textBox.TabIndex = 15;
			// 
			// IPAddress_label
			// 
			this.IPAddress_label.AutoSize = true;
			this.IPAddress_label.Location = new System.Drawing.Point(6, 32);
			this.IPAddress_label.Name = "IPAddress_label";
			this.IPAddress_label.Size = new System.Drawing.Size(58, 13);
			this.IPAddress_label.TabIndex = 14;
			this.IPAddress_label.Text = "IP Address";
			// 
			// Send_Port_textBox
			// 
			this.Send_Port_textBox.Location = new System.Drawing.Point(70, 78);
			this.Send_Port_textBox.Name = "Send_Port_textBox";
			this.Send_Port_textBox.Size = new System.Drawing.Size(56, 20);
			this.Send_Port_textBox.TabIndex = 13;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(38, 81);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Port";
			// 
			// Protocol_label
			// 
			this.Protocol_label.AutoSize = true;
			this.Protocol_label.Location = new System.Drawing.Point(18, 59);
			this.Protocol_label.Name = "Protocol_label";
			this.Protocol_label.Size = new System.Drawing.Size(46, 13);
			this.Protocol_label.TabIndex = 11;
			this.Protocol_label.Text = "Protocol";
			// 
			// Send_Protocol_comboBox
			// 
			this.Send_Protocol_comboBox.FormattingEnabled = true;
			this.Send_Protocol_comboBox.Location = new System.Drawing.Point(70, 51);
			this.Send_Protocol_comboBox.Name = "Send_Protocol_comboBox";
			this.Send_Protocol_comboBox.Size = new System.Drawing.Size(93, 21);
			this.Send_Protocol_comboBox.TabIndex = 10;
			// 
			// Send_Messages_groupBox
			// 
			this.Send_Messages_groupBox.Controls.Add(this.Send_Modem_textBox);
			this.Send_Messages_groupBox.Controls.Add(this.label15);
			this.Send_Messages_groupBox.Controls.Add(this.Send_toGroup_textBox);
			this.Send_Messages_groupBox.Controls.Add(this.label14);
			this.Send_Messages_groupBox.Controls.Add(this.Send_InsertIndex_checkBox);
			this.Send_Messages_groupBox.Controls.Add(this.label3);
			this.Send_Messages_groupBox.Controls.Add(this.Send_Enc_combobox);
			this.Send_Messages_groupBox.Controls.Add(this.Send_Priority_textbox);
			this.Send_Messages_groupBox.Controls.Add(this.label4);
			this.Send_Messages_groupBox.Controls.Add(this.Send_Interval_textBox);
			this.Send_Messages_groupBox.Controls.Add(this.Send_Interval_label);
			this.Send_Messages_groupBox.Controls.Add(this.Send_To_textBox);
			this.Send_Messages_groupBox.Controls.Add(this.To_label);
			this.Send_Messages_groupBox.Controls.Add(this.Send_Message_richTextBox);
			this.Send_Messages_groupBox.Controls.Add(this.Message_label);
			this.Send_Messages_groupBox.Location = new System.Drawing.Point(211, 12);
			this.Send_Messages_groupBox.Name = "Send_Messages_groupBox";
			this.Send_Messages_groupBox.Size = new System.Drawing.Size(288, 199);
			this.Send_Messages_groupBox.TabIndex = 21;
			this.Send_Messages_groupBox.TabStop = false;
			this.Send_Messages_groupBox.Text = "Send Messages";
			// 
			// Send_InsertIndex_checkBox
			// 
			this.Send_InsertIndex_checkBox.AutoSize = true;
			this.Send_InsertIndex_checkBox.Checked = true;
			this.Send_InsertIndex_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Send_InsertIndex_checkBox.Location = new System.Drawing.Point(174, 176);
			this.Send_InsertIndex_checkBox.Name = "Send_InsertIndex_checkBox";
			this.Send_InsertIndex_checkBox.Size = new System.Drawing.Size(105, 17);
			this.Send_InsertIndex_checkBox.TabIndex = 26;
			this.Send_InsertIndex_checkBox.Text = "Insert Test Index";
			this.Send_InsertIndex_checkBox.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(130, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 13);
			this.label3.TabIndex = 23;
			this.label3.Text = "Encoding";
			// 
			// Send_Enc_combobox
			// 
			this.Send_Enc_combobox.FormattingEnabled = true;
			this.Send_Enc_combobox.Location = new System.Drawing.Point(188, 68);
			this.Send_Enc_combobox.Name = "Send_Enc_combobox";
			this.Send_Enc_combobox.Size = new System.Drawing.Size(93, 21);
			this.Send_Enc_combobox.TabIndex = 22;
			this.Send_Enc_combobox.SelectedIndexChanged += new System.EventHandler(this.Send_Enc_combobox_SelectedIndexChanged);
			// 
			// Send_Priority_textbox
			// 
			this.Send_Priority_textbox.Location = new System.Drawing.Point(188, 43);
			this.Send_Priority_textbox.Name = "Send_Priority_textbox";
			this.Send_Priority_textbox.Size = new System.Drawing.Size(56, 20);
			this.Send_Priority_textbox.TabIndex = 21;
			this.Send_Priority_textbox.TextChanged += new System.EventHandler(this.Send_Priority_textbox_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(144, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 13);
			this.label4.TabIndex = 20;
			this.label4.Text = "Priority";
			// 
			// Send_Interval_textBox
			// 
			this.Send_Interval_textBox.Location = new System.Drawing.Point(82, 174);
			this.Send_Interval_textBox.Name = "Send_Interval_textBox";
			this.Send_Interval_textBox.Size = new System.Drawing.Size(34, 20);
			this.Send_Interval_textBox.TabIndex = 16;
			this.Send_Interval_textBox.Text = "10";
			this.Send_Interval_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Send_Interval_label
			// 
			this.Send_Interval_label.AutoSize = true;
			this.Send_Interval_label.Location = new System.Drawing.Point(6, 177);
			this.Send_Interval_label.Name = "Send_Interval_label";
			this.Send_Interval_label.Size = new System.Drawing.Size(70, 13);
			this.Send_Interval_label.TabIndex = 15;
			this.Send_Interval_label.Text = "Send Interval";
			// 
			// Send_To_textBox
			// 
			this.Send_To_textBox.Location = new System.Drawing.Point(29, 17);
			this.Send_To_textBox.Name = "Send_To_textBox";
			this.Send_To_textBox.Size = new System.Drawing.Size(250, 20);
			this.Send_To_textBox.TabIndex = 11;
			// 
			// To_label
			// 
			this.To_label.AutoSize = true;
			this.To_label.Location = new System.Drawing.Point(3, 20);
			this.To_label.Name = "To_label";
			this.To_label.Size = new System.Drawing.Size(20, 13);
			this.To_label.TabIndex = 10;
			this.To_label.Text = "To";
			// 
			// Send_Message_richTextBox
			// 
			this.Send_Message_richTextBox.Location = new System.Drawing.Point(6, 118);
			this.Send_Message_richTextBox.Name = "Send_Message_richTextBox";
			this.Send_Message_richTextBox.Size = new System.Drawing.Size(273, 50);
			this.Send_Message_richTextBox.TabIndex = 14;
			this.Send_Message_richTextBox.Text = "";
			// 
			// Message_label
			// 
			this.Message_label.AutoSize = true;
			this.Message_label.Location = new System.Drawing.Point(9, 102);
			this.Message_label.Name = "Message_label";
			this.Message_label.Size = new System.Drawing.Size(50, 13);
			this.Message_label.TabIndex = 12;
			this.Message_label.Text = "Message";
			// 
			// Send_Status_groupBox
			// 
			this.Send_Status_groupBox.Controls.Add(this.Send_StatusAutoScroll_checkBox);
			this.Send_Status_groupBox.Controls.Add(this.Send_Status_richTextBox);
			this.Send_Status_groupBox.Location = new System.Drawing.Point(607, 12);
			this.Send_Status_groupBox.Name = "Send_Status_groupBox";
			this.Send_Status_groupBox.Size = new System.Drawing.Size(314, 199);
			this.Send_Status_groupBox.TabIndex = 22;
			this.Send_Status_groupBox.TabStop = false;
			this.Send_Status_groupBox.Text = "Send Status";
			// 
			// Send_StatusAutoScroll_checkBox
			// 
			this.Send_StatusAutoScroll_checkBox.AutoSize = true;
			this.Send_StatusAutoScroll_checkBox.Checked = true;
			this.Send_StatusAutoScroll_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Send_StatusAutoScroll_checkBox.Location = new System.Drawing.Point(62, 176);
			this.Send_StatusAutoScroll_checkBox.Name = "Send_StatusAutoScroll_checkBox";
			this.Send_StatusAutoScroll_checkBox.Size = new System.Drawing.Size(108, 17);
			this.Send_StatusAutoScroll_checkBox.TabIndex = 19;
			this.Send_StatusAutoScroll_checkBox.Text = "Auto Scroll Down";
			this.Send_StatusAutoScroll_checkBox.UseVisualStyleBackColor = true;
			// 
			// Send_Status_richTextBox
			// 
			this.Send_Status_richTextBox.Location = new System.Drawing.Point(6, 19);
			this.Send_Status_richTextBox.Name = "Send_Status_richTextBox";
			this.Send_Status_richTextBox.ReadOnly = true;
			this.Send_Status_richTextBox.Size = new System.Drawing.Size(300, 151);
			this.Send_Status_richTextBox.TabIndex = 18;
			this.Send_Status_richTextBox.Text = "";
			this.Send_Status_richTextBox.TextChanged += new System.EventHandler(this.Send_Status_richTextBox_TextChanged);
			// 
			// Logs_groupBox
			// 
			this.Logs_groupBox.Controls.Add(this.Logs_ClearUnmatched_button);
			this.Logs_groupBox.Controls.Add(this.Logs_Unmatched_button);
			this.Logs_groupBox.Controls.Add(this.Logs_RecvFail_button);
			this.Logs_groupBox.Controls.Add(this.Logs_RecvMsgs_button);
			this.Logs_groupBox.Controls.Add(this.Logs_RecvLive_button);
			this.Logs_groupBox.Controls.Add(this.Logs_SendFail_button);
			this.Logs_groupBox.Controls.Add(this.Logs_SendMsgs_button);
			this.Logs_groupBox.Controls.Add(this.Logs_SendLive_button);
			this.Logs_groupBox.Controls.Add(this.Logs_View_label);
			this.Logs_groupBox.Controls.Add(this.Logs_Prefix_label);
			this.Logs_groupBox.Controls.Add(this.Logs_Prefix_textBox);
			this.Logs_groupBox.Controls.Add(this.Logs_Folder_label);
			this.Logs_groupBox.Controls.Add(this.Logs_Folder_textBox);
			this.Logs_groupBox.Controls.Add(this.Logs_Enable_checkBox);
			this.Logs_groupBox.Location = new System.Drawing.Point(283, 444);
			this.Logs_groupBox.Name = "Logs_groupBox";
			this.Logs_groupBox.Size = new System.Drawing.Size(217, 244);
			this.Logs_groupBox.TabIndex = 24;
			this.Logs_groupBox.TabStop = false;
			this.Logs_groupBox.Text = "Logs";
			// 
			// Logs_ClearUnmatched_button
			// 
			this.Logs_ClearUnmatched_button.Location = new System.Drawing.Point(100, 215);
			this.Logs_ClearUnmatched_button.Name = "Logs_ClearUnmatched_button";
			this.Logs_ClearUnmatched_button.Size = new System.Drawing.Size(107, 20);
			this.Logs_ClearUnmatched_button.TabIndex = 29;
			this.Logs_ClearUnmatched_button.Text = "Clear Unmatched";
			this.Logs_ClearUnmatched_button.UseVisualStyleBackColor = true;
			this.Logs_ClearUnmatched_button.Click += new System.EventHandler(this.Logs_ClearUnmatched_button_Click);
			// 
			// Logs_Unmatched_button
			// 
			this.Logs_Unmatched_button.Location = new System.Drawing.Point(6, 215);
			this.Logs_Unmatched_button.Name = "Logs_Unmatched_button";
			this.Logs_Unmatched_button.Size = new System.Drawing.Size(76, 20);
			this.Logs_Unmatched_button.TabIndex = 28;
			this.Logs_Unmatched_button.Text = "Unmatched";
			this.Logs_Unmatched_button.UseVisualStyleBackColor = true;
			this.Logs_Unmatched_button.Click += new System.EventHandler(this.Logs_Unmatched_button_Click);
			// 
			// Logs_RecvFail_button
			// 
			this.Logs_RecvFail_button.Location = new System.Drawing.Point(116, 170);
			this.Logs_RecvFail_button.Name = "Logs_RecvFail_button";
			this.Logs_RecvFail_button.Size = new System.Drawing.Size(71, 20);
			this.Logs_RecvFail_button.TabIndex = 27;
			this.Logs_RecvFail_button.Text = "Recv Fail";
			this.Logs_RecvFail_button.UseVisualStyleBackColor = true;
			this.Logs_RecvFail_button.Click += new System.EventHandler(this.Logs_RecvFail_button_Click);
			// 
			// Logs_RecvMsgs_button
			// 
			this.Logs_RecvMsgs_button.Location = new System.Drawing.Point(116, 144);
			this.Logs_RecvMsgs_button.Name = "Logs_RecvMsgs_button";
			this.Logs_RecvMsgs_button.Size = new System.Drawing.Size(71, 20);
			this.Logs_RecvMsgs_button.TabIndex = 26;
			this.Logs_RecvMsgs_button.Text = "Recv Msgs";
			this.Logs_RecvMsgs_button.UseVisualStyleBackColor = true;
			this.Logs_RecvMsgs_button.Click += new System.EventHandler(this.Logs_RecvMsgs_button_Click);
			// 
			// Logs_RecvLive_button
			// 
			this.Logs_RecvLive_button.Location = new System.Drawing.Point(116, 119);
			this.Logs_RecvLive_button.Name = "Logs_RecvLive_button";
			this.Logs_RecvLive_button.Size = new System.Drawing.Size(71, 20);
			this.Logs_RecvLive_button.TabIndex = 25;
			this.Logs_RecvLive_button.Text = "Recv Live";
			this.Logs_RecvLive_button.UseVisualStyleBackColor = true;
			this.Logs_RecvLive_button.Click += new System.EventHandler(this.Logs_RecvLive_button_Click);
			// 
			// Logs_SendFail_button
			// 
			this.Logs_SendFail_button.Location = new System.Drawing.Point(18, 170);
			this.Logs_SendFail_button.Name = "Logs_SendFail_button";
			this.Logs_SendFail_button.Size = new System.Drawing.Size(71, 20);
			this.Logs_SendFail_button.TabIndex = 24;
			this.Logs_SendFail_button.Text = "Send Fail";
			this.Logs_SendFail_button.UseVisualStyleBackColor = true;
			this.Logs_SendFail_button.Click += new System.EventHandler(this.Logs_SendFail_button_Click);
			// 
			// Logs_SendMsgs_button
			// 
			this.Logs_SendMsgs_button.Location = new System.Drawing.Point(17, 145);
			this.Logs_SendMsgs_button.Name = "Logs_SendMsgs_button";
			this.Logs_SendMsgs_button.Size = new System.Drawing.Size(71, 20);
			this.Logs_SendMsgs_button.TabIndex = 23;
			this.Logs_SendMsgs_button.Text = "Send Msgs";
			this.Logs_SendMsgs_button.UseVisualStyleBackColor = true;
			this.Logs_SendMsgs_button.Click += new System.EventHandler(this.Logs_SendMsgs_button_Click);
			// 
			// Logs_SendLive_button
			// 
			this.Logs_SendLive_button.Location = new System.Drawing.Point(17, 119);
			this.Logs_SendLive_button.Name = "Logs_SendLive_button";
			this.Logs_SendLive_button.Size = new System.Drawing.Size(71, 20);
			this.Logs_SendLive_button.TabIndex = 22;
			this.Logs_SendLive_button.Text = "Send Live";
			this.Logs_SendLive_button.UseVisualStyleBackColor = true;
			this.Logs_SendLive_button.Click += new System.EventHandler(this.Logs_SendLive_button_Click);
			// 
			// Logs_View_label
			// 
			this.Logs_View_label.AutoSize = true;
			this.Logs_View_label.Location = new System.Drawing.Point(67, 100);
			this.Logs_View_label.Name = "Logs_View_label";
			this.Logs_View_label.Size = new System.Drawing.Size(56, 13);
			this.Logs_View_label.TabIndex = 21;
			this.Logs_View_label.Text = "View Logs";
			// 
			// Logs_Prefix_label
			// 
			this.Logs_Prefix_label.AutoSize = true;
			this.Logs_Prefix_label.Location = new System.Drawing.Point(7, 73);
			this.Logs_Prefix_label.Name = "Logs_Prefix_label";
			this.Logs_Prefix_label.Size = new System.Drawing.Size(54, 13);
			this.Logs_Prefix_label.TabIndex = 20;
			this.Logs_Prefix_label.Text = "Log Prefix";
			// 
			// Logs_Prefix_textBox
			// 
			this.Logs_Prefix_textBox.Location = new System.Drawing.Point(67, 70);
			this.Logs_Prefix_textBox.Name = "Logs_Prefix_textBox";
			this.Logs_Prefix_textBox.Size = new System.Drawing.Size(140, 20);
			this.Logs_Prefix_textBox.TabIndex = 19;
			this.Logs_Prefix_textBox.Text = "nonpolling-";
			// 
			// Logs_Folder_label
			// 
			this.Logs_Folder_label.AutoSize = true;
			this.Logs_Folder_label.Location = new System.Drawing.Point(4, 47);
			this.Logs_Folder_label.Name = "Logs_Folder_label";
			this.Logs_Folder_label.Size = new System.Drawing.Size(57, 13);
			this.Logs_Folder_label.TabIndex = 18;
			this.Logs_Folder_label.Text = "Log Folder";
			// 
			// Logs_Folder_textBox
			// 
			this.Logs_Folder_textBox.Location = new System.Drawing.Point(67, 44);
			this.Logs_Folder_textBox.Name = "Logs_Folder_textBox";
			this.Logs_Folder_textBox.Size = new System.Drawing.Size(140, 20);
			this.Logs_Folder_textBox.TabIndex = 17;
			this.Logs_Folder_textBox.Text = "c:\\Captures\\";
			// 
			// Logs_Enable_checkBox
			// 
			this.Logs_Enable_checkBox.AutoSize = true;
			this.Logs_Enable_checkBox.Location = new System.Drawing.Point(9, 19);
			this.Logs_Enable_checkBox.Name = "Logs_Enable_checkBox";
			this.Logs_Enable_checkBox.Size = new System.Drawing.Size(85, 17);
			this.Logs_Enable_checkBox.TabIndex = 16;
			this.Logs_Enable_checkBox.Text = "Enable Logs";
			this.Logs_Enable_checkBox.UseVisualStyleBackColor = true;
			this.Logs_Enable_checkBox.CheckedChanged += new System.EventHandler(this.Logs_Enable_checkBox_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.Test_RecvPause_button);
			this.groupBox2.Controls.Add(this.Test_Unmatched_textBox);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.Test_RecvFail_textBox);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.Test_SendPause_button);
			this.groupBox2.Controls.Add(this.Test_ResetIndex_button);
			this.groupBox2.Controls.Add(this.Test_Reset_button);
			this.groupBox2.Controls.Add(this.Test_Recv_textBox);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.Test_Matched_textBox);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.Test_SentFail_textBox);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.Test_SentPass_textBox);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.Test_Cycle_textBox);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.Test_Start_button);
			this.groupBox2.Location = new System.Drawing.Point(12, 444);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(265, 244);
			this.groupBox2.TabIndex = 25;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Test Controls";
			// 
			// Test_RecvPause_button
			// 
			this.Test_RecvPause_button.Location = new System.Drawing.Point(143, 62);
			this.Test_RecvPause_button.Name = "Test_RecvPause_button";
			this.Test_RecvPause_button.Size = new System.Drawing.Size(101, 23);
			this.Test_RecvPause_button.TabIndex = 42;
			this.Test_RecvPause_button.Text = "Pause Recv";
			this.Test_RecvPause_button.UseVisualStyleBackColor = true;
			this.Test_RecvPause_button.Click += new System.EventHandler(this.Test_RecvPause_button_Click);
			// 
			// Test_Unmatched_textBox
			// 
			this.Test_Unmatched_textBox.Location = new System.Drawing.Point(74, 174);
			this.Test_Unmatched_textBox.Name = "Test_Unmatched_textBox";
			this.Test_Unmatched_textBox.ReadOnly = true;
			this.Test_Unmatched_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_Unmatched_textBox.TabIndex = 41;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(6, 176);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(62, 13);
			this.label13.TabIndex = 40;
			this.label13.Text = "Unmatched";
			// 
			// Test_RecvFail_textBox
			// 
			this.Test_RecvFail_textBox.Location = new System.Drawing.Point(203, 148);
			this.Test_RecvFail_textBox.Name = "Test_RecvFail_textBox";
			this.Test_RecvFail_textBox.ReadOnly = true;
			this.Test_RecvFail_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_RecvFail_textBox.TabIndex = 39;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(144, 151);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(52, 13);
			this.label12.TabIndex = 38;
			this.label12.Text = "Recv Fail";
			// 
			// Test_SendPause_button
			// 
			this.Test_SendPause_button.Location = new System.Drawing.Point(28, 62);
			this.Test_SendPause_button.Name = "Test_SendPause_button";
			this.Test_SendPause_button.Size = new System.Drawing.Size(101, 23);
			this.Test_SendPause_button.TabIndex = 37;
			this.Test_SendPause_button.Text = "Pause Send";
			this.Test_SendPause_button.UseVisualStyleBackColor = true;
			this.Test_SendPause_button.Click += new System.EventHandler(this.Test_SendPause_button_Click);
			// 
			// Test_ResetIndex_button
			// 
			this.Test_ResetIndex_button.Location = new System.Drawing.Point(143, 214);
			this.Test_ResetIndex_button.Name = "Test_ResetIndex_button";
			this.Test_ResetIndex_button.Size = new System.Drawing.Size(112, 20);
			this.Test_ResetIndex_button.TabIndex = 36;
			this.Test_ResetIndex_button.Text = "Reset Test Index";
			this.Test_ResetIndex_button.UseVisualStyleBackColor = true;
			this.Test_ResetIndex_button.Click += new System.EventHandler(this.Test_ResetIndex_button_Click);
			// 
			// Test_Reset_button
			// 
			this.Test_Reset_button.Location = new System.Drawing.Point(14, 214);
			this.Test_Reset_button.Name = "Test_Reset_button";
			this.Test_Reset_button.Size = new System.Drawing.Size(112, 20);
			this.Test_Reset_button.TabIndex = 35;
			this.Test_Reset_button.Text = "Reset Stats";
			this.Test_Reset_button.UseVisualStyleBackColor = true;
			this.Test_Reset_button.Click += new System.EventHandler(this.Test_Reset_button_Click);
			// 
			// Test_Recv_textBox
			// 
			this.Test_Recv_textBox.Location = new System.Drawing.Point(203, 122);
			this.Test_Recv_textBox.Name = "Test_Recv_textBox";
			this.Test_Recv_textBox.ReadOnly = true;
			this.Test_Recv_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_Recv_textBox.TabIndex = 34;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(144, 125);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 13);
			this.label11.TabIndex = 33;
			this.label11.Text = "Received";
			// 
			// Test_Matched_textBox
			// 
			this.Test_Matched_textBox.Location = new System.Drawing.Point(203, 174);
			this.Test_Matched_textBox.Name = "Test_Matched_textBox";
			this.Test_Matched_textBox.ReadOnly = true;
			this.Test_Matched_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_Matched_textBox.TabIndex = 32;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(144, 177);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(49, 13);
			this.label10.TabIndex = 31;
			this.label10.Text = "Matched";
			// 
			// Test_SentFail_textBox
			// 
			this.Test_SentFail_textBox.Location = new System.Drawing.Point(74, 148);
			this.Test_SentFail_textBox.Name = "Test_SentFail_textBox";
			this.Test_SentFail_textBox.ReadOnly = true;
			this.Test_SentFail_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_SentFail_textBox.TabIndex = 30;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(20, 151);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 13);
			this.label9.TabIndex = 29;
			this.label9.Text = "Sent Fail";
			// 
			// Test_SentPass_textBox
			// 
			this.Test_SentPass_textBox.Location = new System.Drawing.Point(74, 122);
			this.Test_SentPass_textBox.Name = "Test_SentPass_textBox";
			this.Test_SentPass_textBox.ReadOnly = true;
			this.Test_SentPass_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_SentPass_textBox.TabIndex = 28;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(13, 125);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(55, 13);
			this.label8.TabIndex = 27;
			this.label8.Text = "Sent Pass";
			// 
			// Test_Cycle_textBox
			// 
			this.Test_Cycle_textBox.Location = new System.Drawing.Point(138, 92);
			this.Test_Cycle_textBox.Name = "Test_Cycle_textBox";
			this.Test_Cycle_textBox.ReadOnly = true;
			this.Test_Cycle_textBox.Size = new System.Drawing.Size(55, 20);
			this.Test_Cycle_textBox.TabIndex = 26;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(99, 95);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(33, 13);
			this.label7.TabIndex = 25;
			this.label7.Text = "Cycle";
			// 
			// Test_Start_button
			// 
			this.Test_Start_button.Location = new System.Drawing.Point(28, 33);
			this.Test_Start_button.Name = "Test_Start_button";
			this.Test_Start_button.Size = new System.Drawing.Size(80, 23);
			this.Test_Start_button.TabIndex = 24;
			this.Test_Start_button.Text = "Start";
			this.Test_Start_button.UseVisualStyleBackColor = true;
			this.Test_Start_button.Click += new System.EventHandler(this.Test_Start_button_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.QMsg_Query_button);
			this.groupBox3.Controls.Add(this.QMsg_Last_button);
			this.groupBox3.Controls.Add(this.Send_MsgID_textBox);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Location = new System.Drawing.Point(503, 100);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(98, 111);
			this.groupBox3.TabIndex = 26;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Query Message";
			// 
			// QMsg_Query_button
			// 
			this.QMsg_Query_button.Location = new System.Drawing.Point(6, 43);
			this.QMsg_Query_button.Name = "QMsg_Query_button";
			this.QMsg_Query_button.Size = new System.Drawing.Size(66, 21);
			this.QMsg_Query_button.TabIndex = 25;
			this.QMsg_Query_button.Text = "Query Msg";
			this.QMsg_Query_button.UseVisualStyleBackColor = true;
			// 
			// QMsg_Last_button
			// 
			this.QMsg_Last_button.Location = new System.Drawing.Point(5, 70);
			this.QMsg_Last_button.Name = "QMsg_Last_button";
			this.QMsg_Last_button.Size = new System.Drawing.Size(66, 21);
			this.QMsg_Last_button.TabIndex = 24;
			this.QMsg_Last_button.Text = "Last Msg";
			this.QMsg_Last_button.UseVisualStyleBackColor = true;
			this.QMsg_Last_button.Click += new System.EventHandler(this.QMsg_Last_button_Click);
			// 
			// Send_MsgID_textBox
			// 
			this.Send_MsgID_textBox.Location = new System.Drawing.Point(49, 17);
			this.Send_MsgID_textBox.Name = "Send_MsgID_textBox";
			this.Send_MsgID_textBox.Size = new System.Drawing.Size(34, 20);
			this.Send_MsgID_textBox.TabIndex = 17;
			this.Send_MsgID_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(2, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Msg ID";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.Tools_QJobs_Query_button);
			this.groupBox4.Controls.Add(this.QJobs_priority_textbox);
			this.groupBox4.Location = new System.Drawing.Point(503, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(98, 82);
			this.groupBox4.TabIndex = 27;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Query Jobs";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 13);
			this.label6.TabIndex = 16;
			this.label6.Text = "Priority";
			// 
			// Tools_QJobs_Query_button
			// 
			this.Tools_QJobs_Query_button.Location = new System.Drawing.Point(25, 45);
			this.Tools_QJobs_Query_button.Name = "Tools_QJobs_Query_button";
			this.Tools_QJobs_Query_button.Size = new System.Drawing.Size(50, 20);
			this.Tools_QJobs_Query_button.TabIndex = 21;
			this.Tools_QJobs_Query_button.Text = "Query";
			this.Tools_QJobs_Query_button.UseVisualStyleBackColor = true;
			this.Tools_QJobs_Query_button.Click += new System.EventHandler(this.Tools_QJobs_Query_button_Click);
			// 
			// QJobs_priority_textbox
			// 
			this.QJobs_priority_textbox.Location = new System.Drawing.Point(50, 19);
			this.QJobs_priority_textbox.Name = "QJobs_priority_textbox";
			this.QJobs_priority_textbox.Size = new System.Drawing.Size(25, 20);
			this.QJobs_priority_textbox.TabIndex = 22;
			this.QJobs_priority_textbox.Text = "0";
			this.QJobs_priority_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// send_timer
			// 
			this.send_timer.Interval = 5000;
			this.send_timer.Tick += new System.EventHandler(this.send_timer_Tick);
			// 
			// unmatched_log_timer
			// 
			this.unmatched_log_timer.Enabled = true;
			this.unmatched_log_timer.Interval = 60000;
			this.unmatched_log_timer.Tick += new System.EventHandler(this.unmatched_log_timer_Tick);
			// 
			// Send_toGroup_textBox
			// 
			this.Send_toGroup_textBox.Location = new System.Drawing.Point(6, 78);
			this.Send_toGroup_textBox.Name = "Send_toGroup_textBox";
			this.Send_toGroup_textBox.Size = new System.Drawing.Size(110, 20);
			this.Send_toGroup_textBox.TabIndex = 28;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(9, 63);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(36, 13);
			this.label14.TabIndex = 27;
			this.label14.Text = "Group";
			// 
			// Send_Modem_textBox
			// 
			this.Send_Modem_textBox.Location = new System.Drawing.Point(188, 92);
			this.Send_Modem_textBox.Name = "Send_Modem_textBox";
			this.Send_Modem_textBox.Size = new System.Drawing.Size(56, 20);
			this.Send_Modem_textBox.TabIndex = 30;
			this.Send_Modem_textBox.TextChanged += new System.EventHandler(this.Send_Modem_textBox_TextChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(140, 95);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(42, 13);
			this.label15.TabIndex = 29;
			this.label15.Text = "Modem";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(933, 700);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.Logs_groupBox);
			this.Controls.Add(this.Send_Status_groupBox);
			this.Controls.Add(this.Send_Messages_groupBox);
			this.Controls.Add(this.Send_Connection_groupBox);
			this.Controls.Add(this.Recv_Server_groupBox);
			this.Controls.Add(this.Messages_dataGridView);
			this.Controls.Add(this.pelneFenLog_label);
			this.Controls.Add(this.Recv_ShowRawMsg_richTextBox);
			this.Name = "MainForm";
			this.Text = "pelneFen Receive API Polling Mode";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.Messages_dataGridView)).EndInit();
			this.Recv_Server_groupBox.ResumeLayout(false);
			this.Recv_Server_groupBox.PerformLayout();
			this.Send_Connection_groupBox.ResumeLayout(false);
			this.Send_Connection_groupBox.PerformLayout();
			this.Send_Messages_groupBox.ResumeLayout(false);
			this.Send_Messages_groupBox.PerformLayout();
			this.Send_Status_groupBox.ResumeLayout(false);
			this.Send_Status_groupBox.PerformLayout();
			this.Logs_groupBox.ResumeLayout(false);
			this.Logs_groupBox.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// Combo items must be added after InitializeComponent and before Update_Send_Dialogs and
		/// Recv_UpdateDialogs, because both select items by index.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			Send_Protocol_comboBox.Items.Add("HTTP");
			Send_Protocol_comboBox.Items.Add("TCP");
			Send_Protocol_comboBox.SelectedIndex = 0;
			Send_Enc_combobox.Items.Add("ASCII");
			Send_Enc_combobox.Items.Add("Extended ASCII");
			Send_Enc_combobox.Items.Add("Unicode");
			Send_Enc_combobox.SelectedIndex = 0;
			Update_Send_Dialogs();
			Recv_Protocol_comboBox.Items.Add("HTTP");
			Recv_Protocol_comboBox.Items.Add("TCP");
			Recv_Protocol_comboBox.SelectedIndex = 0;
			Recv_UpdateDialogs();
			// Allocates slots 0 to 60; the receive table fills at most slots 1 to 50.
			for(int i=0; i<61; i++)
			{
				Recv_SMS_Log[i] = new iSMSmessage();
			}
			// Both servers call the same handler, which picks the server to read from by
			// Recv_isHTTP.
			theTCPserver.SetEventHandler(new TCPserver.MsgHandler(pelneFen_MsgHandler));
			theHTTPserver.SetEventHandler(new HTTPServer.MsgHandler(pelneFen_MsgHandler));
			// Fills the counter boxes and sets the state of the log controls before the form
			// shows.
			Test_Update_Logs();
			Logs_UpdateDialog();
		}
		
		/// <summary>
		/// Copies every counter into its read-only box; it runs on the UI thread each second from
		/// recv_timer and after each send.
		/// </summary>
		void Test_Update_Logs()
		{
			Test_Cycle_textBox.Text = Cycle_Count.ToString();
			Test_SentPass_textBox.Text = Send_Pass_Count.ToString();
			Test_SentFail_textBox.Text = Send_Fail_Count.ToString();
			Test_Recv_textBox.Text = Recv_Count.ToString();
			Test_RecvFail_textBox.Text = Recv_Fail_Count.ToString();
			Test_Matched_textBox.Text = Recv_Matched_Count.ToString();
			Test_Unmatched_textBox.Text = Send_Unmatched_Count.ToString();
		}
		
		/// <summary>
		/// Pushes the receive settings into the controls. Selecting the protocol raises
		/// Protocol_comboBox_SelectedIndexChanged, which decides whether the domain box is enabled.
		/// </summary>
		void Recv_UpdateDialogs()
		{
			if(Recv_isHTTP)
			{
				Recv_Protocol_comboBox.SelectedIndex = 0;
			}
			else
			{
				Recv_Protocol_comboBox.SelectedIndex = 1;
			}
			Recv_Port_textBox.Text = Recv_Port.ToString();
			Recv_Domain_textBox.Text = Recv_Domain;
		}
		//This ishandleling messages from pelneFen 
		public void pelneFen_MsgHandler()
		{
			// Reads the raw delivery from whichever server Recv_isHTTP selects; that flag changes
			// only when receiving resumes, so it matches the running server.
			string TheMessages;
			
			if(Recv_isHTTP)
			{
				TheMessages = theHTTPserver.iSMSresponse;
			}
			else
			{
				TheMessages = theTCPserver.iSMSresponse;
			}
			
			// The raw delivery is logged before parsing, so it is kept even when no message parses
			// out of it.
			if(logs_enable)
			{
				if(logs_recvlive_name.Length > 0)
				{
					DateTime timeStamp = DateTime.Now;
					Logger(logs_recvlive_name, "[" + timeStamp + "]" + "\r\n" + TheMessages + "\r\n\r\n");
				}
			}
			// ParseMessages returns the number parsed. Zero or less skips the loop and leaves
			// Recv_Update_Table alone, so the grid is not redrawn.
			int iParsedMessages = doParseMsg.ParseMessages(TheMessages);
			if(iParsedMessages > 0)
			{
				// Entries are numbered from 1 up to the count returned.
				for(int i=1; i<=iParsedMessages; i++)
				{
					iSMSmessage nMsg = doParseMsg.GetParsedSMS(i);
					// Counts every parsed message, including those flagged as errors; those are
					// still matched against the buffer below.
					Recv_Count++;
					
					string NewEntry="";
					// Fields are joined with Delim in a fixed order (time before date), with the
					// text wrapped in MsgHeader and MsgFooter. The same NewEntry is reused for the
					// fail log.
					if(logs_enable)
					{
						DateTime timeStamp = DateTime.Now;
						NewEntry = "[" + timeStamp + "]" + Delim;
						if(Recv_isHTTP)
						{
							NewEntry = NewEntry + "HTTP";
						}
						else
						{
							NewEntry = NewEntry + "TCP";
						}
						NewEntry = NewEntry + Delim + nMsg.MessageIndex.ToString() + Delim;
						NewEntry = NewEntry + nMsg.ModemInfo + Delim;
						NewEntry = NewEntry + nMsg.SenderNumber + Delim;
						NewEntry = NewEntry + nMsg.Time + Delim;
						NewEntry = NewEntry + nMsg.Date + Delim;
						NewEntry = NewEntry + nMsg.EncodingFlag + Delim;
						NewEntry = NewEntry + MsgHeader + nMsg.Message + MsgFooter;
						if(logs_recvmsg_name.Length > 0)
						{
							Logger(logs_recvmsg_name, NewEntry);
						}
					}
					// Only error-free messages reach the grid. The copy is made under Recv_Lock
					// because the UI thread redraws from the same slots.
					if(nMsg.Error == false)
					{	
						lock(Recv_Lock) Addto_Recv_SMS_Log(nMsg);
					}
					// see if we have a match
					lock(Recv_Lock)
					{
						// Example: with a buffer of
						// "[msgtxt]TestSMS1[/msgtxt][msgtxt]TestSMS2[/msgtxt]" and a received
						// "TestSMS2", the search finds index 25 (8 + 8 + 9) and 25 characters are
						// removed, leaving the first entry. A received "TestSMS1" would not match
						// "[msgtxt]TestSMS10[/msgtxt]", because the footer must follow directly.
						int InsertedIndex = Send_Unmatched_Buffer.IndexOf(MsgHeader + nMsg.Message + MsgFooter);
						if(InsertedIndex > -1)
						{
							// Only the copy found is removed, so each copy sent again matches once.
							Send_Unmatched_Buffer = Send_Unmatched_Buffer.Remove(InsertedIndex, (MsgHeader + nMsg.Message + MsgFooter).Length);
							Send_Unmatched_Count--;
							Recv_Matched_Count++;
						}
						else
						{  //log fail
							// A text not in the buffer counts as a receive failure, and so does
							// one whose copies have all been matched already.
							Recv_Fail_Count++;
							if(logs_enable)
							{
								if(logs_recvfail_name.Length > 0)
								{
									NewEntry = NewEntry + Delim + "no match found";
									Logger(logs_recvfail_name, NewEntry);
								}
							}
						}
					}
				}
				// Only signals the UI; Recv_Timer_Tick redraws the grid on the UI thread.
				Recv_Update_Table = true;
			}
		}
		
		/// <summary>
		/// Resets the count and clears slots 0 to 60 in place; callers hold Recv_Lock.
		/// </summary>
		private void Clear_Recv_SMS_Log()
		{
			// clear the log
			Recv_Table_NumberOfMessages = 0;
			for(int i=0; i<61; i++)
			{
				Recv_SMS_Log[i].Clear();
			}
		}
		
		/// <summary>
		/// Callers hold Recv_Lock. It writes into the slot object already in the array rather than
		/// putting a new object there.
		/// </summary>
		private void Addto_Recv_SMS_Log(iSMSmessage addSMS)
		{
			// add a message to the end of the log
			// if this is more than 50 records - Clear_Recv_SMS_Log
			Recv_Table_NumberOfMessages++; // start at 1
			// The 50th message lands in slot 50; the 51st clears every slot and lands in slot 1,
			// so the grid starts over instead of dropping its oldest rows one at a time.
			if(Recv_Table_NumberOfMessages > 50)
			{
				Clear_Recv_SMS_Log();
				Recv_Table_NumberOfMessages = 1;
			}
			Recv_SMS_Log[Recv_Table_NumberOfMessages].MessageIndex = addSMS.MessageIndex;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].pelneFen_Message = addSMS.pelneFen_Message;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].Error = addSMS.Error;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].ModemInfo = addSMS.ModemInfo;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].SenderNumber = addSMS.SenderNumber;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].Date = addSMS.Date;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].Time = addSMS.Time;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].EncodingFlag = addSMS.EncodingFlag;
			Recv_SMS_Log[Recv_Table_NumberOfMessages].Message = addSMS.Message;
		}
		
		private void ClearTable()
		{
			// clear the table
			Messages_dataGridView.Rows.Clear();
		}
		
		/// <summary>
		/// Appends one row and fills it by index, so MsgRow must be the new row's index;
		/// Update_SMSTable ensures this by clearing the grid first and adding rows in order. Column
		/// 0 shows MsgRow + 1, which is the slot number.
		/// </summary>
		private void AddSMStoTable(iSMSmessage addSMS, int MsgRow)
		{
			Messages_dataGridView.Rows.Add(1);
			Messages_dataGridView.Rows[MsgRow].Cells[0].Value = (MsgRow + 1);
			Messages_dataGridView.Rows[MsgRow].Cells[1].Value = addSMS.MessageIndex;
			Messages_dataGridView.Rows[MsgRow].Cells[2].Value = addSMS.ModemInfo;
			// Leading '+' characters are removed for display only; the slot keeps the number as
			// received.
			if(addSMS.SenderNumber.StartsWith("+"))
			{
				Messages_dataGridView.Rows[MsgRow].Cells[3].Value = addSMS.SenderNumber.TrimStart("+".ToCharArray());
			}
			else
			{
				Messages_dataGridView.Rows[MsgRow].Cells[3].Value = addSMS.SenderNumber;
			}
			Messages_dataGridView.Rows[MsgRow].Cells[4].Value = addSMS.Date;
			Messages_dataGridView.Rows[MsgRow].Cells[5].Value = addSMS.Time;
			Messages_dataGridView.Rows[MsgRow].Cells[6].Value = addSMS.EncodingFlag;
			Messages_dataGridView.Rows[MsgRow].Cells[7].Value = addSMS.Message;
		}
		
		/// <summary>
		/// Rebuilds the whole grid from the slots on every call; callers hold Recv_Lock.
		/// </summary>
		private void Update_SMSTable()
		{
			// Saved before clearing so that, with auto scroll off, a user reviewing older rows
			// keeps the same position; it is -1 when the grid has no rows.
			int CurrenRow = Messages_dataGridView.FirstDisplayedScrollingRowIndex;
			ClearTable();
			if(Recv_Table_NumberOfMessages < 1)
			{
				return;
			}
			
			for(int i=1; i<=Recv_Table_NumberOfMessages; i++)
			{
				AddSMStoTable(Recv_SMS_Log[i], i-1);
			}
			if(AutoScroll_checkBox.Checked == true)
			{
				// With auto scroll on, the last row goes to the top of the view; for example, 12
				// messages give row index 11.
				Messages_dataGridView.FirstDisplayedScrollingRowIndex = Recv_Table_NumberOfMessages - 1;
			}
			else
			{
				if(CurrenRow>=0)
				{
					if(CurrenRow < Messages_dataGridView.RowCount)
					{
						Messages_dataGridView.FirstDisplayedScrollingRowIndex = CurrenRow; // hold the position for review
					}
				}
			}
		}
		

		/// <summary>
		/// Closes only the server selected by Recv_isHTTP, which is the one Recv_doResume last
		/// started.
		/// </summary>
		void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{	
			if(Recv_isHTTP)
			{
				theHTTPserver.CloseServer();
			}
			else
			{
				theTCPserver.CloseServer();
			}
		}
		
		/// <summary>
		/// The domain is used only in the HTTP listener prefix; the TCP server is started with the
		/// port alone.
		/// </summary>
		void Protocol_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if((string)Recv_Protocol_comboBox.SelectedItem == "HTTP")
			{
				Recv_Domain_textBox.Enabled = true;
			}
			else
			{
				Recv_Domain_textBox.Enabled = false;
			}
		}	
		/// <summary>
		/// Grid row r shows slot r + 1, so the raw text of the clicked row is read from that slot.
		/// </summary>
		void Messages_dataGridView_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			// we want to view the raw message
			int pelneFen_Index = e.RowIndex + 1;
			Recv_ShowRawMsg_richTextBox.Text = "\npelneFen sent the Message:\n" + Recv_SMS_Log[pelneFen_Index].pelneFen_Message;
		}
		
		void Recv_Timer_Tick(object sender, System.EventArgs e)
		{
			// The flag is cleared before the redraw, so a delivery during it shows on the next tick.
			// The counters are refreshed every second whether or not the table changed.
			if(Recv_Update_Table == true)
			{
				Recv_Update_Table = false;
				lock(Recv_Lock) Update_SMSTable();
			}
			Test_Update_Logs();
		}
		
		void MainForm_Resize(object sender, System.EventArgs e)
		{
		} 
		
		/// <summary>
		/// Ignored while a test runs; Logs_UpdateDialog also disables the checkbox during a run.
		/// </summary>
		void Logs_Enable_checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(test_running)
			{
				return;
			}
			if(Logs_Enable_checkBox.Checked)
			{	
				logs_enable = true;
			}
			else
			{
				logs_enable = false;
			}
			Logs_UpdateDialog();
		}
		
		/// <summary>
		/// Rewrites the folder and prefix boxes from the fields, so text typed there and not yet
		/// taken by Start is replaced whenever this runs. During a test the location fields stay
		/// locked, but the view buttons remain usable if logging is on.
		/// </summary>
		void Logs_UpdateDialog()
		{
			Logs_Folder_textBox.Text = logs_folder;
			Logs_Prefix_textBox.Text = logs_prefix;
			if(logs_enable == false)
			{
				Logs_Folder_label.Enabled = false;
				Logs_Folder_textBox.Enabled = false;
				Logs_Prefix_label.Enabled = false;
				Logs_Prefix_textBox.Enabled = false;
				Logs_View_label.Enabled = false;
				Logs_SendLive_button.Enabled = false;
				Logs_SendMsgs_button.Enabled = false;
				Logs_SendFail_button.Enabled = false;
				Logs_RecvLive_button.Enabled = false;
				Logs_RecvMsgs_button.Enabled = false;
				Logs_RecvFail_button.Enabled = false;
				Logs_Unmatched_button.Enabled = false;
				Logs_ClearUnmatched_button.Enabled = false;
				if(test_running)
				{
					Logs_Enable_checkBox.Enabled = false;
				}
				else
				{
					Logs_Enable_checkBox.Enabled = true;
				}
			}
			else
			{ //logs_enable  == true;
				if(test_running)
				{
					Logs_Enable_checkBox.Enabled = false;
					Logs_Folder_label.Enabled = false;
					Logs_Folder_textBox.Enabled = false;
					Logs_Prefix_label.Enabled = false;
					Logs_Prefix_textBox.Enabled = false;
					Logs_View_label.Enabled = true;
					Logs_SendLive_button.Enabled = true;
					Logs_SendMsgs_button.Enabled = true;
					Logs_SendFail_button.Enabled = true;
					Logs_RecvLive_button.Enabled = true;
					Logs_RecvMsgs_button.Enabled = true;
					Logs_RecvFail_button.Enabled = true;
					Logs_Unmatched_button.Enabled = true;
					Logs_ClearUnmatched_button.Enabled = true;
				}
				else
				{
					Logs_Enable_checkBox.Enabled = true;
					Logs_Folder_label.Enabled = true;
					Logs_Folder_textBox.Enabled = true;
					Logs_Prefix_label.Enabled = true;
					Logs_Prefix_textBox.Enabled = true;
					Logs_View_label.Enabled = true;
					Logs_SendLive_button.Enabled = true;
					Logs_SendMsgs_button.Enabled = true;
					Logs_SendFail_button.Enabled = true;
					Logs_RecvLive_button.Enabled = true;
					Logs_RecvMsgs_button.Enabled = true;
					Logs_RecvFail_button.Enabled = true;
					Logs_Unmatched_button.Enabled = true;
					Logs_ClearUnmatched_button.Enabled = true;
				}
			}
		}
		
		/// <summary>
		/// Pushes the send fields into the controls; it is called only from the constructor.
		/// </summary>
		void Update_Send_Dialogs()
		{
			Send_IPAddress_textBox.Text = Send_IPAddress;
			Send_Port_textBox.Text = Send_Port;
			Send_Username_textBox.Text = Send_Username;
			Send_Password_textBox.Text = Send_Password;
			if(Send_isHTTP)
			{
				Send_Protocol_comboBox.SelectedIndex = 0;
			}
			else
			{
				Send_Protocol_comboBox.SelectedIndex = 1;
			}
			Send_To_textBox.Text = Send_To;
			Send_toGroup_textBox.Text = Send_toGroup;
			Send_Priority_textbox.Text = Send_Priority.ToString();
			Send_Modem_textBox.Text = Send_Modem;
			// When Send_Encoding is 0, the selection of index 0 made by the constructor stays in
			// place.
			if(Send_Encoding >0 && Send_Encoding < Send_Enc_combobox.MaxDropDownItems) // three entries 0 to 2
			{
				Send_Enc_combobox.SelectedIndex = Send_Encoding;
			}
			Send_Interval_textBox.Text = Send_Interval.ToString();
			Send_Message_richTextBox.Text = Send_SMSText;
		}
		
		/// <summary>
		/// Stopping clears test_running first, then pauses both sides and disables both pause
		/// buttons. Starting resets Cycle_Count, takes the log folder and prefix from their boxes,
		/// and resumes sending before receiving, so the first message goes out before the receive
		/// server starts.
		/// </summary>
		void Test_Start_button_Click(object sender, System.EventArgs e)
		{
			if(test_running == true)
			{
				test_running = false;
				Send_doPause();
				Test_SendPause_button.Enabled = false;
				Recv_doPause();
				Test_RecvPause_button.Enabled = false;
				Test_Start_button.Text = "Start";
			}
			else
			{
				Cycle_Count = 0;
				Test_SendPause_button.Enabled = true;
				Test_RecvPause_button.Enabled = true;
				test_running = true;
				Test_Start_button.Text = "Stop";
				logs_folder = Logs_Folder_textBox.Text;
				logs_prefix = Logs_Prefix_textBox.Text;
				
				Send_doResume();
				Recv_doResume();
				
			} // test_running
		}

		/// <summary>
		/// One send cycle, run once by Send_doResume and then on each send_timer tick; it relies on
		/// the Send_Request_String and TCP target set there.
		/// </summary>
		void do_tick()
		{  // we are here when we send a message
			string entrystring = "";
			Cycle_Count++;
			Test_Index_Count++;
			string response = "";
			// The text is reread from the box on every cycle. With Insert Test Index on, the index
			// is appended, so "TestSMS" on index 7 becomes "TestSMS7".
			Send_SMSText = Send_Message_richTextBox.Text;
			if(Send_InsertIndex_checkBox.Checked)
			{
				Send_SMSText = Send_SMSText + Test_Index_Count;
			}
			// add specific macros
			Send_SMSText = Send_SMSText.Replace("[count]", Test_Index_Count.ToString()); 
			
			// For HTTP sends in ASCII or Extended ASCII, enc_message returns the URL-encoded
			// form, which the request carries. Send_SMSText keeps the text as typed for the logs
			// and the unmatched buffer.
			string enc_to_send = enc_message(Send_SMSText);
			
			// Both paths send the prefix plus the encoded text; the TCP path adds a CR LF line
			// ending.
			if(Send_isHTTP)
			{
				entrystring = "Message sent to pelneFen:\n" + Send_Request_String + enc_to_send;
				response = Send_HTTP_Sender.SendHTTPMessage(Send_Request_String + enc_to_send);
			}
			else
			{
				entrystring = "Message sent to pelneFen:\n" + Send_Request_String + enc_to_send;
				response = Send_TCP_Sender.SendTCPMessage(Send_tcpIPAddress, Send_tcpPort, Send_Request_String + enc_to_send + "\r\n");
			}
			entrystring += "\n\npelneFen Send Response: " + response;
			Send_Status_richTextBox.AppendText(entrystring);
			if(logs_enable)
			{
				if(logs_sendlive_name.Length > 0)
				{
					// The password is masked before the live log is written; the status box keeps
					// it as sent.
					Logger(logs_sendlive_name, entrystring.Replace("passwd=" + Send_Password, "passwd=****"));
				}
			}
			DateTime timeStamp = DateTime.Now;
			string trim_response = response;
			// Responses longer than two characters lose their last two before going into the log
			// line; shorter responses are kept whole.
			if(response.Length > 2)
			{
				trim_response = response.Substring(0, response.Length - 2);
			}
			string messagestring = "[" + timeStamp + "]" + Delim + Send_To + Delim + Send_toGroup +  Delim + MsgHeader + Send_SMSText + MsgFooter + Delim + trim_response;
			// ParseID returns the new message ID, or a negative value on failure; for -2 the
			// parser can also give an error description.
			int newSMS_ID_or_Error = Send_Response_Parser.ParseID(response);
			if(newSMS_ID_or_Error < 0)
			{
				Send_Fail_Count++;
				if(logs_enable)
				{
					if(logs_sendfail_name.Length > 0)
					{
						Logger(logs_sendfail_name, messagestring);
					}
				}
				Send_Status_richTextBox.AppendText("\nFailed to to send SMS to pelneFen");
				if(newSMS_ID_or_Error == -2)
				{
					string iSMSerror = Send_Response_Parser.GetErrorDesc(response);
					Send_Status_richTextBox.AppendText("\n" + iSMSerror);
				}
			}
			else
			{
				Send_Pass_Count++;
				if(logs_enable)
				{
					if(logs_sendmsg_name.Length > 0)
					{
						Logger(logs_sendmsg_name, messagestring);
					}
				}
				Send_Status_richTextBox.AppendText("\nSMS ID=" + newSMS_ID_or_Error);
				Send_LastMsgID = newSMS_ID_or_Error.ToString();
				// Only accepted sends go into the buffer, so failed sends are never expected back.
				// The lock is needed because the server thread cuts texts out of the same string.
				lock(Recv_Lock)
				{
					Send_Unmatched_Count++;
					Send_Unmatched_Buffer = Send_Unmatched_Buffer + MsgHeader + Send_SMSText + MsgFooter;
				}
			}
			Test_Update_Logs();	
		}
		
		void send_timer_Tick(object sender, System.EventArgs e)
		{ // this is the send timer (overall cycle)
			if(test_running == false)
			{
				return;
			}
			// Only Send_doResume enables send_timer, once every send field has passed its check.
			if(send_paused)
			{
				return;
			}
			do_tick();
		}
		
		/// <summary>
		/// Builds and sends a queryjobs request from the current connection boxes and leaves the
		/// send timer alone. It sets Send_isHTTP and, for TCP, Send_tcpIPAddress and Send_tcpPort,
		/// which do_tick also reads.
		/// </summary>
		void Tools_QJobs_Query_button_Click(object sender, System.EventArgs e)
		{ // we want to build a message
			if((string)Send_Protocol_comboBox.SelectedItem == "HTTP")
			{
				Send_isHTTP = true;
			}
			else
			{
				Send_isHTTP = false;
			}
		    string IpAddress = Send_IPAddress_textBox.Text;
		    // Fields are checked by length only, and the first one that fails ends the query with
		    // a note in the status box. Here the username needs one character, while Send_doResume
		    // asks for four.
		    if(IpAddress.Length < 4)
			{
				Send_Status_richTextBox.AppendText("Please enter the pelneFen IP Address");
				return;
			}
			string Port = Send_Port_textBox.Text;
			if(Port.Length > 0)
			{
				Port = ":" + Port;
			}
			else
			{
				Send_Status_richTextBox.AppendText("Please enter a Port number");
				return;
			}
			string user = Send_Username_textBox.Text;
			if(user.Length > 0)
			{
				user = "user=" + user;
			}
			else
			{
				Send_Status_richTextBox.AppendText("Please enter a Username");
				return;
			}
			string pass = Send_Password_textBox.Text;
			if(pass.Length > 0)
			{
				pass = "&passwd=" + pass;
			}
			else
			{
				Send_Status_richTextBox.AppendText("Please enter a Password");
				return;
			}
			string priority = QJobs_priority_textbox.Text;
			if(priority.Length > 0)
			{
				priority = "&priority=" + priority;
			}
			else
			{
				// An empty priority box sends priority 0.
				priority = "&priority=0";
			}
			string the_message_to_send;
			if(Send_isHTTP)
			{ // http://host:port/queryjobs?user=...&passwd=...&priority=0
				the_message_to_send = "http://" + IpAddress + Port + "/queryjobs?" + user + pass + priority;
			}
			else
			{ //QUERYJOBS user=pelneFen&passwd=pass&priority=0
			  // tcp messages have a hard return CR LF at the end
				the_message_to_send = "/queryjobs?" + user + pass + priority + "\r\n";
				Send_tcpIPAddress = IpAddress;
				try
				{
					// The port was checked only for length above, so a non-numeric value is caught
					// here.
					Send_tcpPort = Convert.ToInt32(Send_Port_textBox.Text, 10);
				}
				catch
				{
					Send_Status_richTextBox.AppendText("Please enter a Port number");
					return;
				}
			} //last set of parameters
			string responseString;
			if(Send_isHTTP)
			{
				Send_Status_richTextBox.AppendText("Query Jobs:\n"+the_message_to_send);
				responseString = Send_HTTP_Sender.SendHTTPMessage(the_message_to_send);
			}
			else
			{
				Send_Status_richTextBox.AppendText("Query Jobs:\n"+the_message_to_send);
				responseString = Send_TCP_Sender.SendTCPMessage(Send_tcpIPAddress, Send_tcpPort, the_message_to_send);
			}
			Send_Status_richTextBox.AppendText("\n\npelneFen Query Jobs Response: " + responseString);
		}
		
		/// <summary>
		/// Turns the typed text into what follows "&amp;text=": hex codes for Unicode, URL encoding
		/// for the ASCII options over HTTP, and the text unchanged for the ASCII options over TCP.
		/// An empty text returns "".
		/// </summary>
		private string enc_message(string enc_smsText)
		{
			// check encoding used, update if needed
			if(enc_smsText.Length <1)
			{
				return "";
			}
			//now fix the enc if needed
			if(Send_Enc_combobox.SelectedIndex == 2)
			{
				// so convert this to unicode
				Send_encBytes = unicode.GetBytes(enc_smsText);
				// Example: "AB" gives UTF-16 bytes 41 00 42 00, BitConverter writes "41-00-42-00",
				// removing "-00" leaves "41-42", and swapping the dash gives "41;42".
				string string_to_return = BitConverter.ToString(Send_encBytes);
				string_to_return = string_to_return.Replace("-00","");
				string_to_return = string_to_return.Replace("-",";");
				enc_smsText = string_to_return;
			}
			
			//So we want to fix %20 when Send_Enc_combobox.SelectedIndex != 2 and Send_isHTTP
			if(Send_isHTTP)
			{
				if(Send_Enc_combobox.SelectedIndex != 2)
				{
					// UrlEncode with ISO-8859-1 writes a space as '+' and other reserved or
					// non-ASCII characters as %XX of their single byte, so "a b&c" becomes
					// "a+b%26c".
					enc_smsText = HttpUtility.UrlEncode(enc_smsText, System.Text.Encoding.GetEncoding("ISO-8859-1"));
				}
			}
			return enc_smsText;
		}
		
		/// <summary>
		/// Copies the ID of the last accepted send; it stays empty until a send succeeds.
		/// </summary>
		void QMsg_Last_button_Click(object sender, System.EventArgs e)
		{
			Send_MsgID_textBox.Text = Send_LastMsgID;
		}
		
		/// <summary>
		/// Resets the counters only. Test_Index_Count and the unmatched buffer are kept, so texts
		/// still in the buffer can match later, and each such match still lowers
		/// Send_Unmatched_Count.
		/// </summary>
		void Test_Reset_button_Click(object sender, System.EventArgs e)
		{
			Cycle_Count = 0;
			Send_Pass_Count = 0;
			Send_Fail_Count = 0;
			Recv_Count = 0;
			Recv_Fail_Count = 0;
			Recv_Matched_Count = 0;
			Send_Unmatched_Count = 0;
		}
		
		void Test_ResetIndex_button_Click(object sender, System.EventArgs e)
		{
			Test_Index_Count = 0;
		}
		
		/// <summary>
		/// Appends one line to folder + prefix + File_Name, for example "c:\Captures\" +
		/// "nonpolling-" + "sendlive.log". The file is opened and closed on each call, and a write
		/// failure is only reported on the console, so the test carries on.
		/// </summary>
		private void Logger(string File_Name, string EntryString)
		{
			if(logs_enable == false)
			{
				return;
			}
			
			if(File_Name.Length < 1)
			{
				return;
			}
			
			string MyFile = logs_folder + logs_prefix + File_Name;
			try
			{
				using (StreamWriter sw = new StreamWriter(MyFile, true))
				{
					sw.WriteLine(EntryString);
					sw.Close();
				}
    		}
			catch(Exception)
			{
				Console.WriteLine("Error writing to log file: " + MyFile);
			}
		}
		
		/// <summary>
		/// Closes the running server and unlocks the receive settings, so a new protocol or port
		/// can be chosen before resuming.
		/// </summary>
		private void Recv_doPause()
		{
			recv_paused = true;
			Recv_Port_textBox.Enabled = true;
			Recv_Protocol_comboBox.Enabled = true;
			Test_RecvPause_button.Text = "Resume Recv";
			if(Recv_isHTTP)
			{
				theHTTPserver.CloseServer();
				Recv_Domain_textBox.Enabled = true;
			}
			else
			{
				theTCPserver.CloseServer();
			}
		}
		
		/// <summary>
		/// Reads the chosen protocol and port. An invalid port shows a message and returns with the
		/// settings still editable and recv_paused unchanged.
		/// </summary>
		private void Recv_doResume()
		{
			if((string)Recv_Protocol_comboBox.SelectedItem == "HTTP")
			{
				Recv_isHTTP = true;
			}
			else
			{
				Recv_isHTTP = false;
			}
			try
			{
				Recv_Port = Convert.ToInt32(Recv_Port_textBox.Text, 10);
			}
			catch
			{
				MessageBox.Show("Invalid Port Value");
				return;
			}
			recv_paused = false;
			Recv_Domain = Recv_Domain_textBox.Text;
			Recv_Port_textBox.Enabled = false;
			Recv_Protocol_comboBox.Enabled = false;
			Recv_Domain_textBox.Enabled = false;
			Test_RecvPause_button.Text = "Pause Recv";
			if(Recv_isHTTP)
			{
				string start_string = "http://" + Recv_Domain + ":" + Recv_Port + "/";
				theHTTPserver.Start(start_string);
			}
			else
			{
				theTCPserver.Start(Recv_Port);
			}
		}

		void Test_RecvPause_button_Click(object sender, System.EventArgs e)
		{
			if(recv_paused)
			{	//resume
				Recv_doResume();
			}
			else
			{	//pause
				Recv_doPause();
			}
		}
		
		/// <summary>
		/// Stops the timer and unlocks both send group boxes; Start's stop path also uses it.
		/// </summary>
		private void Send_doPause()
		{	//pause
			send_timer.Enabled = false;
			send_paused = true;
			Send_Messages_groupBox.Enabled = true;
			Send_Connection_groupBox.Enabled = true;
			Test_SendPause_button.Text = "Resume Send";
			Logs_UpdateDialog(); // so that logs file checkbox can be enabled
		}
		
		/// <summary>
		/// Validates the send fields in order and stops at the first failure, with a note that
		/// replaces the status text. Each value that passes is stored in its field as the request
		/// is built, so a later failure leaves earlier fields updated and the timer as it was.
		/// </summary>
		private void Send_doResume()
		{
			if((string)Send_Protocol_comboBox.SelectedItem == "HTTP")
			{
				Send_isHTTP = true;
			}
			else
			{
				Send_isHTTP = false;
			}
		    if(Send_IPAddress_textBox.Text.Length < 4)
			{
				Send_Status_richTextBox.Text = "Please enter the pelneFen IP Address";
				return;
			}
		    Send_IPAddress = Send_IPAddress_textBox.Text;
			if(Send_Port_textBox.Text.Length < 1)
			{
				Send_Status_richTextBox.Text = "Please enter a Port number";
				return;
			}
			Send_Port = Send_Port_textBox.Text;
		    string message = "/sendmsg?";
			// The username needs at least four characters here.
			if(Send_Username_textBox.Text.Length < 4)
			{
				Send_Status_richTextBox.Text = "Please enter a Username";
				return;
			}
			Send_Username = Send_Username_textBox.Text;		    
			message = message + "user=" + Send_Username;
			if(Send_Password_textBox.Text.Length < 1)
			{
				Send_Status_richTextBox.Text = "Please enter a Password";
				return;
			}
			Send_Password = Send_Password_textBox.Text;		    
			message = message + "&passwd=" + Send_Password;
			message = message + "&cat=1"; // we always want this as we look for a messageID back
			
			Send_Encoding = Send_Enc_combobox.SelectedIndex; // 0="ASCII"; 1= "Extended ASCII"; 2="Unicode";
			message = message + "&enc=" + Send_Encoding;
			
			if(Send_Priority_textbox.Text.Length>0)
			{
				try
				{
					Send_Priority = Convert.ToInt32(Send_Priority_textbox.Text, 10);
				}
				catch
				{
					Send_Status_richTextBox.Text = "Please enter a valid Priority";
					return;
				}
				message = message + "&priority=" + Send_Priority.ToString();
			}
			if(Send_Modem_textBox.Text.Length>0)
			{
				int checkmodem;
				try
				{
					checkmodem = Convert.ToInt32(Send_Modem_textBox.Text, 10);
				}
				catch
				{
					Send_Status_richTextBox.Text = "Please enter a valid Modem";
					return;
				}
				// Modem numbers outside 1 to 8 pass the parse but are left out of the request,
				// with no message.
				if(checkmodem > 0 && checkmodem <= 8)
				{
					Send_Modem = Send_Modem_textBox.Text;
					message = message + "&modem=" + Send_Modem;
				}
			}
			// A To number needs at least ten characters unless a group is given; with a group, a
			// shorter To is still added. Both values are sent wrapped in double quotes.
			if(Send_To_textBox.Text.Length < 10 && Send_toGroup_textBox.Text.Length < 1)
			{
				Send_Status_richTextBox.Text = "Please enter a To phone number or group";
				return;
			}
			if(Send_To_textBox.Text.Length > 0)
			{
				Send_To = Send_To_textBox.Text;
				message = message + "&to=\"" + Send_To + "\"";
			}
			if(Send_toGroup_textBox.Text.Length > 0)
			{
				Send_toGroup = Send_toGroup_textBox.Text;
				message = message + "&group=\"" + Send_toGroup + "\"";
			}
			if(Send_Message_richTextBox.Text.Length < 1)
			{
				Send_Status_richTextBox.Text = "Please enter a message";
				return;
			}
			Send_SMSText = Send_Message_richTextBox.Text;
			message = message + "&text=";
			//so message would look like sendmsg?user=admin&passwd=admin&to=1234567890&text=
			if(Send_isHTTP)
			{
				string the_port = "";
				if(Send_Port.Length > 0)
				{
					the_port = ":" + Send_Port;
				}
				Send_Request_String = "http://" + Send_IPAddress + the_port + message;
			}
			else
			{
				Send_Request_String = message;
				Send_tcpIPAddress = Send_IPAddress;
				try
				{
					Send_tcpPort = Convert.ToInt32(Send_Port, 10);
				}
				catch
				{
					Send_Status_richTextBox.Text = "Please enter a Port number";
					return;
				}
			}
			try
			{
				// The box holds whole seconds, so "10" becomes a 10000 ms timer interval, and "0"
				// means a single send.
				Send_Interval = Convert.ToInt32(Send_Interval_textBox.Text, 10) * 1000;
			}
			catch
			{
				Send_Status_richTextBox.Text = "Please enter a valid resend timer value in whole seconds).";
				return;
			}
			
			// now we need to fire off the message - but we do that in a do_tick function so that it is the same as the subsequent transmissions

			do_tick();

			// With a positive interval the send controls lock and the timer repeats do_tick;
			// otherwise the one send has already gone and sending pauses again.
			if(Send_Interval > 0)
			{
				Test_SendPause_button.Text = "Pause Send";
				Send_Messages_groupBox.Enabled = false;
				Send_Connection_groupBox.Enabled = false;
				send_timer.Interval = Send_Interval;
				send_timer.Enabled = true;
				send_paused = false;
			}
			else
			{
				// dont do the send and do pause
				//we have done a one off already
				Send_doPause();
			}
			Logs_UpdateDialog(); // so that logs file checkbox cannot be enabled
		}

		void Test_SendPause_button_Click(object sender, System.EventArgs e)
		{
			if(send_paused)
			{
				Send_doResume();
			}
			else
			{	//pause
				Send_doPause();
			}
		}
		
		void Recv_ClearTable_button_Click(object sender, System.EventArgs e)
		{
			lock(Recv_Lock) Clear_Recv_SMS_Log();
			ClearTable();
		}

		/// <summary>
		/// Past 16000 characters the box keeps only its last 400. Setting Text raises this handler
		/// again, but the 400-character text goes no further.
		/// </summary>
		void Send_Status_richTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(Send_Status_richTextBox.Text.Length > 16000)
			{
				Send_Status_richTextBox.Text = Send_Status_richTextBox.Text.Substring(Send_Status_richTextBox.Text.Length - 400, 400);
			}
			if(Send_StatusAutoScroll_checkBox.Checked)
			{
				Send_Status_richTextBox.SelectionStart = Send_Status_richTextBox.Text.Length;
				Send_Status_richTextBox.ScrollToCaret();
			}
		}
		
		/// <summary>
		/// Empties the buffer under the lock; Send_Unmatched_Count is left as it is.
		/// </summary>
		void Logs_ClearUnmatched_button_Click(object sender, System.EventArgs e)
		{
			lock(Recv_Lock) Send_Unmatched_Buffer = "";
		}		

		/// <summary>
		/// Each minute, overwrites the unmatched file with the current buffer (the StreamWriter
		/// does not append), so the file reflects the buffer instead of growing. Nothing is written
		/// while the buffer is empty, so clearing it leaves the last dump in place.
		/// </summary>
		void unmatched_log_timer_Tick(object sender, System.EventArgs e)
		{
			if(Send_Unmatched_Buffer.Length < 1)
			{
				return;
			}
			if(logs_enable == false)
			{
				return;
			}		
			if(logs_unmatched_name.Length < 1)
			{
				return;
			}
			string MyFile = logs_folder + logs_prefix + logs_unmatched_name;
			try
			{
				using (StreamWriter sw = new StreamWriter(MyFile))
				{
					sw.WriteLine(Send_Unmatched_Buffer);
					sw.Close();
				}
    		}
			catch(Exception)
			{
				Console.WriteLine("Error writing to log file: " + MyFile);
			}
		}

		/// <summary>
		/// Shows the in-memory buffer with an empty pathname; the other view buttons pass a log
		/// path and an empty display string instead.
		/// </summary>
		void Logs_Unmatched_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = "";
			frm.diplaystring = Send_Unmatched_Buffer;
			frm.doUpdate();
		}

		/// <summary>
		/// Opens the live send log at folder + prefix + name, using the fields rather than the text
		/// boxes.
		/// </summary>
		void Logs_SendLive_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = logs_folder + logs_prefix + logs_sendlive_name;
			frm.diplaystring = "";
			frm.doUpdate();
		}
		
		void Logs_SendMsgs_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = logs_folder + logs_prefix + logs_sendmsg_name;
			frm.diplaystring = "";
			frm.doUpdate();
		}
		
		void Logs_SendFail_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = logs_folder + logs_prefix + logs_sendfail_name;
			frm.diplaystring = "";
			frm.doUpdate();
		}
		
		/// <summary>
		/// The receive logs use the same folder + prefix path as the send logs, so they change only
		/// when a test starts.
		/// </summary>
		void Logs_RecvLive_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = logs_folder + logs_prefix + logs_recvlive_name;
			frm.diplaystring = "";
			frm.doUpdate();
		}
		
		void Logs_RecvMsgs_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = logs_folder + logs_prefix + logs_recvmsg_name;
			frm.diplaystring = "";
			frm.doUpdate();
		}
		
		void Logs_RecvFail_button_Click(object sender, System.EventArgs e)
		{
			ViewLog_Form frm = new ViewLog_Form();
			frm.Show();
			frm.pathname = logs_folder + logs_prefix + logs_recvfail_name;
			frm.diplaystring = "";
			frm.doUpdate();
		}
		
		/// <summary>
		/// Does nothing; the modem box is read only when sending resumes.
		/// </summary>
		void Send_Modem_textBox_TextChanged(object sender, System.EventArgs e)
		{
			
		}
		
		void Send_Enc_combobox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
		
		void Send_Priority_textbox_TextChanged(object sender, System.EventArgs e)
		{
			
		}
	}
}

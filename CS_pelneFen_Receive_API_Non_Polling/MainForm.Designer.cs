namespace CS_pelneFen_Receive_API_Non_Polling
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.iSMSlog_richTextBox = new System.Windows.Forms.RichTextBox();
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
            this.Clear_button = new System.Windows.Forms.Button();
            this.Server_groupBox = new System.Windows.Forms.GroupBox();
            this.LogName_textBox = new System.Windows.Forms.TextBox();
            this.LogMsgs_checkBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Domain_textBox = new System.Windows.Forms.TextBox();
            this.Domain_label = new System.Windows.Forms.Label();
            this.Stop_button = new System.Windows.Forms.Button();
            this.Start_button = new System.Windows.Forms.Button();
            this.Port_textBox = new System.Windows.Forms.TextBox();
            this.Port_label = new System.Windows.Forms.Label();
            this.Protocol_comboBox = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.AutoScroll_checkBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.Messages_dataGridView)).BeginInit();
            this.Server_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // iSMSlog_richTextBox
            // 
            this.iSMSlog_richTextBox.Location = new System.Drawing.Point(211, 28);
            this.iSMSlog_richTextBox.Name = "iSMSlog_richTextBox";
            this.iSMSlog_richTextBox.Size = new System.Drawing.Size(407, 195);
            this.iSMSlog_richTextBox.TabIndex = 9;
            this.iSMSlog_richTextBox.Text = "";
            // 
            // pelneFenLog_label
            // 
            this.pelneFenLog_label.AutoSize = true;
            this.pelneFenLog_label.Location = new System.Drawing.Point(225, 12);
            this.pelneFenLog_label.Name = "pelneFenLog_label";
            this.pelneFenLog_label.Size = new System.Drawing.Size(99, 13);
            this.pelneFenLog_label.TabIndex = 11;
            this.pelneFenLog_label.Text = "pelneFen Message Log";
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
            this.Messages_dataGridView.Location = new System.Drawing.Point(12, 243);
            this.Messages_dataGridView.MultiSelect = false;
            this.Messages_dataGridView.Name = "Messages_dataGridView";
            this.Messages_dataGridView.ReadOnly = true;
            this.Messages_dataGridView.RowHeadersVisible = false;
            this.Messages_dataGridView.Size = new System.Drawing.Size(710, 271);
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
            // Clear_button
            // 
            this.Clear_button.Location = new System.Drawing.Point(12, 520);
            this.Clear_button.Name = "Clear_button";
            this.Clear_button.Size = new System.Drawing.Size(100, 19);
            this.Clear_button.TabIndex = 13;
            this.Clear_button.Text = "Clear Messages";
            this.Clear_button.UseVisualStyleBackColor = true;
            this.Clear_button.Click += new System.EventHandler(this.Clear_button_Click);
            // 
            // Server_groupBox
            // 
            this.Server_groupBox.Controls.Add(this.LogName_textBox);
            this.Server_groupBox.Controls.Add(this.LogMsgs_checkBox);
            this.Server_groupBox.Controls.Add(this.label1);
            this.Server_groupBox.Controls.Add(this.Domain_textBox);
            this.Server_groupBox.Controls.Add(this.Domain_label);
            this.Server_groupBox.Controls.Add(this.Stop_button);
            this.Server_groupBox.Controls.Add(this.Start_button);
            this.Server_groupBox.Controls.Add(this.Port_textBox);
            this.Server_groupBox.Controls.Add(this.Port_label);
            this.Server_groupBox.Controls.Add(this.Protocol_comboBox);
            this.Server_groupBox.Location = new System.Drawing.Point(12, 9);
            this.Server_groupBox.Name = "Server_groupBox";
            this.Server_groupBox.Size = new System.Drawing.Size(193, 215);
            this.Server_groupBox.TabIndex = 14;
            this.Server_groupBox.TabStop = false;
            this.Server_groupBox.Text = "Server";
            // 
            // LogName_textBox
            // 
            this.LogName_textBox.Location = new System.Drawing.Point(9, 133);
            this.LogName_textBox.Name = "LogName_textBox";
            this.LogName_textBox.Size = new System.Drawing.Size(175, 20);
            this.LogName_textBox.TabIndex = 16;
            this.LogName_textBox.Text = "c:\\Captures\\pelnefen_nonpolling.log";
            // 
            // LogMsgs_checkBox
            // 
            this.LogMsgs_checkBox.AutoSize = true;
            this.LogMsgs_checkBox.Location = new System.Drawing.Point(9, 110);
            this.LogMsgs_checkBox.Name = "LogMsgs_checkBox";
            this.LogMsgs_checkBox.Size = new System.Drawing.Size(123, 17);
            this.LogMsgs_checkBox.TabIndex = 15;
            this.LogMsgs_checkBox.Text = "Log pelneFen Messages";
            this.LogMsgs_checkBox.UseVisualStyleBackColor = true;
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
            // Domain_textBox
            // 
            this.Domain_textBox.Location = new System.Drawing.Point(86, 75);
            this.Domain_textBox.Name = "Domain_textBox";
            this.Domain_textBox.Size = new System.Drawing.Size(98, 20);
            this.Domain_textBox.TabIndex = 6;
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
            // Stop_button
            // 
            this.Stop_button.Location = new System.Drawing.Point(9, 189);
            this.Stop_button.Name = "Stop_button";
            this.Stop_button.Size = new System.Drawing.Size(96, 20);
            this.Stop_button.TabIndex = 4;
            this.Stop_button.Text = "Stop";
            this.Stop_button.UseVisualStyleBackColor = true;
            this.Stop_button.Click += new System.EventHandler(this.Stop_button_Click);
            // 
            // Start_button
            // 
            this.Start_button.Location = new System.Drawing.Point(9, 163);
            this.Start_button.Name = "Start_button";
            this.Start_button.Size = new System.Drawing.Size(96, 20);
            this.Start_button.TabIndex = 3;
            this.Start_button.Text = "Start";
            this.Start_button.UseVisualStyleBackColor = true;
            this.Start_button.Click += new System.EventHandler(this.Start_button_Click);
            // 
            // Port_textBox
            // 
            this.Port_textBox.Location = new System.Drawing.Point(86, 51);
            this.Port_textBox.Name = "Port_textBox";
            this.Port_textBox.Size = new System.Drawing.Size(40, 20);
            this.Port_textBox.TabIndex = 2;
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
            // Protocol_comboBox
            // 
            this.Protocol_comboBox.FormattingEnabled = true;
            this.Protocol_comboBox.Location = new System.Drawing.Point(86, 19);
            this.Protocol_comboBox.Name = "Protocol_comboBox";
            this.Protocol_comboBox.Size = new System.Drawing.Size(94, 21);
            this.Protocol_comboBox.TabIndex = 0;
            this.Protocol_comboBox.SelectedIndexChanged += new System.EventHandler(this.Protocol_comboBox_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AutoScroll_checkBox
            // 
            this.AutoScroll_checkBox.AutoSize = true;
            this.AutoScroll_checkBox.Location = new System.Drawing.Point(158, 522);
            this.AutoScroll_checkBox.Name = "AutoScroll_checkBox";
            this.AutoScroll_checkBox.Size = new System.Drawing.Size(108, 17);
            this.AutoScroll_checkBox.TabIndex = 16;
            this.AutoScroll_checkBox.Text = "Auto Scroll Down";
            this.AutoScroll_checkBox.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 551);
            this.Controls.Add(this.AutoScroll_checkBox);
            this.Controls.Add(this.Server_groupBox);
            this.Controls.Add(this.Clear_button);
            this.Controls.Add(this.Messages_dataGridView);
            this.Controls.Add(this.pelneFenLog_label);
            this.Controls.Add(this.iSMSlog_richTextBox);
            this.Name = "MainForm";
            this.Text = "pelneFen Receive API Polling Mode";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.Messages_dataGridView)).EndInit();
            this.Server_groupBox.ResumeLayout(false);
            this.Server_groupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox iSMSlog_richTextBox;
        private System.Windows.Forms.Label pelneFenLog_label;
        private System.Windows.Forms.DataGridView Messages_dataGridView;
        private System.Windows.Forms.Button Clear_button;
        private System.Windows.Forms.GroupBox Server_groupBox;
        private System.Windows.Forms.Button Start_button;
        private System.Windows.Forms.TextBox Port_textBox;
        private System.Windows.Forms.Label Port_label;
        private System.Windows.Forms.ComboBox Protocol_comboBox;
        private System.Windows.Forms.Button Stop_button;
        private System.Windows.Forms.TextBox Domain_textBox;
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
        private System.Windows.Forms.TextBox LogName_textBox;
        private System.Windows.Forms.CheckBox LogMsgs_checkBox;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox AutoScroll_checkBox;
    }
}

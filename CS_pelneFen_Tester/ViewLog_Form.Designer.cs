namespace CS_pelneFen_Tester
{
    partial class ViewLog_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Log_richTextBox = new System.Windows.Forms.RichTextBox();
            this.Log_Update_button = new System.Windows.Forms.Button();
            this.Log_Close_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Log_richTextBox
            // 
            this.Log_richTextBox.Location = new System.Drawing.Point(12, 12);
            this.Log_richTextBox.Name = "Log_richTextBox";
            this.Log_richTextBox.Size = new System.Drawing.Size(670, 562);
            this.Log_richTextBox.TabIndex = 0;
            this.Log_richTextBox.Text = "";
            // 
            // Log_Update_button
            // 
            this.Log_Update_button.Location = new System.Drawing.Point(143, 580);
            this.Log_Update_button.Name = "Log_Update_button";
            this.Log_Update_button.Size = new System.Drawing.Size(125, 20);
            this.Log_Update_button.TabIndex = 1;
            this.Log_Update_button.Text = "Update";
            this.Log_Update_button.UseVisualStyleBackColor = true;
            this.Log_Update_button.Click += new System.EventHandler(this.Log_Update_button_Click);
            // 
            // Log_Close_button
            // 
            this.Log_Close_button.Location = new System.Drawing.Point(12, 580);
            this.Log_Close_button.Name = "Log_Close_button";
            this.Log_Close_button.Size = new System.Drawing.Size(125, 20);
            this.Log_Close_button.TabIndex = 2;
            this.Log_Close_button.Text = "Close";
            this.Log_Close_button.UseVisualStyleBackColor = true;
            this.Log_Close_button.Click += new System.EventHandler(this.Log_Close_button_Click);
            // 
            // ViewLog_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 607);
            this.Controls.Add(this.Log_Close_button);
            this.Controls.Add(this.Log_Update_button);
            this.Controls.Add(this.Log_richTextBox);
            this.Name = "ViewLog_Form";
            this.Text = "View Log";
            this.Resize += new System.EventHandler(this.ViewLog_Form_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox Log_richTextBox;
        private System.Windows.Forms.Button Log_Update_button;
        private System.Windows.Forms.Button Log_Close_button;
    }
}

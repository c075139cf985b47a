/*
 * Shows the contents of a text file, or text given directly, in a resizable window. Callers set
 * pathname or diplaystring and then call doUpdate, which fills the box; the Update button repeats
 * that read. When the window is resized, the box stretches to fill it and the two buttons move to
 * sit just below it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System;

namespace CS_pelneFen_Tester
{
    public class ViewLog_Form : System.Windows.Forms.Form
        {
        public ViewLog_Form()
        {
        InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
         if (disposing && (components != null))
                {
                components.Dispose();
                }	base.Dispose(disposing);
        }

        #region Component Designer generated code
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

        private System.ComponentModel.IContainer components = null;

        public string pathname = "";
        /// <summary>
        /// Text shown in the box; doUpdate replaces it with the file's contents whenever pathname
        /// names an existing file.
        /// </summary>
        public string diplaystring = "";

        private System.Windows.Forms.RichTextBox Log_richTextBox;

        private void ViewLog_Form_Resize(object sender, EventArgs e)
        {
        try {
        // The box grows with this window. Example: a 710 by 646 window gives a 680 by 566 box.
        Log_richTextBox.Width = this.Width - 30;
        Log_richTextBox.Height = this.Height -80;

        // The box starts at y 12, so Top = height + 20 leaves an 8 pixel gap; a 566 high box puts
        // both buttons at 586.
        Log_Close_button.Top = Log_richTextBox.Height + 20;
        Log_Update_button.Top = Log_richTextBox.Height + 20;
        } catch (Exception)
        {
        Console.WriteLine("Error form resize");
        }
        }

        public void doUpdate()
        {
        // Without an existing path the Update button is hidden and diplaystring keeps what a
        // caller set, so fixed text still shows.
        if (pathname.Length > 0 && File.Exists(pathname))
          {
          diplaystring = System.IO.File.ReadAllText(pathname);
          Log_Update_button.Show();
          }
        else
        {
        Log_Update_button.Hide();
        }

        if (diplaystring.Length > 0)
          {
          this.Log_richTextBox.Text = diplaystring;
          }
        else
        {
        this.Log_richTextBox.Text = "";
        }
        }

        private void Log_Update_button_Click(object sender, EventArgs e)
        {
        doUpdate();
        }

        private System.Windows.Forms.Button Log_Update_button;

        private System.Windows.Forms.Button Log_Close_button;

        private void Log_Close_button_Click(object sender, EventArgs e)
        {
        ActiveForm.Close();
        }
    }
}

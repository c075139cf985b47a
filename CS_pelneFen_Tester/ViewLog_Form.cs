/*
 * Shows a log file's text, or a string set directly, in a resizable window. After setting pathname
 * or diplaystring, callers run doUpdate, which reloads the file and shows the Update button only
 * if the file exists; that button calls doUpdate again.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CS_pelneFen_Tester
{
    public partial class ViewLog_Form : Form
    {
        public string pathname = "";
        public string diplaystring = "";

        public ViewLog_Form()
        {
            InitializeComponent();
        }

        private void ViewLog_Form_Resize(object sender, EventArgs e)
        {
            // The margins keep the box inside the window and leave a row below it for the buttons.
            Log_richTextBox.Width = this.Width - 30;
            Log_richTextBox.Height = this.Height - 80;

            Log_Close_button.Top = Log_richTextBox.Height + 20;
            Log_Update_button.Top = Log_richTextBox.Height + 20;
            
        }

        public void doUpdate()
        {
            // If there is no readable file, diplaystring keeps its earlier value, so directly
            // assigned text still shows.
            if ((pathname.Length > 0) && (File.Exists(pathname)))
            {
                diplaystring = File.ReadAllText(pathname);
                Log_Update_button.Show();
            }
            else
            {
                Log_Update_button.Hide();
            }

            if (diplaystring.Length > 0)
            {
                Log_richTextBox.Text = diplaystring;
            }
            else
            {
                Log_richTextBox.Text = "";
            }
        }

        private void Log_Update_button_Click(object sender, EventArgs e)
        {
            doUpdate();
        }

        private void Log_Close_button_Click(object sender, EventArgs e)
        {
            // Closes the active form, which is this one when its own button was clicked.
            Form.ActiveForm.Close();
        }
    }
}

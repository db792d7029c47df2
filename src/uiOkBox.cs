using System;
using System.Windows.Forms;

namespace RestoreDB
{
    public partial class uiOkBox : Form
    {
        /// <summary>
        /// A modal box that shows the message until its OK button is pressed.
        /// </summary>
        public uiOkBox(string message)
        {
            InitializeComponent();
            uxMessage.Text = message;
        }

        private void uxOKButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System.Windows.Forms;

namespace RestoreDB
{
    public partial class uiProcessing : Form
    {
        /// <summary>
        /// A modeless box with no buttons that shows the message while work runs. The caller
        /// closes it.
        /// </summary>
        public uiProcessing(string message)
        {
            InitializeComponent();
            uxMessage.Text = message;
        }
    }
}

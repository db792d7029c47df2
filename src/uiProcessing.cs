using System;
using System.Threading;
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

        /// <summary>
        /// Under Mono the window manager maps and exposes the box only after Show returns, and
        /// the caller's work then blocks the thread, so Show handles the box's events for a
        /// quarter of a second to let it be painted.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            for (int i = 0; i < 25 && Visible; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}

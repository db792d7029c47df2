namespace RestoreDB
{
    partial class uiOkBox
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxMessage = new System.Windows.Forms.Label();
            this.uxOKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uxMessage
            // 
            this.uxMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxMessage.Location = new System.Drawing.Point(12, 15);
            this.uxMessage.Name = "uxMessage";
            this.uxMessage.Size = new System.Drawing.Size(366, 60);
            this.uxMessage.TabIndex = 1;
            this.uxMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxOKButton
            // 
            this.uxOKButton.Location = new System.Drawing.Point(153, 85);
            this.uxOKButton.Name = "uxOKButton";
            this.uxOKButton.Size = new System.Drawing.Size(84, 28);
            this.uxOKButton.TabIndex = 0;
            this.uxOKButton.Text = "OK";
            this.uxOKButton.UseVisualStyleBackColor = true;
            this.uxOKButton.Click += new System.EventHandler(this.uxOKButton_Click);
            // 
            // uiOkBox
            // 
            this.AcceptButton = this.uxOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(390, 125);
            this.ControlBox = false;
            this.Controls.Add(this.uxOKButton);
            this.Controls.Add(this.uxMessage);
            this.Name = "uiOkBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label uxMessage;
        private System.Windows.Forms.Button uxOKButton;
    }
}

namespace RestoreDB
{
    partial class uiModifyConfig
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
            this.uxServerName = new System.Windows.Forms.TextBox();
            this.uxUserID = new System.Windows.Forms.TextBox();
            this.uxPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uxModifyButton = new System.Windows.Forms.Button();
            this.uxQuitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uxServerName
            // 
            this.uxServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxServerName.Location = new System.Drawing.Point(93, 24);
            this.uxServerName.Name = "uxServerName";
            this.uxServerName.Size = new System.Drawing.Size(309, 24);
            this.uxServerName.TabIndex = 0;
            this.uxServerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uxServerName_KeyDown);
            this.uxServerName.Validated += new System.EventHandler(this.uxServerName_Validated);
            // 
            // uxUserID
            // 
            this.uxUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxUserID.Location = new System.Drawing.Point(93, 55);
            this.uxUserID.Name = "uxUserID";
            this.uxUserID.Size = new System.Drawing.Size(52, 24);
            this.uxUserID.TabIndex = 1;
            // 
            // uxPassword
            // 
            this.uxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPassword.Location = new System.Drawing.Point(93, 84);
            this.uxPassword.Name = "uxPassword";
            this.uxPassword.PasswordChar = '*';
            this.uxPassword.Size = new System.Drawing.Size(52, 24);
            this.uxPassword.TabIndex = 2;
            this.uxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uxServerName_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Server Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "User ID:";
            // 
            // uxModifyButton
            // 
            this.uxModifyButton.Location = new System.Drawing.Point(343, 140);
            this.uxModifyButton.Name = "uxModifyButton";
            this.uxModifyButton.Size = new System.Drawing.Size(62, 24);
            this.uxModifyButton.TabIndex = 3;
            this.uxModifyButton.Text = "Verify";
            this.uxModifyButton.UseVisualStyleBackColor = true;
            this.uxModifyButton.Click += new System.EventHandler(this.uxModifyButton_Click);
            // 
            // uxQuitButton
            // 
            this.uxQuitButton.Location = new System.Drawing.Point(12, 140);
            this.uxQuitButton.Name = "uxQuitButton";
            this.uxQuitButton.Size = new System.Drawing.Size(62, 24);
            this.uxQuitButton.TabIndex = 7;
            this.uxQuitButton.Text = "Cancel";
            this.uxQuitButton.UseVisualStyleBackColor = true;
            this.uxQuitButton.Click += new System.EventHandler(this.uxQuitButton_Click);
            // 
            // uiModifyConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 168);
            this.ControlBox = false;
            this.Controls.Add(this.uxQuitButton);
            this.Controls.Add(this.uxModifyButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxPassword);
            this.Controls.Add(this.uxUserID);
            this.Controls.Add(this.uxServerName);
            this.Name = "uiModifyConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Verify configuration settings";
            this.Load += new System.EventHandler(this.uiModifyConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox uxServerName;
        private System.Windows.Forms.TextBox uxUserID;
        private System.Windows.Forms.TextBox uxPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button uxModifyButton;
        private System.Windows.Forms.Button uxQuitButton;
    }
}

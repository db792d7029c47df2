namespace RestoreDB
{
    partial class Form1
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
            this.uxCloseButton = new System.Windows.Forms.Button();
            this.uxMessage = new System.Windows.Forms.TextBox();
            this.uxBackupSets = new System.Windows.Forms.DataGridView();
            this.uxRestoreButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uxBackupSets)).BeginInit();
            this.SuspendLayout();
            // 
            // uxCloseButton
            // 
            this.uxCloseButton.Location = new System.Drawing.Point(30, 293);
            this.uxCloseButton.Name = "uxCloseButton";
            this.uxCloseButton.Size = new System.Drawing.Size(84, 28);
            this.uxCloseButton.TabIndex = 2;
            this.uxCloseButton.Text = "Cancel";
            this.uxCloseButton.UseVisualStyleBackColor = true;
            this.uxCloseButton.Click += new System.EventHandler(this.uxCloseButton_Click);
            // 
            // uxMessage
            // 
            this.uxMessage.BackColor = System.Drawing.Color.LightSteelBlue;
            this.uxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uxMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxMessage.Location = new System.Drawing.Point(13, 257);
            this.uxMessage.Multiline = true;
            this.uxMessage.Name = "uxMessage";
            this.uxMessage.Size = new System.Drawing.Size(298, 30);
            this.uxMessage.TabIndex = 3;
            // 
            // uxBackupSets
            // 
            this.uxBackupSets.BackgroundColor = System.Drawing.SystemColors.Window;
            this.uxBackupSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uxBackupSets.Location = new System.Drawing.Point(21, 25);
            this.uxBackupSets.Name = "uxBackupSets";
            this.uxBackupSets.ReadOnly = true;
            this.uxBackupSets.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxBackupSets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uxBackupSets.Size = new System.Drawing.Size(343, 226);
            this.uxBackupSets.TabIndex = 4;
            // 
            // uxRestoreButton
            // 
            this.uxRestoreButton.Location = new System.Drawing.Point(270, 293);
            this.uxRestoreButton.Name = "uxRestoreButton";
            this.uxRestoreButton.Size = new System.Drawing.Size(84, 28);
            this.uxRestoreButton.TabIndex = 5;
            this.uxRestoreButton.Text = "Restore";
            this.uxRestoreButton.UseVisualStyleBackColor = true;
            this.uxRestoreButton.Click += new System.EventHandler(this.uxRestoreButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(390, 323);
            this.ControlBox = false;
            this.Controls.Add(this.uxRestoreButton);
            this.Controls.Add(this.uxBackupSets);
            this.Controls.Add(this.uxMessage);
            this.Controls.Add(this.uxCloseButton);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose backup set";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uxBackupSets)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button uxCloseButton;
        private System.Windows.Forms.TextBox uxMessage;
        private System.Windows.Forms.DataGridView uxBackupSets;
        private System.Windows.Forms.Button uxRestoreButton;
    }
}

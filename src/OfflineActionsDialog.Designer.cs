namespace JalvaLin
{
    partial class OfflineActionsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineActionsDialog));
            this.createReqFileForLockButton = new System.Windows.Forms.Button();
            this.createReqFileForUnlockButton = new System.Windows.Forms.Button();
            this.readLicFileButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // createReqFileForLockButton
            // 
            this.createReqFileForLockButton.Location = new System.Drawing.Point(13, 13);
            this.createReqFileForLockButton.Name = "createReqFileForLockButton";
            this.createReqFileForLockButton.Size = new System.Drawing.Size(634, 46);
            this.createReqFileForLockButton.TabIndex = 1;
            this.createReqFileForLockButton.Text = "!Utwórz plik do pobrania licencji offline z serwera licencji sieciowych na komput" +
    "er";
            this.createReqFileForLockButton.UseVisualStyleBackColor = true;
            this.createReqFileForLockButton.Click += new System.EventHandler(this.createReqFileForLockButton_Click);
            // 
            // createReqFileForUnlockButton
            // 
            this.createReqFileForUnlockButton.Location = new System.Drawing.Point(13, 89);
            this.createReqFileForUnlockButton.Name = "createReqFileForUnlockButton";
            this.createReqFileForUnlockButton.Size = new System.Drawing.Size(634, 46);
            this.createReqFileForUnlockButton.TabIndex = 2;
            this.createReqFileForUnlockButton.Text = "!Utwórz plik do zwrócenia licencji offline na serwer licencji sieciowych z komput" +
    "era";
            this.createReqFileForUnlockButton.UseVisualStyleBackColor = true;
            this.createReqFileForUnlockButton.Click += new System.EventHandler(this.createReqFileForUnlockButton_Click);
            // 
            // readLicFileButton
            // 
            this.readLicFileButton.Location = new System.Drawing.Point(13, 165);
            this.readLicFileButton.Name = "readLicFileButton";
            this.readLicFileButton.Size = new System.Drawing.Size(634, 46);
            this.readLicFileButton.TabIndex = 3;
            this.readLicFileButton.Text = "!Wczytaj plik licencji offline z serwera licencji sieciowych";
            this.readLicFileButton.UseVisualStyleBackColor = true;
            this.readLicFileButton.Click += new System.EventHandler(this.readLicFileButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.AutoSize = true;
            this.closeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.closeButton.Location = new System.Drawing.Point(569, 245);
            this.closeButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(78, 30);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "!Zamknij";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // OfflineActionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 289);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.readLicFileButton);
            this.Controls.Add(this.createReqFileForUnlockButton);
            this.Controls.Add(this.createReqFileForLockButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OfflineActionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "!OfflineDialog";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.OfflineActionsDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button createReqFileForLockButton;
        private System.Windows.Forms.Button createReqFileForUnlockButton;
        private System.Windows.Forms.Button readLicFileButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}

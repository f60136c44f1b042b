namespace JalvaLin
{
    public partial class LockUnlockForm : System.Windows.Forms.Form
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockUnlockForm));
            this.lockNetCalcButton = new System.Windows.Forms.Button();
            this.unlockNetCalcButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.aboutButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lockNetCalcButton
            // 
            this.lockNetCalcButton.Location = new System.Drawing.Point(13, 13);
            this.lockNetCalcButton.Name = "lockNetCalcButton";
            this.lockNetCalcButton.Size = new System.Drawing.Size(609, 46);
            this.lockNetCalcButton.TabIndex = 1;
            this.lockNetCalcButton.Text = "!Pobierz licencje offline z serwera licencji sieciowych";
            this.lockNetCalcButton.UseVisualStyleBackColor = true;
            this.lockNetCalcButton.Click += new System.EventHandler(this.lockNetCalcButton_Click);
            // 
            // unlockNetCalcButton
            // 
            this.unlockNetCalcButton.Location = new System.Drawing.Point(13, 80);
            this.unlockNetCalcButton.Name = "unlockNetCalcButton";
            this.unlockNetCalcButton.Size = new System.Drawing.Size(609, 42);
            this.unlockNetCalcButton.TabIndex = 2;
            this.unlockNetCalcButton.Text = "!Zwróć licencje offline na serwer licencji sieciowych";
            this.unlockNetCalcButton.UseVisualStyleBackColor = true;
            this.unlockNetCalcButton.Click += new System.EventHandler(this.unlockNetCalcButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.AutoSize = true;
            this.closeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.closeButton.Location = new System.Drawing.Point(544, 159);
            this.closeButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(78, 30);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "!Zamknij";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aboutButton.Location = new System.Drawing.Point(13, 159);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(110, 32);
            this.aboutButton.TabIndex = 20;
            this.aboutButton.Text = "!O programie";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // LockUnlockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 203);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.unlockNetCalcButton);
            this.Controls.Add(this.lockNetCalcButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LockUnlockForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "!LockUnlockForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button lockNetCalcButton;
        private System.Windows.Forms.Button unlockNetCalcButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}

namespace JalvaLin
{
    public partial class AboutDialog : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.closeButton = new System.Windows.Forms.Button();
            this.appNameLabel = new System.Windows.Forms.Label();
            this.showUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this.checkUpdatesButton = new System.Windows.Forms.Button();
            this.saveReportButton = new System.Windows.Forms.Button();
            this.saveReportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.AutoSize = true;
            this.closeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.closeButton.Location = new System.Drawing.Point(528, 111);
            this.closeButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(78, 30);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "!Zamknij";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // appNameLabel
            // 
            this.appNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.appNameLabel.Location = new System.Drawing.Point(13, 13);
            this.appNameLabel.Name = "appNameLabel";
            this.appNameLabel.Size = new System.Drawing.Size(521, 23);
            this.appNameLabel.TabIndex = 0;
            this.appNameLabel.Text = "!PelvaTra-NETWORK LICENSE MANAGER 0.0.0";
            // 
            // showUpdatesCheckBox
            // 
            this.showUpdatesCheckBox.Location = new System.Drawing.Point(13, 56);
            this.showUpdatesCheckBox.Name = "showUpdatesCheckBox";
            this.showUpdatesCheckBox.Size = new System.Drawing.Size(521, 24);
            this.showUpdatesCheckBox.TabIndex = 4;
            this.showUpdatesCheckBox.Text = "!Pokazuj dostępne aktualizacje przy każdym uruchomieniu programu";
            this.showUpdatesCheckBox.UseVisualStyleBackColor = true;
            this.showUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.showUpdatesCheckBox_CheckedChanged);
            // 
            // checkUpdatesButton
            // 
            this.checkUpdatesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkUpdatesButton.AutoSize = true;
            this.checkUpdatesButton.Location = new System.Drawing.Point(12, 109);
            this.checkUpdatesButton.Name = "checkUpdatesButton";
            this.checkUpdatesButton.Size = new System.Drawing.Size(206, 32);
            this.checkUpdatesButton.TabIndex = 2;
            this.checkUpdatesButton.Text = "!Sprawdź aktualizacje";
            this.checkUpdatesButton.UseVisualStyleBackColor = true;
            this.checkUpdatesButton.Click += new System.EventHandler(this.checkUpdatesButton_Click);
            // 
            // saveReportButton
            // 
            this.saveReportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveReportButton.AutoSize = true;
            this.saveReportButton.Location = new System.Drawing.Point(224, 109);
            this.saveReportButton.Name = "saveReportButton";
            this.saveReportButton.Size = new System.Drawing.Size(167, 32);
            this.saveReportButton.TabIndex = 3;
            this.saveReportButton.Text = "!Zapisz raport";
            this.saveReportButton.UseVisualStyleBackColor = true;
            this.saveReportButton.Click += new System.EventHandler(this.saveReportButton_Click);
            // 
            // saveReportFileDialog
            // 
            this.saveReportFileDialog.Filter = "Txt|*.txt";
            // 
            // AboutDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 151);
            this.Controls.Add(this.saveReportButton);
            this.Controls.Add(this.checkUpdatesButton);
            this.Controls.Add(this.showUpdatesCheckBox);
            this.Controls.Add(this.appNameLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "!O programie";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label appNameLabel;
        private System.Windows.Forms.CheckBox showUpdatesCheckBox;
        private System.Windows.Forms.Button checkUpdatesButton;
        private System.Windows.Forms.Button saveReportButton;
        private System.Windows.Forms.SaveFileDialog saveReportFileDialog;
    }
}

namespace JalvaLin
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.closeButton = new System.Windows.Forms.Button();
            this.infoGroupBox = new System.Windows.Forms.GroupBox();
            this.userNameValueTextBox = new System.Windows.Forms.TextBox();
            this.clientIdValueTextBox = new System.Windows.Forms.TextBox();
            this.computerNameValueTextBox = new System.Windows.Forms.TextBox();
            this.computerIdValueTextBox = new System.Windows.Forms.TextBox();
            this.computerIdLabel = new System.Windows.Forms.Label();
            this.computerNameLabel = new System.Windows.Forms.Label();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.clientIdLabel = new System.Windows.Forms.Label();
            this.serverActiveLabel = new System.Windows.Forms.Label();
            this.showOfflineDialogButton = new System.Windows.Forms.Button();
            this.networkLicenseServerLabel = new System.Windows.Forms.Label();
            this.offlineInfoButton = new System.Windows.Forms.Button();
            this.aboutButton = new System.Windows.Forms.Button();
            this.islValidLegendImage = new System.Windows.Forms.PictureBox();
            this.licTakenLegendImage = new System.Windows.Forms.PictureBox();
            this.offlineLicFullLegendImage = new System.Windows.Forms.PictureBox();
            this.licFullDisabledLegendImage = new System.Windows.Forms.PictureBox();
            this.licDemoDisabledLegendImage = new System.Windows.Forms.PictureBox();
            this.offlineLicDemoLegendImage = new System.Windows.Forms.PictureBox();
            this.licReturnedLegendImage = new System.Windows.Forms.PictureBox();
            this.islInvalidLegendImage = new System.Windows.Forms.PictureBox();
            this.legendGroupBox = new System.Windows.Forms.GroupBox();
            this.licReturnedLegendLabel = new System.Windows.Forms.TextBox();
            this.islInvalidLegendLabel = new System.Windows.Forms.TextBox();
            this.islValidLegendLabel = new System.Windows.Forms.TextBox();
            this.offlineLicDemoLegendLabel = new System.Windows.Forms.TextBox();
            this.licDemoDisabledLegendLabel = new System.Windows.Forms.TextBox();
            this.licFullDisabledLegendLabel = new System.Windows.Forms.TextBox();
            this.offlineLicFullLegendLabel = new System.Windows.Forms.TextBox();
            this.licTakenLegendLabel = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.infoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.islValidLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licTakenLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offlineLicFullLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licFullDisabledLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licDemoDisabledLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offlineLicDemoLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licReturnedLegendImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.islInvalidLegendImage)).BeginInit();
            this.legendGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(5, 86);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(673, 301);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.TabStop = false;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(615, 580);
            this.closeButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(63, 21);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "!Zamknij";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // infoGroupBox
            // 
            this.infoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoGroupBox.Controls.Add(this.userNameValueTextBox);
            this.infoGroupBox.Controls.Add(this.clientIdValueTextBox);
            this.infoGroupBox.Controls.Add(this.computerNameValueTextBox);
            this.infoGroupBox.Controls.Add(this.computerIdValueTextBox);
            this.infoGroupBox.Controls.Add(this.computerIdLabel);
            this.infoGroupBox.Controls.Add(this.computerNameLabel);
            this.infoGroupBox.Controls.Add(this.userNameLabel);
            this.infoGroupBox.Controls.Add(this.clientIdLabel);
            this.infoGroupBox.Location = new System.Drawing.Point(8, 9);
            this.infoGroupBox.Name = "infoGroupBox";
            this.infoGroupBox.Size = new System.Drawing.Size(670, 71);
            this.infoGroupBox.TabIndex = 4;
            this.infoGroupBox.TabStop = false;
            // 
            // userNameValueTextBox
            // 
            this.userNameValueTextBox.Location = new System.Drawing.Point(125, 11);
            this.userNameValueTextBox.Name = "userNameValueTextBox";
            this.userNameValueTextBox.ReadOnly = true;
            this.userNameValueTextBox.Size = new System.Drawing.Size(104, 20);
            this.userNameValueTextBox.TabIndex = 14;
            this.userNameValueTextBox.Text = "Brak";
            // 
            // clientIdValueTextBox
            // 
            this.clientIdValueTextBox.Location = new System.Drawing.Point(125, 41);
            this.clientIdValueTextBox.Name = "clientIdValueTextBox";
            this.clientIdValueTextBox.ReadOnly = true;
            this.clientIdValueTextBox.Size = new System.Drawing.Size(104, 20);
            this.clientIdValueTextBox.TabIndex = 13;
            this.clientIdValueTextBox.Text = "000000";
            // 
            // computerNameValueTextBox
            // 
            this.computerNameValueTextBox.Location = new System.Drawing.Point(386, 11);
            this.computerNameValueTextBox.Name = "computerNameValueTextBox";
            this.computerNameValueTextBox.ReadOnly = true;
            this.computerNameValueTextBox.Size = new System.Drawing.Size(276, 20);
            this.computerNameValueTextBox.TabIndex = 11;
            this.computerNameValueTextBox.Text = "Brak";
            // 
            // computerIdValueTextBox
            // 
            this.computerIdValueTextBox.Location = new System.Drawing.Point(386, 41);
            this.computerIdValueTextBox.MaxLength = 255;
            this.computerIdValueTextBox.Name = "computerIdValueTextBox";
            this.computerIdValueTextBox.ReadOnly = true;
            this.computerIdValueTextBox.Size = new System.Drawing.Size(276, 20);
            this.computerIdValueTextBox.TabIndex = 10;
            this.computerIdValueTextBox.Text = "00000000-0000-0000-0000-000000000000";
            // 
            // computerIdLabel
            // 
            this.computerIdLabel.Location = new System.Drawing.Point(260, 45);
            this.computerIdLabel.Name = "computerIdLabel";
            this.computerIdLabel.Size = new System.Drawing.Size(123, 16);
            this.computerIdLabel.TabIndex = 6;
            this.computerIdLabel.Text = "!Identyfikator komputera:";
            this.computerIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // computerNameLabel
            // 
            this.computerNameLabel.Location = new System.Drawing.Point(260, 15);
            this.computerNameLabel.Name = "computerNameLabel";
            this.computerNameLabel.Size = new System.Drawing.Size(123, 13);
            this.computerNameLabel.TabIndex = 6;
            this.computerNameLabel.Text = "!Nazwa komputera:";
            this.computerNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // userNameLabel
            // 
            this.userNameLabel.Location = new System.Drawing.Point(5, 15);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(116, 13);
            this.userNameLabel.TabIndex = 4;
            this.userNameLabel.Text = "!Nazwa użytkownika:";
            this.userNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clientIdLabel
            // 
            this.clientIdLabel.Location = new System.Drawing.Point(5, 45);
            this.clientIdLabel.Name = "clientIdLabel";
            this.clientIdLabel.Size = new System.Drawing.Size(116, 13);
            this.clientIdLabel.TabIndex = 4;
            this.clientIdLabel.Text = "!Numer klienta:";
            this.clientIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // serverActiveLabel
            // 
            this.serverActiveLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.serverActiveLabel.Image = global::JalvaLin.Properties.Resources.GreenCircleIcon;
            this.serverActiveLabel.Location = new System.Drawing.Point(219, 583);
            this.serverActiveLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.serverActiveLabel.Name = "serverActiveLabel";
            this.serverActiveLabel.Size = new System.Drawing.Size(13, 13);
            this.serverActiveLabel.TabIndex = 15;
            // 
            // showOfflineDialogButton
            // 
            this.showOfflineDialogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showOfflineDialogButton.Location = new System.Drawing.Point(5, 578);
            this.showOfflineDialogButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.showOfflineDialogButton.Name = "showOfflineDialogButton";
            this.showOfflineDialogButton.Size = new System.Drawing.Size(99, 21);
            this.showOfflineDialogButton.TabIndex = 5;
            this.showOfflineDialogButton.Text = "!Tryb offline";
            this.showOfflineDialogButton.UseVisualStyleBackColor = true;
            this.showOfflineDialogButton.Click += new System.EventHandler(this.showOfflineActionsDialogButton_Click);
            // 
            // networkLicenseServerLabel
            // 
            this.networkLicenseServerLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.networkLicenseServerLabel.Location = new System.Drawing.Point(235, 582);
            this.networkLicenseServerLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.networkLicenseServerLabel.Name = "networkLicenseServerLabel";
            this.networkLicenseServerLabel.Size = new System.Drawing.Size(253, 15);
            this.networkLicenseServerLabel.TabIndex = 17;
            this.networkLicenseServerLabel.Text = "!Brak połączenia z serwerem licencji sieciowych";
            // 
            // offlineInfoButton
            // 
            this.offlineInfoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.offlineInfoButton.BackgroundImage = global::JalvaLin.Properties.Resources.OfflineInfoIcon;
            this.offlineInfoButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.offlineInfoButton.Location = new System.Drawing.Point(109, 578);
            this.offlineInfoButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.offlineInfoButton.Name = "offlineInfoButton";
            this.offlineInfoButton.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.offlineInfoButton.Size = new System.Drawing.Size(21, 21);
            this.offlineInfoButton.TabIndex = 18;
            this.offlineInfoButton.UseVisualStyleBackColor = true;
            this.offlineInfoButton.Click += new System.EventHandler(this.offlineInfoButton_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.aboutButton.Location = new System.Drawing.Point(523, 580);
            this.aboutButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(88, 21);
            this.aboutButton.TabIndex = 19;
            this.aboutButton.Text = "!O programie";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // islValidLegendImage
            // 
            this.islValidLegendImage.Image = global::JalvaLin.Properties.Resources.ValidIcon;
            this.islValidLegendImage.Location = new System.Drawing.Point(11, 31);
            this.islValidLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.islValidLegendImage.Name = "islValidLegendImage";
            this.islValidLegendImage.Size = new System.Drawing.Size(16, 16);
            this.islValidLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.islValidLegendImage.TabIndex = 0;
            this.islValidLegendImage.TabStop = false;
            // 
            // licTakenLegendImage
            // 
            this.licTakenLegendImage.Image = global::JalvaLin.Properties.Resources.SwitchOnIcon;
            this.licTakenLegendImage.Location = new System.Drawing.Point(11, 68);
            this.licTakenLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.licTakenLegendImage.Name = "licTakenLegendImage";
            this.licTakenLegendImage.Size = new System.Drawing.Size(33, 16);
            this.licTakenLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.licTakenLegendImage.TabIndex = 0;
            this.licTakenLegendImage.TabStop = false;
            // 
            // offlineLicFullLegendImage
            // 
            this.offlineLicFullLegendImage.Image = global::JalvaLin.Properties.Resources.SwitchOnBlueIcon;
            this.offlineLicFullLegendImage.Location = new System.Drawing.Point(11, 106);
            this.offlineLicFullLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.offlineLicFullLegendImage.Name = "offlineLicFullLegendImage";
            this.offlineLicFullLegendImage.Size = new System.Drawing.Size(33, 16);
            this.offlineLicFullLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.offlineLicFullLegendImage.TabIndex = 0;
            this.offlineLicFullLegendImage.TabStop = false;
            // 
            // licFullDisabledLegendImage
            // 
            this.licFullDisabledLegendImage.Image = global::JalvaLin.Properties.Resources.SwitchOnDisabledIcon;
            this.licFullDisabledLegendImage.Location = new System.Drawing.Point(11, 144);
            this.licFullDisabledLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.licFullDisabledLegendImage.Name = "licFullDisabledLegendImage";
            this.licFullDisabledLegendImage.Size = new System.Drawing.Size(33, 16);
            this.licFullDisabledLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.licFullDisabledLegendImage.TabIndex = 0;
            this.licFullDisabledLegendImage.TabStop = false;
            // 
            // licDemoDisabledLegendImage
            // 
            this.licDemoDisabledLegendImage.Image = global::JalvaLin.Properties.Resources.SwitchOffDisabledIcon;
            this.licDemoDisabledLegendImage.Location = new System.Drawing.Point(351, 144);
            this.licDemoDisabledLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.licDemoDisabledLegendImage.Name = "licDemoDisabledLegendImage";
            this.licDemoDisabledLegendImage.Size = new System.Drawing.Size(33, 16);
            this.licDemoDisabledLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.licDemoDisabledLegendImage.TabIndex = 0;
            this.licDemoDisabledLegendImage.TabStop = false;
            // 
            // offlineLicDemoLegendImage
            // 
            this.offlineLicDemoLegendImage.Image = global::JalvaLin.Properties.Resources.SwitchOffBlueIcon;
            this.offlineLicDemoLegendImage.Location = new System.Drawing.Point(351, 106);
            this.offlineLicDemoLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.offlineLicDemoLegendImage.Name = "offlineLicDemoLegendImage";
            this.offlineLicDemoLegendImage.Size = new System.Drawing.Size(33, 16);
            this.offlineLicDemoLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.offlineLicDemoLegendImage.TabIndex = 0;
            this.offlineLicDemoLegendImage.TabStop = false;
            // 
            // licReturnedLegendImage
            // 
            this.licReturnedLegendImage.Image = global::JalvaLin.Properties.Resources.SwitchOffIcon;
            this.licReturnedLegendImage.Location = new System.Drawing.Point(351, 68);
            this.licReturnedLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.licReturnedLegendImage.Name = "licReturnedLegendImage";
            this.licReturnedLegendImage.Size = new System.Drawing.Size(33, 16);
            this.licReturnedLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.licReturnedLegendImage.TabIndex = 0;
            this.licReturnedLegendImage.TabStop = false;
            // 
            // islInvalidLegendImage
            // 
            this.islInvalidLegendImage.Image = global::JalvaLin.Properties.Resources.InvalidIcon;
            this.islInvalidLegendImage.Location = new System.Drawing.Point(351, 31);
            this.islInvalidLegendImage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.islInvalidLegendImage.Name = "islInvalidLegendImage";
            this.islInvalidLegendImage.Size = new System.Drawing.Size(16, 16);
            this.islInvalidLegendImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.islInvalidLegendImage.TabIndex = 21;
            this.islInvalidLegendImage.TabStop = false;
            // 
            // legendGroupBox
            // 
            this.legendGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.legendGroupBox.Controls.Add(this.licReturnedLegendLabel);
            this.legendGroupBox.Controls.Add(this.islInvalidLegendLabel);
            this.legendGroupBox.Controls.Add(this.islValidLegendLabel);
            this.legendGroupBox.Controls.Add(this.offlineLicDemoLegendLabel);
            this.legendGroupBox.Controls.Add(this.licDemoDisabledLegendLabel);
            this.legendGroupBox.Controls.Add(this.licFullDisabledLegendLabel);
            this.legendGroupBox.Controls.Add(this.offlineLicFullLegendLabel);
            this.legendGroupBox.Controls.Add(this.licTakenLegendLabel);
            this.legendGroupBox.Controls.Add(this.islInvalidLegendImage);
            this.legendGroupBox.Controls.Add(this.licTakenLegendImage);
            this.legendGroupBox.Controls.Add(this.licReturnedLegendImage);
            this.legendGroupBox.Controls.Add(this.islValidLegendImage);
            this.legendGroupBox.Controls.Add(this.offlineLicDemoLegendImage);
            this.legendGroupBox.Controls.Add(this.offlineLicFullLegendImage);
            this.legendGroupBox.Controls.Add(this.licDemoDisabledLegendImage);
            this.legendGroupBox.Controls.Add(this.licFullDisabledLegendImage);
            this.legendGroupBox.Location = new System.Drawing.Point(5, 392);
            this.legendGroupBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.legendGroupBox.Name = "legendGroupBox";
            this.legendGroupBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.legendGroupBox.Size = new System.Drawing.Size(673, 181);
            this.legendGroupBox.TabIndex = 21;
            this.legendGroupBox.TabStop = false;
            this.legendGroupBox.Text = "!Legenda";
            // 
            // licReturnedLegendLabel
            // 
            this.licReturnedLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.licReturnedLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.licReturnedLegendLabel.Location = new System.Drawing.Point(392, 62);
            this.licReturnedLegendLabel.Multiline = true;
            this.licReturnedLegendLabel.Name = "licReturnedLegendLabel";
            this.licReturnedLegendLabel.ReadOnly = true;
            this.licReturnedLegendLabel.Size = new System.Drawing.Size(273, 28);
            this.licReturnedLegendLabel.TabIndex = 28;
            this.licReturnedLegendLabel.TabStop = false;
            this.licReturnedLegendLabel.Text = "!Brak licencji sieciowej lub zwrócona na serwer licencji (program działa w wersji demo)";
            // 
            // islInvalidLegendLabel
            // 
            this.islInvalidLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.islInvalidLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.islInvalidLegendLabel.Location = new System.Drawing.Point(392, 33);
            this.islInvalidLegendLabel.Multiline = true;
            this.islInvalidLegendLabel.Name = "islInvalidLegendLabel";
            this.islInvalidLegendLabel.ReadOnly = true;
            this.islInvalidLegendLabel.Size = new System.Drawing.Size(273, 16);
            this.islInvalidLegendLabel.TabIndex = 27;
            this.islInvalidLegendLabel.TabStop = false;
            this.islInvalidLegendLabel.Text = "!Brak wczytanej licencji isl z pliku";
            // 
            // islValidLegendLabel
            // 
            this.islValidLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.islValidLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.islValidLegendLabel.Location = new System.Drawing.Point(58, 33);
            this.islValidLegendLabel.Multiline = true;
            this.islValidLegendLabel.Name = "islValidLegendLabel";
            this.islValidLegendLabel.ReadOnly = true;
            this.islValidLegendLabel.Size = new System.Drawing.Size(273, 16);
            this.islValidLegendLabel.TabIndex = 27;
            this.islValidLegendLabel.TabStop = false;
            this.islValidLegendLabel.Text = "!Licencja isl wczytana z pliku";
            // 
            // offlineLicDemoLegendLabel
            // 
            this.offlineLicDemoLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.offlineLicDemoLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.offlineLicDemoLegendLabel.Location = new System.Drawing.Point(392, 100);
            this.offlineLicDemoLegendLabel.Multiline = true;
            this.offlineLicDemoLegendLabel.Name = "offlineLicDemoLegendLabel";
            this.offlineLicDemoLegendLabel.ReadOnly = true;
            this.offlineLicDemoLegendLabel.Size = new System.Drawing.Size(273, 28);
            this.offlineLicDemoLegendLabel.TabIndex = 27;
            this.offlineLicDemoLegendLabel.TabStop = false;
            this.offlineLicDemoLegendLabel.Text = "!Brak licencji offline (program działa w wersji demo)";
            // 
            // licDemoDisabledLegendLabel
            // 
            this.licDemoDisabledLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.licDemoDisabledLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.licDemoDisabledLegendLabel.Location = new System.Drawing.Point(392, 138);
            this.licDemoDisabledLegendLabel.Multiline = true;
            this.licDemoDisabledLegendLabel.Name = "licDemoDisabledLegendLabel";
            this.licDemoDisabledLegendLabel.ReadOnly = true;
            this.licDemoDisabledLegendLabel.Size = new System.Drawing.Size(273, 28);
            this.licDemoDisabledLegendLabel.TabIndex = 27;
            this.licDemoDisabledLegendLabel.TabStop = false;
            this.licDemoDisabledLegendLabel.Text = "!Licencja sieciowa pobrana z serwera licencji (program działa w wersji pełnej)";
            // 
            // licFullDisabledLegendLabel
            // 
            this.licFullDisabledLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.licFullDisabledLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.licFullDisabledLegendLabel.Location = new System.Drawing.Point(58, 138);
            this.licFullDisabledLegendLabel.Multiline = true;
            this.licFullDisabledLegendLabel.Name = "licFullDisabledLegendLabel";
            this.licFullDisabledLegendLabel.ReadOnly = true;
            this.licFullDisabledLegendLabel.Size = new System.Drawing.Size(273, 28);
            this.licFullDisabledLegendLabel.TabIndex = 27;
            this.licFullDisabledLegendLabel.TabStop = false;
            this.licFullDisabledLegendLabel.Text = "!Licencja sieciowa nie została pobrana z serwera licencji (program działa w wersji trial przez następne xx dni)";
            // 
            // offlineLicFullLegendLabel
            // 
            this.offlineLicFullLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.offlineLicFullLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.offlineLicFullLegendLabel.Location = new System.Drawing.Point(58, 100);
            this.offlineLicFullLegendLabel.Multiline = true;
            this.offlineLicFullLegendLabel.Name = "offlineLicFullLegendLabel";
            this.offlineLicFullLegendLabel.ReadOnly = true;
            this.offlineLicFullLegendLabel.Size = new System.Drawing.Size(273, 28);
            this.offlineLicFullLegendLabel.TabIndex = 27;
            this.offlineLicFullLegendLabel.TabStop = false;
            this.offlineLicFullLegendLabel.Text = "!Licencja offline pobrana z sewera licencji (program działa w wersji pełnej)";
            // 
            // licTakenLegendLabel
            // 
            this.licTakenLegendLabel.BackColor = System.Drawing.SystemColors.Control;
            this.licTakenLegendLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.licTakenLegendLabel.Location = new System.Drawing.Point(58, 62);
            this.licTakenLegendLabel.Multiline = true;
            this.licTakenLegendLabel.Name = "licTakenLegendLabel";
            this.licTakenLegendLabel.ReadOnly = true;
            this.licTakenLegendLabel.Size = new System.Drawing.Size(273, 28);
            this.licTakenLegendLabel.TabIndex = 27;
            this.licTakenLegendLabel.TabStop = false;
            this.licTakenLegendLabel.Text = "!Licencja sieciowa pobrana z serwera licencji (program działa w wersji pełnej)";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(686, 606);
            this.Controls.Add(this.legendGroupBox);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.offlineInfoButton);
            this.Controls.Add(this.serverActiveLabel);
            this.Controls.Add(this.networkLicenseServerLabel);
            this.Controls.Add(this.showOfflineDialogButton);
            this.Controls.Add(this.infoGroupBox);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.dataGridView);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "!MainForm";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.infoGroupBox.ResumeLayout(false);
            this.infoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.islValidLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licTakenLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offlineLicFullLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licFullDisabledLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licDemoDisabledLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offlineLicDemoLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licReturnedLegendImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.islInvalidLegendImage)).EndInit();
            this.legendGroupBox.ResumeLayout(false);
            this.legendGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.GroupBox infoGroupBox;
        private System.Windows.Forms.Label computerNameLabel;
        private System.Windows.Forms.Label clientIdLabel;
        private System.Windows.Forms.TextBox computerNameValueTextBox;
        private System.Windows.Forms.TextBox computerIdValueTextBox;
        private System.Windows.Forms.Label computerIdLabel;
        private System.Windows.Forms.TextBox userNameValueTextBox;
        private System.Windows.Forms.TextBox clientIdValueTextBox;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Button showOfflineDialogButton;
        private System.Windows.Forms.Label serverActiveLabel;
        private System.Windows.Forms.Label networkLicenseServerLabel;
        private System.Windows.Forms.Button offlineInfoButton;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.PictureBox islValidLegendImage;
        private System.Windows.Forms.PictureBox licTakenLegendImage;
        private System.Windows.Forms.PictureBox offlineLicFullLegendImage;
        private System.Windows.Forms.PictureBox licFullDisabledLegendImage;
        private System.Windows.Forms.PictureBox licDemoDisabledLegendImage;
        private System.Windows.Forms.PictureBox offlineLicDemoLegendImage;
        private System.Windows.Forms.PictureBox licReturnedLegendImage;
        private System.Windows.Forms.PictureBox islInvalidLegendImage;
        private System.Windows.Forms.GroupBox legendGroupBox;
        private System.Windows.Forms.TextBox licTakenLegendLabel;
        private System.Windows.Forms.TextBox islInvalidLegendLabel;
        private System.Windows.Forms.TextBox islValidLegendLabel;
        private System.Windows.Forms.TextBox licReturnedLegendLabel;
        private System.Windows.Forms.TextBox offlineLicDemoLegendLabel;
        private System.Windows.Forms.TextBox licDemoDisabledLegendLabel;
        private System.Windows.Forms.TextBox licFullDisabledLegendLabel;
        private System.Windows.Forms.TextBox offlineLicFullLegendLabel;
    }
}

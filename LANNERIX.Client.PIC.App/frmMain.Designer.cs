namespace LANNERIX.Client.PIC.App
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoginAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsPrinter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsOpenLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsDeleteLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrReferrals = new System.Windows.Forms.Timer(this.components);
            this.gbDocument = new System.Windows.Forms.GroupBox();
            this.btnRemoveSelected = new System.Windows.Forms.Button();
            this.chkHeader = new LANNERIX.Client.PIC.App.frmMain.HeaderCheckBox();
            this.btnViewSelected = new System.Windows.Forms.Button();
            this.lblSelected = new System.Windows.Forms.Label();
            this.gridPDF = new LANNERIX.Client.PIC.App.frmMain.DoubleBufferedDataGridView();
            this.colDocChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDocStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDocName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocView = new LANNERIX.Client.PIC.App.frmMain.DataGridViewActionButtonColumn();
            this.documentInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblAddFile = new System.Windows.Forms.Label();
            this.btnReferPatient = new System.Windows.Forms.Button();
            this.lblReferPatient = new System.Windows.Forms.Label();
            this.btnAddFile = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCombine = new System.Windows.Forms.Button();
            this.chkAutoRemove = new System.Windows.Forms.CheckBox();
            this.chkAutoClose = new System.Windows.Forms.CheckBox();
            this.gbAction = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mnu.SuspendLayout();
            this.gbDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuTools,
            this.mnuHelp});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(502, 24);
            this.mnu.TabIndex = 0;
            this.mnu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileLoginAs,
            this.toolStripMenuItem2,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuFileLoginAs
            // 
            this.mnuFileLoginAs.Name = "mnuFileLoginAs";
            this.mnuFileLoginAs.Size = new System.Drawing.Size(129, 22);
            this.mnuFileLoginAs.Text = "Login As...";
            this.mnuFileLoginAs.Click += new System.EventHandler(this.mnuFileLoginAs_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(126, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(129, 22);
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsPrinter,
            this.mnuToolsOptions,
            this.mnuToolsSep1,
            this.mnuToolsOpenLog,
            this.mnuToolsDeleteLog});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(46, 20);
            this.mnuTools.Text = "Tools";
            // 
            // mnuToolsPrinter
            // 
            this.mnuToolsPrinter.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.menu_print;
            this.mnuToolsPrinter.Name = "mnuToolsPrinter";
            this.mnuToolsPrinter.Size = new System.Drawing.Size(160, 22);
            this.mnuToolsPrinter.Text = "Setup Printer...";
            this.mnuToolsPrinter.Click += new System.EventHandler(this.mnuToolsPrinter_Click);
            // 
            // mnuToolsOptions
            // 
            this.mnuToolsOptions.Name = "mnuToolsOptions";
            this.mnuToolsOptions.Size = new System.Drawing.Size(160, 22);
            this.mnuToolsOptions.Text = "Options...";
            this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
            // 
            // mnuToolsSep1
            // 
            this.mnuToolsSep1.Name = "mnuToolsSep1";
            this.mnuToolsSep1.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuToolsOpenLog
            // 
            this.mnuToolsOpenLog.Name = "mnuToolsOpenLog";
            this.mnuToolsOpenLog.Size = new System.Drawing.Size(160, 22);
            this.mnuToolsOpenLog.Text = "Open Log File...";
            this.mnuToolsOpenLog.Click += new System.EventHandler(this.mnuToolsOpenLog_Click);
            // 
            // mnuToolsDeleteLog
            // 
            this.mnuToolsDeleteLog.Name = "mnuToolsDeleteLog";
            this.mnuToolsDeleteLog.Size = new System.Drawing.Size(160, 22);
            this.mnuToolsDeleteLog.Text = "Delete Log File...";
            this.mnuToolsDeleteLog.Click += new System.EventHandler(this.mnuToolsDeleteLog_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(116, 22);
            this.mnuHelpAbout.Text = "About...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // tmrReferrals
            // 
            this.tmrReferrals.Enabled = true;
            this.tmrReferrals.Interval = 10;
            // 
            // gbDocument
            // 
            this.gbDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDocument.Controls.Add(this.btnRemoveSelected);
            this.gbDocument.Controls.Add(this.chkHeader);
            this.gbDocument.Controls.Add(this.btnViewSelected);
            this.gbDocument.Controls.Add(this.lblSelected);
            this.gbDocument.Controls.Add(this.gridPDF);
            this.gbDocument.Controls.Add(this.pictureBox1);
            this.gbDocument.Location = new System.Drawing.Point(12, 30);
            this.gbDocument.Name = "gbDocument";
            this.gbDocument.Size = new System.Drawing.Size(478, 161);
            this.gbDocument.TabIndex = 1;
            this.gbDocument.TabStop = false;
            this.gbDocument.Text = "Printed Documents";
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveSelected.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.icon_remove;
            this.btnRemoveSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveSelected.Location = new System.Drawing.Point(216, 130);
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnRemoveSelected.Size = new System.Drawing.Size(125, 25);
            this.btnRemoveSelected.TabIndex = 3;
            this.btnRemoveSelected.Text = " Remove selected";
            this.btnRemoveSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveSelected.UseVisualStyleBackColor = true;
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // chkHeader
            // 
            this.chkHeader.AutoSize = true;
            this.chkHeader.Location = new System.Drawing.Point(19, 27);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.Size = new System.Drawing.Size(15, 14);
            this.chkHeader.TabIndex = 1;
            this.chkHeader.TabStop = false;
            this.chkHeader.UseVisualStyleBackColor = true;
            this.chkHeader.CheckStateChanged += new System.EventHandler(this.chkHeader_CheckStateChanged);
            // 
            // btnViewSelected
            // 
            this.btnViewSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewSelected.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.PDF_enabled;
            this.btnViewSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnViewSelected.Location = new System.Drawing.Point(347, 130);
            this.btnViewSelected.Name = "btnViewSelected";
            this.btnViewSelected.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnViewSelected.Size = new System.Drawing.Size(125, 25);
            this.btnViewSelected.TabIndex = 4;
            this.btnViewSelected.Text = " View selected";
            this.btnViewSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnViewSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewSelected.UseVisualStyleBackColor = true;
            this.btnViewSelected.Click += new System.EventHandler(this.btnViewSelected_Click);
            // 
            // lblSelected
            // 
            this.lblSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(11, 136);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(111, 13);
            this.lblSelected.TabIndex = 2;
            this.lblSelected.Text = "0 selected documents";
            // 
            // gridPDF
            // 
            this.gridPDF.AllowUserToAddRows = false;
            this.gridPDF.AllowUserToDeleteRows = false;
            this.gridPDF.AllowUserToResizeColumns = false;
            this.gridPDF.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            this.gridPDF.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPDF.AutoGenerateColumns = false;
            this.gridPDF.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPDF.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridPDF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPDF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDocChecked,
            this.colDocStatus,
            this.colDocName,
            this.colDocPages,
            this.colDocView});
            this.gridPDF.DataSource = this.documentInfoBindingSource;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPDF.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridPDF.Location = new System.Drawing.Point(14, 22);
            this.gridPDF.Name = "gridPDF";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPDF.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridPDF.RowHeadersVisible = false;
            this.gridPDF.Size = new System.Drawing.Size(458, 102);
            this.gridPDF.TabIndex = 0;
            this.gridPDF.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPDF_CellContentClick);
            // 
            // colDocChecked
            // 
            this.colDocChecked.DataPropertyName = "IsSelected";
            this.colDocChecked.FalseValue = false;
            this.colDocChecked.HeaderText = "";
            this.colDocChecked.Name = "colDocChecked";
            this.colDocChecked.TrueValue = true;
            this.colDocChecked.Width = 20;
            // 
            // colDocStatus
            // 
            this.colDocStatus.DataPropertyName = "StatusImage";
            this.colDocStatus.HeaderText = "";
            this.colDocStatus.Name = "colDocStatus";
            this.colDocStatus.ReadOnly = true;
            this.colDocStatus.Width = 20;
            // 
            // colDocName
            // 
            this.colDocName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDocName.DataPropertyName = "DocumentName";
            this.colDocName.HeaderText = "Document Name";
            this.colDocName.Name = "colDocName";
            this.colDocName.ReadOnly = true;
            this.colDocName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDocPages
            // 
            this.colDocPages.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDocPages.DataPropertyName = "PageCount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.colDocPages.DefaultCellStyle = dataGridViewCellStyle5;
            this.colDocPages.HeaderText = "Pages";
            this.colDocPages.Name = "colDocPages";
            this.colDocPages.ReadOnly = true;
            this.colDocPages.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDocPages.Width = 43;
            // 
            // colDocView
            // 
            this.colDocView.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDocView.HeaderText = "Action";
            this.colDocView.Name = "colDocView";
            this.colDocView.Text = "";
            this.colDocView.Width = 43;
            // 
            // documentInfoBindingSource
            // 
            this.documentInfoBindingSource.DataSource = typeof(LANNERIX.Client.PIC.App.frmMain.DocumentInfo);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.loading;
            this.pictureBox1.Location = new System.Drawing.Point(165, 129);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(44, 26);
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lblAddFile
            // 
            this.lblAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAddFile.Location = new System.Drawing.Point(162, 87);
            this.lblAddFile.Name = "lblAddFile";
            this.lblAddFile.Size = new System.Drawing.Size(303, 28);
            this.lblAddFile.TabIndex = 5;
            this.lblAddFile.Text = "Open the quaveZa website and add the selected document(s)";
            this.lblAddFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnReferPatient
            // 
            this.btnReferPatient.Enabled = false;
            this.btnReferPatient.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.menu_refer;
            this.btnReferPatient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReferPatient.Location = new System.Drawing.Point(14, 50);
            this.btnReferPatient.Name = "btnReferPatient";
            this.btnReferPatient.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnReferPatient.Size = new System.Drawing.Size(136, 28);
            this.btnReferPatient.TabIndex = 2;
            this.btnReferPatient.Text = " Refer Patient";
            this.btnReferPatient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReferPatient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReferPatient.UseVisualStyleBackColor = true;
            this.btnReferPatient.Click += new System.EventHandler(this.btnReferPatient_Click);
            // 
            // lblReferPatient
            // 
            this.lblReferPatient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReferPatient.Location = new System.Drawing.Point(162, 50);
            this.lblReferPatient.Name = "lblReferPatient";
            this.lblReferPatient.Size = new System.Drawing.Size(303, 28);
            this.lblReferPatient.TabIndex = 3;
            this.lblReferPatient.Text = "Open the quaveZa website and begin the process of referring this patient to a provider.";
            this.lblReferPatient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddFile
            // 
            this.btnAddFile.Enabled = false;
            this.btnAddFile.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.menu_addfile;
            this.btnAddFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFile.Location = new System.Drawing.Point(14, 87);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAddFile.Size = new System.Drawing.Size(136, 28);
            this.btnAddFile.TabIndex = 4;
            this.btnAddFile.Text = " Upload Document";
            this.btnAddFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddFile.UseVisualStyleBackColor = true;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.BackColor = System.Drawing.Color.Silver;
            this.label5.Location = new System.Drawing.Point(25, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(440, 1);
            this.label5.TabIndex = 17;
            // 
            // btnCombine
            // 
            this.btnCombine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCombine.Image = global::LANNERIX.Client.PIC.App.Properties.Resources.PDF_enabled;
            this.btnCombine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCombine.Location = new System.Drawing.Point(304, 154);
            this.btnCombine.Name = "btnCombine";
            this.btnCombine.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnCombine.Size = new System.Drawing.Size(125, 25);
            this.btnCombine.TabIndex = 23;
            this.btnCombine.Text = " View selected";
            this.btnCombine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCombine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCombine.UseVisualStyleBackColor = true;
            this.btnCombine.Click += new System.EventHandler(this.btnViewSelected_Click);
            // 
            // chkAutoRemove
            // 
            this.chkAutoRemove.AutoSize = true;
            this.chkAutoRemove.Checked = true;
            this.chkAutoRemove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRemove.Location = new System.Drawing.Point(14, 19);
            this.chkAutoRemove.Name = "chkAutoRemove";
            this.chkAutoRemove.Size = new System.Drawing.Size(199, 17);
            this.chkAutoRemove.TabIndex = 0;
            this.chkAutoRemove.Text = "Remove documents after processing";
            this.chkAutoRemove.UseVisualStyleBackColor = true;
            this.chkAutoRemove.CheckedChanged += new System.EventHandler(this.chkAutoRemove_CheckedChanged);
            // 
            // chkAutoClose
            // 
            this.chkAutoClose.AutoSize = true;
            this.chkAutoClose.Checked = true;
            this.chkAutoClose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoClose.Location = new System.Drawing.Point(224, 19);
            this.chkAutoClose.Name = "chkAutoClose";
            this.chkAutoClose.Size = new System.Drawing.Size(250, 17);
            this.chkAutoClose.TabIndex = 1;
            this.chkAutoClose.Text = "Close after all documents have been processed";
            this.chkAutoClose.UseVisualStyleBackColor = true;
            this.chkAutoClose.CheckedChanged += new System.EventHandler(this.chkAutoClose_CheckedChanged);
            // 
            // gbAction
            // 
            this.gbAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAction.Controls.Add(this.chkAutoRemove);
            this.gbAction.Controls.Add(this.chkAutoClose);
            this.gbAction.Controls.Add(this.btnReferPatient);
            this.gbAction.Controls.Add(this.label7);
            this.gbAction.Controls.Add(this.label5);
            this.gbAction.Controls.Add(this.btnAddFile);
            this.gbAction.Controls.Add(this.lblReferPatient);
            this.gbAction.Controls.Add(this.lblAddFile);
            this.gbAction.Location = new System.Drawing.Point(12, 197);
            this.gbAction.Name = "gbAction";
            this.gbAction.Size = new System.Drawing.Size(478, 127);
            this.gbAction.TabIndex = 2;
            this.gbAction.TabStop = false;
            this.gbAction.Text = "Processing Actions";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.Silver;
            this.label7.Location = new System.Drawing.Point(25, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(440, 1);
            this.label7.TabIndex = 17;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 336);
            this.Controls.Add(this.gbAction);
            this.Controls.Add(this.gbDocument);
            this.Controls.Add(this.mnu);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.mnu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PIC";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            this.gbDocument.ResumeLayout(false);
            this.gbDocument.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbAction.ResumeLayout(false);
            this.gbAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mnu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsPrinter;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsOptions;
        private System.Windows.Forms.Timer tmrReferrals;
        private System.Windows.Forms.ToolStripSeparator mnuToolsSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLoginAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsOpenLog;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsDeleteLog;
        private System.Windows.Forms.GroupBox gbDocument;
        private frmMain.DoubleBufferedDataGridView gridPDF;
        private System.Windows.Forms.Label lblAddFile;
        private System.Windows.Forms.Button btnReferPatient;
        private System.Windows.Forms.Label lblReferPatient;
        private System.Windows.Forms.Button btnAddFile;
        private System.Windows.Forms.BindingSource documentInfoBindingSource;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Button btnViewSelected;
        private frmMain.HeaderCheckBox chkHeader;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDocChecked;
        private System.Windows.Forms.DataGridViewImageColumn colDocStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocPages;
        private frmMain.DataGridViewActionButtonColumn colDocView;
        private System.Windows.Forms.Button btnRemoveSelected;
        private System.Windows.Forms.Button btnCombine;
        private System.Windows.Forms.CheckBox chkAutoRemove;
        private System.Windows.Forms.CheckBox chkAutoClose;
        private System.Windows.Forms.GroupBox gbAction;
        private System.Windows.Forms.Label label7;
    }
}

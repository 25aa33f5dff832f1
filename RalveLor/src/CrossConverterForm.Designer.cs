namespace RalveLor
{
	partial class CrossConverterForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrossConverterForm));
			this.status = new System.Windows.Forms.StatusStrip();
			this.prgGlobal = new System.Windows.Forms.ToolStripProgressBar();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeOutline = new System.Windows.Forms.TreeView();
			this.cmenuDocumentTree = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuDocTreeLoaded = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDocTreeFilterd = new System.Windows.Forms.ToolStripMenuItem();
			this.tabFrame = new System.Windows.Forms.TabControl();
			this.tabImportPage = new System.Windows.Forms.TabPage();
			this.panelImportSetting = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbImporter = new System.Windows.Forms.ComboBox();
			this.btnSelectInFile = new System.Windows.Forms.Button();
			this.cmbEncoding = new System.Windows.Forms.ComboBox();
			this.btnLoadInFile = new System.Windows.Forms.Button();
			this.txtInFilename = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabFilterPage = new System.Windows.Forms.TabPage();
			this.btnApplyFilter = new System.Windows.Forms.Button();
			this.tabExportPage = new System.Windows.Forms.TabPage();
			this.panelExportSetting = new System.Windows.Forms.Panel();
			this.btnWriteOutFile = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbExporter = new System.Windows.Forms.ComboBox();
			this.btnSelectOutFile = new System.Windows.Forms.Button();
			this.txtOutFilename = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tabExtraPage = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.lstPlugins = new System.Windows.Forms.ListBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileLoad = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImportView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImportSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImportImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImportLoad = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilterView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilterApply = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExportView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExportSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExportExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExportSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExportFilterd = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExportFilterdSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelpVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.filterSelector = new RalveLor.Controls.FilterSelector();
			this.status.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.cmenuDocumentTree.SuspendLayout();
			this.tabFrame.SuspendLayout();
			this.tabImportPage.SuspendLayout();
			this.tabFilterPage.SuspendLayout();
			this.tabExportPage.SuspendLayout();
			this.tabExtraPage.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// status
			// 
			this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgGlobal,
            this.lblStatus});
			this.status.Location = new System.Drawing.Point(0, 410);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(615, 22);
			this.status.TabIndex = 1;
			this.status.Text = "statusStrip1";
			// 
			// prgGlobal
			// 
			this.prgGlobal.Name = "prgGlobal";
			this.prgGlobal.Size = new System.Drawing.Size(100, 16);
			this.prgGlobal.Visible = false;
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(0, 17);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeOutline);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabFrame);
			this.splitContainer1.Size = new System.Drawing.Size(615, 386);
			this.splitContainer1.SplitterDistance = 265;
			this.splitContainer1.TabIndex = 2;
			// 
			// treeOutline
			// 
			this.treeOutline.ContextMenuStrip = this.cmenuDocumentTree;
			this.treeOutline.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeOutline.Location = new System.Drawing.Point(0, 0);
			this.treeOutline.Name = "treeOutline";
			this.treeOutline.Size = new System.Drawing.Size(265, 386);
			this.treeOutline.TabIndex = 0;
			this.treeOutline.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeOutline_BeforeSelect);
			// 
			// cmenuDocumentTree
			// 
			this.cmenuDocumentTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuDocTreeLoaded,
            this.cmenuDocTreeFilterd});
			this.cmenuDocumentTree.Name = "cmenuDocumentTree";
			this.cmenuDocumentTree.Size = new System.Drawing.Size(219, 48);
			// 
			// cmenuDocTreeLoaded
			// 
			this.cmenuDocTreeLoaded.Name = "cmenuDocTreeLoaded";
			this.cmenuDocTreeLoaded.ShortcutKeys = System.Windows.Forms.Keys.F9;
			this.cmenuDocTreeLoaded.Size = new System.Drawing.Size(218, 22);
			this.cmenuDocTreeLoaded.Text = "フィルタ前ツリーの表示";
			this.cmenuDocTreeLoaded.Click += new System.EventHandler(this.cmenuDocTreeLoaded_Click);
			// 
			// cmenuDocTreeFilterd
			// 
			this.cmenuDocTreeFilterd.Name = "cmenuDocTreeFilterd";
			this.cmenuDocTreeFilterd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F9)));
			this.cmenuDocTreeFilterd.Size = new System.Drawing.Size(218, 22);
			this.cmenuDocTreeFilterd.Text = "フィルタ後ツリーの表示";
			this.cmenuDocTreeFilterd.Click += new System.EventHandler(this.cmenuDocTreeFilterd_Click);
			// 
			// tabFrame
			// 
			this.tabFrame.Controls.Add(this.tabImportPage);
			this.tabFrame.Controls.Add(this.tabFilterPage);
			this.tabFrame.Controls.Add(this.tabExportPage);
			this.tabFrame.Controls.Add(this.tabExtraPage);
			this.tabFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFrame.Location = new System.Drawing.Point(0, 0);
			this.tabFrame.Name = "tabFrame";
			this.tabFrame.SelectedIndex = 0;
			this.tabFrame.Size = new System.Drawing.Size(346, 386);
			this.tabFrame.TabIndex = 0;
			// 
			// tabImportPage
			// 
			this.tabImportPage.Controls.Add(this.panelImportSetting);
			this.tabImportPage.Controls.Add(this.label3);
			this.tabImportPage.Controls.Add(this.label2);
			this.tabImportPage.Controls.Add(this.cmbImporter);
			this.tabImportPage.Controls.Add(this.btnSelectInFile);
			this.tabImportPage.Controls.Add(this.cmbEncoding);
			this.tabImportPage.Controls.Add(this.btnLoadInFile);
			this.tabImportPage.Controls.Add(this.txtInFilename);
			this.tabImportPage.Controls.Add(this.label1);
			this.tabImportPage.Location = new System.Drawing.Point(4, 21);
			this.tabImportPage.Name = "tabImportPage";
			this.tabImportPage.Padding = new System.Windows.Forms.Padding(3);
			this.tabImportPage.Size = new System.Drawing.Size(338, 361);
			this.tabImportPage.TabIndex = 0;
			this.tabImportPage.Text = "インポート";
			this.tabImportPage.UseVisualStyleBackColor = true;
			// 
			// panelImportSetting
			// 
			this.panelImportSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelImportSetting.BackColor = System.Drawing.Color.Transparent;
			this.panelImportSetting.Location = new System.Drawing.Point(6, 92);
			this.panelImportSetting.Name = "panelImportSetting";
			this.panelImportSetting.Size = new System.Drawing.Size(326, 234);
			this.panelImportSetting.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 12);
			this.label3.TabIndex = 8;
			this.label3.Text = "エンコード";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 7;
			this.label2.Text = "形式";
			// 
			// cmbImporter
			// 
			this.cmbImporter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbImporter.FormattingEnabled = true;
			this.cmbImporter.Location = new System.Drawing.Point(89, 40);
			this.cmbImporter.Name = "cmbImporter";
			this.cmbImporter.Size = new System.Drawing.Size(243, 20);
			this.cmbImporter.TabIndex = 6;
			this.cmbImporter.SelectedIndexChanged += new System.EventHandler(this.cmbImporter_SelectedIndexChanged);
			// 
			// btnSelectInFile
			// 
			this.btnSelectInFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectInFile.Location = new System.Drawing.Point(257, 14);
			this.btnSelectInFile.Name = "btnSelectInFile";
			this.btnSelectInFile.Size = new System.Drawing.Size(73, 23);
			this.btnSelectInFile.TabIndex = 5;
			this.btnSelectInFile.Text = "選択";
			this.btnSelectInFile.UseVisualStyleBackColor = true;
			this.btnSelectInFile.Click += new System.EventHandler(this.btnSelectInFile_Click);
			// 
			// cmbEncoding
			// 
			this.cmbEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbEncoding.FormattingEnabled = true;
			this.cmbEncoding.Items.AddRange(new object[] {
            "UTF-8",
            "UTF-7",
            "UTF-32",
            "Unicode",
            "Shift-JIS",
            "EUC-JP"});
			this.cmbEncoding.Location = new System.Drawing.Point(89, 66);
			this.cmbEncoding.Name = "cmbEncoding";
			this.cmbEncoding.Size = new System.Drawing.Size(243, 20);
			this.cmbEncoding.TabIndex = 4;
			// 
			// btnLoadInFile
			// 
			this.btnLoadInFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadInFile.Location = new System.Drawing.Point(255, 332);
			this.btnLoadInFile.Name = "btnLoadInFile";
			this.btnLoadInFile.Size = new System.Drawing.Size(75, 23);
			this.btnLoadInFile.TabIndex = 3;
			this.btnLoadInFile.Text = "読み込み";
			this.btnLoadInFile.UseVisualStyleBackColor = true;
			this.btnLoadInFile.Click += new System.EventHandler(this.btnLoadInFile_Click);
			// 
			// txtInFilename
			// 
			this.txtInFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtInFilename.Location = new System.Drawing.Point(8, 18);
			this.txtInFilename.Name = "txtInFilename";
			this.txtInFilename.Size = new System.Drawing.Size(243, 19);
			this.txtInFilename.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ファイル";
			// 
			// tabFilterPage
			// 
			this.tabFilterPage.Controls.Add(this.filterSelector);
			this.tabFilterPage.Controls.Add(this.btnApplyFilter);
			this.tabFilterPage.Location = new System.Drawing.Point(4, 21);
			this.tabFilterPage.Name = "tabFilterPage";
			this.tabFilterPage.Padding = new System.Windows.Forms.Padding(3);
			this.tabFilterPage.Size = new System.Drawing.Size(338, 361);
			this.tabFilterPage.TabIndex = 3;
			this.tabFilterPage.Text = "フィルタ";
			this.tabFilterPage.UseVisualStyleBackColor = true;
			// 
			// btnApplyFilter
			// 
			this.btnApplyFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApplyFilter.Location = new System.Drawing.Point(257, 332);
			this.btnApplyFilter.Name = "btnApplyFilter";
			this.btnApplyFilter.Size = new System.Drawing.Size(75, 23);
			this.btnApplyFilter.TabIndex = 4;
			this.btnApplyFilter.Text = "適用";
			this.btnApplyFilter.UseVisualStyleBackColor = true;
			this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
			// 
			// tabExportPage
			// 
			this.tabExportPage.Controls.Add(this.panelExportSetting);
			this.tabExportPage.Controls.Add(this.btnWriteOutFile);
			this.tabExportPage.Controls.Add(this.label4);
			this.tabExportPage.Controls.Add(this.cmbExporter);
			this.tabExportPage.Controls.Add(this.btnSelectOutFile);
			this.tabExportPage.Controls.Add(this.txtOutFilename);
			this.tabExportPage.Controls.Add(this.label5);
			this.tabExportPage.Location = new System.Drawing.Point(4, 21);
			this.tabExportPage.Name = "tabExportPage";
			this.tabExportPage.Padding = new System.Windows.Forms.Padding(3);
			this.tabExportPage.Size = new System.Drawing.Size(338, 361);
			this.tabExportPage.TabIndex = 1;
			this.tabExportPage.Text = "エクスポート";
			this.tabExportPage.UseVisualStyleBackColor = true;
			// 
			// panelExportSetting
			// 
			this.panelExportSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelExportSetting.BackColor = System.Drawing.Color.Transparent;
			this.panelExportSetting.Location = new System.Drawing.Point(6, 66);
			this.panelExportSetting.Name = "panelExportSetting";
			this.panelExportSetting.Size = new System.Drawing.Size(326, 260);
			this.panelExportSetting.TabIndex = 14;
			// 
			// btnWriteOutFile
			// 
			this.btnWriteOutFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWriteOutFile.Location = new System.Drawing.Point(255, 332);
			this.btnWriteOutFile.Name = "btnWriteOutFile";
			this.btnWriteOutFile.Size = new System.Drawing.Size(75, 23);
			this.btnWriteOutFile.TabIndex = 13;
			this.btnWriteOutFile.Text = "書き出し";
			this.btnWriteOutFile.UseVisualStyleBackColor = true;
			this.btnWriteOutFile.Click += new System.EventHandler(this.btnWriteOutFile_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 43);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 12;
			this.label4.Text = "形式";
			// 
			// cmbExporter
			// 
			this.cmbExporter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbExporter.FormattingEnabled = true;
			this.cmbExporter.Location = new System.Drawing.Point(89, 40);
			this.cmbExporter.Name = "cmbExporter";
			this.cmbExporter.Size = new System.Drawing.Size(243, 20);
			this.cmbExporter.TabIndex = 11;
			this.cmbExporter.SelectedIndexChanged += new System.EventHandler(this.cmbExporter_SelectedIndexChanged);
			// 
			// btnSelectOutFile
			// 
			this.btnSelectOutFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectOutFile.Location = new System.Drawing.Point(257, 14);
			this.btnSelectOutFile.Name = "btnSelectOutFile";
			this.btnSelectOutFile.Size = new System.Drawing.Size(73, 23);
			this.btnSelectOutFile.TabIndex = 10;
			this.btnSelectOutFile.Text = "選択";
			this.btnSelectOutFile.UseVisualStyleBackColor = true;
			this.btnSelectOutFile.Click += new System.EventHandler(this.btnSelectOutFile_Click);
			// 
			// txtOutFilename
			// 
			this.txtOutFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtOutFilename.Location = new System.Drawing.Point(8, 18);
			this.txtOutFilename.Name = "txtOutFilename";
			this.txtOutFilename.Size = new System.Drawing.Size(243, 19);
			this.txtOutFilename.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 12);
			this.label5.TabIndex = 8;
			this.label5.Text = "ファイル/フォルダ";
			// 
			// tabExtraPage
			// 
			this.tabExtraPage.Controls.Add(this.label6);
			this.tabExtraPage.Controls.Add(this.lstPlugins);
			this.tabExtraPage.Location = new System.Drawing.Point(4, 21);
			this.tabExtraPage.Name = "tabExtraPage";
			this.tabExtraPage.Size = new System.Drawing.Size(338, 361);
			this.tabExtraPage.TabIndex = 2;
			this.tabExtraPage.Text = "その他";
			this.tabExtraPage.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(105, 12);
			this.label6.TabIndex = 1;
			this.label6.Text = "ロードされたプラグイン";
			// 
			// lstPlugins
			// 
			this.lstPlugins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstPlugins.FormattingEnabled = true;
			this.lstPlugins.HorizontalScrollbar = true;
			this.lstPlugins.ItemHeight = 12;
			this.lstPlugins.Location = new System.Drawing.Point(8, 18);
			this.lstPlugins.Name = "lstPlugins";
			this.lstPlugins.Size = new System.Drawing.Size(322, 184);
			this.lstPlugins.TabIndex = 0;
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "file.ext";
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuImport,
            this.mnuFilter,
            this.mnuExport,
            this.mnuHelp});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(615, 24);
			this.mnuMain.TabIndex = 3;
			this.mnuMain.Text = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileLoad,
            this.mnuFileSave});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(66, 20);
			this.mnuFile.Text = "ファイル(&F)";
			// 
			// mnuFileLoad
			// 
			this.mnuFileLoad.Name = "mnuFileLoad";
			this.mnuFileLoad.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnuFileLoad.Size = new System.Drawing.Size(209, 22);
			this.mnuFileLoad.Text = "プロジェクトの読み込み(&L)";
			this.mnuFileLoad.Click += new System.EventHandler(this.mnuFileLoad_Click);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Name = "mnuFileSave";
			this.mnuFileSave.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.mnuFileSave.Size = new System.Drawing.Size(209, 22);
			this.mnuFileSave.Text = "プロジェクトの保存(&S)";
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			// 
			// mnuImport
			// 
			this.mnuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportView,
            this.mnuImportSelect,
            this.mnuImportImport,
            this.mnuImportLoad});
			this.mnuImport.Name = "mnuImport";
			this.mnuImport.Size = new System.Drawing.Size(74, 20);
			this.mnuImport.Text = "インポート(&I)";
			// 
			// mnuImportView
			// 
			this.mnuImportView.Name = "mnuImportView";
			this.mnuImportView.Size = new System.Drawing.Size(258, 22);
			this.mnuImportView.Text = "インポート設定を表示(&V)";
			this.mnuImportView.Click += new System.EventHandler(this.mnuImportView_Click);
			// 
			// mnuImportSelect
			// 
			this.mnuImportSelect.Name = "mnuImportSelect";
			this.mnuImportSelect.Size = new System.Drawing.Size(258, 22);
			this.mnuImportSelect.Text = "読み込むファイルの選択(&S)";
			this.mnuImportSelect.Click += new System.EventHandler(this.btnSelectInFile_Click);
			// 
			// mnuImportImport
			// 
			this.mnuImportImport.Name = "mnuImportImport";
			this.mnuImportImport.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnuImportImport.Size = new System.Drawing.Size(258, 22);
			this.mnuImportImport.Text = "ファイルを読み込む(&I)";
			this.mnuImportImport.Click += new System.EventHandler(this.btnLoadInFile_Click);
			// 
			// mnuImportLoad
			// 
			this.mnuImportLoad.Name = "mnuImportLoad";
			this.mnuImportLoad.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Control)));
			this.mnuImportLoad.Size = new System.Drawing.Size(258, 22);
			this.mnuImportLoad.Text = "ファイルを選択して読み込む(&E)";
			this.mnuImportLoad.Click += new System.EventHandler(this.mnuImportLoad_Click);
			// 
			// mnuFilter
			// 
			this.mnuFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFilterView,
            this.mnuFilterApply});
			this.mnuFilter.Name = "mnuFilter";
			this.mnuFilter.Size = new System.Drawing.Size(66, 20);
			this.mnuFilter.Text = "フィルタ(&C)";
			// 
			// mnuFilterView
			// 
			this.mnuFilterView.Name = "mnuFilterView";
			this.mnuFilterView.Size = new System.Drawing.Size(176, 22);
			this.mnuFilterView.Text = "フィルタ設定を表示(&V)";
			this.mnuFilterView.Click += new System.EventHandler(this.mnuFilterView_Click);
			// 
			// mnuFilterApply
			// 
			this.mnuFilterApply.Name = "mnuFilterApply";
			this.mnuFilterApply.ShortcutKeys = System.Windows.Forms.Keys.F6;
			this.mnuFilterApply.Size = new System.Drawing.Size(176, 22);
			this.mnuFilterApply.Text = "フィルタを適用(&F)";
			this.mnuFilterApply.Click += new System.EventHandler(this.mnuFilterApply_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportView,
            this.mnuExportSelect,
            this.mnuExportExport,
            this.mnuExportSave,
            this.mnuExportFilterd,
            this.mnuExportFilterdSave});
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Size = new System.Drawing.Size(86, 20);
			this.mnuExport.Text = "エクスポート(&E)";
			// 
			// mnuExportView
			// 
			this.mnuExportView.Name = "mnuExportView";
			this.mnuExportView.Size = new System.Drawing.Size(288, 22);
			this.mnuExportView.Text = "エクスポート設定を表示(&V)";
			this.mnuExportView.Click += new System.EventHandler(this.mnuExportView_Click);
			// 
			// mnuExportSelect
			// 
			this.mnuExportSelect.Name = "mnuExportSelect";
			this.mnuExportSelect.Size = new System.Drawing.Size(288, 22);
			this.mnuExportSelect.Text = "出力するファイルまたフォルダを選択(&S)";
			this.mnuExportSelect.Click += new System.EventHandler(this.btnSelectOutFile_Click);
			// 
			// mnuExportExport
			// 
			this.mnuExportExport.Name = "mnuExportExport";
			this.mnuExportExport.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.mnuExportExport.Size = new System.Drawing.Size(288, 22);
			this.mnuExportExport.Text = "ファイルを出力する(&E)";
			this.mnuExportExport.Click += new System.EventHandler(this.btnWriteOutFile_Click);
			// 
			// mnuExportSave
			// 
			this.mnuExportSave.Name = "mnuExportSave";
			this.mnuExportSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F7)));
			this.mnuExportSave.Size = new System.Drawing.Size(288, 22);
			this.mnuExportSave.Text = "出力先を選択して出力(&S)";
			this.mnuExportSave.Click += new System.EventHandler(this.mnuExportSave_Click);
			// 
			// mnuExportFilterd
			// 
			this.mnuExportFilterd.Name = "mnuExportFilterd";
			this.mnuExportFilterd.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.mnuExportFilterd.Size = new System.Drawing.Size(288, 22);
			this.mnuExportFilterd.Text = "フィルタを適用して出力(&F)";
			this.mnuExportFilterd.Click += new System.EventHandler(this.mnuExportFilterd_Click);
			// 
			// mnuExportFilterdSave
			// 
			this.mnuExportFilterdSave.Name = "mnuExportFilterdSave";
			this.mnuExportFilterdSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F8)));
			this.mnuExportFilterdSave.Size = new System.Drawing.Size(288, 22);
			this.mnuExportFilterdSave.Text = "フィルタを適用後指定箇所に出力(&G)";
			this.mnuExportFilterdSave.Click += new System.EventHandler(this.mnuExportFilterdSave_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpVersion});
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new System.Drawing.Size(62, 20);
			this.mnuHelp.Text = "ヘルプ(&H)";
			// 
			// mnuHelpVersion
			// 
			this.mnuHelpVersion.Name = "mnuHelpVersion";
			this.mnuHelpVersion.Size = new System.Drawing.Size(155, 22);
			this.mnuHelpVersion.Text = "バージョン情報(&V)";
			this.mnuHelpVersion.Click += new System.EventHandler(this.mnuHelpVersion_Click);
			// 
			// filterSelector
			// 
			this.filterSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.filterSelector.Location = new System.Drawing.Point(-2, 0);
			this.filterSelector.Name = "filterSelector";
			this.filterSelector.Size = new System.Drawing.Size(340, 326);
			this.filterSelector.TabIndex = 5;
			// 
			// CrossConverterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(615, 432);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.status);
			this.Controls.Add(this.mnuMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CrossConverterForm";
			this.Text = "黒昆布";
			this.Move += new System.EventHandler(this.CrossConverterForm_Move);
			this.status.ResumeLayout(false);
			this.status.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.cmenuDocumentTree.ResumeLayout(false);
			this.tabFrame.ResumeLayout(false);
			this.tabImportPage.ResumeLayout(false);
			this.tabImportPage.PerformLayout();
			this.tabFilterPage.ResumeLayout(false);
			this.tabExportPage.ResumeLayout(false);
			this.tabExportPage.PerformLayout();
			this.tabExtraPage.ResumeLayout(false);
			this.tabExtraPage.PerformLayout();
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.StatusStrip status;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeOutline;
		private System.Windows.Forms.TabControl tabFrame;
		private System.Windows.Forms.TabPage tabImportPage;
		private System.Windows.Forms.TabPage tabExportPage;
		private System.Windows.Forms.TextBox txtInFilename;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbEncoding;
		private System.Windows.Forms.Button btnLoadInFile;
		private System.Windows.Forms.Button btnSelectInFile;
		private System.Windows.Forms.ComboBox cmbImporter;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Panel panelImportSetting;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbExporter;
		private System.Windows.Forms.Button btnSelectOutFile;
		private System.Windows.Forms.TextBox txtOutFilename;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelExportSetting;
		private System.Windows.Forms.Button btnWriteOutFile;
		private System.Windows.Forms.TabPage tabExtraPage;
		private System.Windows.Forms.ListBox lstPlugins;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ToolStripProgressBar prgGlobal;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
		private System.Windows.Forms.ToolStripMenuItem mnuFileLoad;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpVersion;
		private System.Windows.Forms.ToolStripMenuItem mnuImport;
		private System.Windows.Forms.ToolStripMenuItem mnuImportImport;
		private System.Windows.Forms.ToolStripMenuItem mnuImportView;
		private System.Windows.Forms.ToolStripMenuItem mnuExport;
		private System.Windows.Forms.ToolStripMenuItem mnuExportExport;
		private System.Windows.Forms.ToolStripMenuItem mnuExportView;
		private System.Windows.Forms.ToolStripMenuItem mnuImportSelect;
		private System.Windows.Forms.ToolStripMenuItem mnuExportSelect;
		private System.Windows.Forms.ToolStripMenuItem mnuImportLoad;
		private System.Windows.Forms.ToolStripMenuItem mnuExportSave;
		private System.Windows.Forms.ToolStripMenuItem mnuFilter;
		private System.Windows.Forms.ToolStripMenuItem mnuFilterApply;
		private System.Windows.Forms.ToolStripMenuItem mnuExportFilterd;
		private System.Windows.Forms.ToolStripMenuItem mnuExportFilterdSave;
		private System.Windows.Forms.TabPage tabFilterPage;
		private System.Windows.Forms.Button btnApplyFilter;
		private RalveLor.Controls.FilterSelector filterSelector;
		private System.Windows.Forms.ContextMenuStrip cmenuDocumentTree;
		private System.Windows.Forms.ToolStripMenuItem cmenuDocTreeLoaded;
		private System.Windows.Forms.ToolStripMenuItem cmenuDocTreeFilterd;
		private System.Windows.Forms.ToolStripMenuItem mnuFilterView;
    }
}

/*
 * Runs the main window of an import, filter and export pipeline around the shared CrossConverter
 * instance. Importers, exporters and filters come from the converter and fill the combo boxes and
 * the filter selector, and every plugin's progress event drives the status bar. Loading pushes the
 * file name and encoding into the chosen importer, imports, and redraws the outline tree.
 * Filtering and exporting follow the same pattern, pushing settings in and then calling the
 * converter. Project save and load capture and restore these choices. Selecting a tree node opens
 * a viewer window that stays docked below the form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RalveLor.Kelp;
using RalveLor.Kelp.Interface;
using RalveLor.BuiltinViewer;


namespace RalveLor
{
	public partial class CrossConverterForm : Form
	{
		/// <summary>
		/// Appended after a plugin's own pattern, so a dialog can always fall back to showing every
		/// file.
		/// </summary>
		public const string AllFileWildcard = "すべてのファイル(*.*)|*";
		public const string ProjectFileFilter = "黒昆布プロジェクト(*.xcp)|*.xcp";

		/// <summary>
		/// The singleton holds the loaded and filtered blocks; the form only reads and displays
		/// them.
		/// </summary>
		CrossConverter converter;
		/// <summary>
		/// Created on the first node selection and reused after that.
		/// </summary>
		RalveLorStandardViewer viewer = null;

		public CrossConverterForm()
			: base()
		{
			InitializeComponent();
			converter = CrossConverter.Instance;
			setupEnvironment();
		}

		/// <summary>
		/// Chains to the default constructor, so all combos and the selector are filled before the
		/// project is applied. DoEvents processes pending window messages before the load starts.
		/// </summary>
		public CrossConverterForm(string projectFilename)
			: this()
		{
			Application.DoEvents();
			LoadProject(projectFilename);
		}

		void showPluginInfo()
		{
			lstPlugins.Items.Clear();
			string filename;
			string str;
			foreach (var plugin in converter.Plugins)
			{
				filename = Path.GetFileName(plugin.GetType().Assembly.Location);
				str = "[" + filename + "]" + plugin.Description + " ver." + plugin.Version + "(" + plugin.Copyright + ")";
				lstPlugins.Items.Add(str);
			}
		}

		/// <summary>
		/// Each combo is filled before its SelectedIndex is set to 0, because that assignment
		/// raises SelectedIndexChanged, which loads the plugin's settings panel. At least one
		/// importer and one exporter must be registered.
		/// </summary>
		void setupEnvironment()
		{
			showPluginInfo();
			cmbEncoding.SelectedIndex = 0;
			listupImporters();
			cmbImporter.SelectedIndex = 0;
			listupExporters();
			cmbExporter.SelectedIndex = 0;
			listupFilters();
			filterSelector.Deploy(converter.Filters);
			ShowLoadedBlock();
		}

		/// <summary>
		/// Clears the tree. A null block shows only the message node; otherwise the root is
		/// labelled with the prefix plus the source file name and holds the whole block tree.
		/// </summary>
		void showBlockInfo(Block block, string errorMessage, string descripter)
		{
			treeOutline.Nodes.Clear();
			if (block == null)
			{
				treeOutline.Nodes.Add(errorMessage);
				return;
			}
			TreeNode root = new TreeNode();
			root.Text = descripter + block.SourceFileName;
			treeOutline.Nodes.Add( root );
			registerToOutlineTree(root, block);
			treeOutline.Nodes[0].Expand();
		}

		public void ShowLoadedBlock()
		{
			showBlockInfo(converter.LoadedBlock, "(何も読みこまれていません)", "");
		}

		/// <summary>
		/// The "[F]" prefix tells the filtered tree apart from the loaded one.
		/// </summary>
		public void ShowFilterdBlock()
		{
			showBlockInfo(converter.FilterdBlock, "(フィルタ未適用です)", "[F]");
		}

		/// <summary>
		/// Adds one node per block, recursing into children of every block, not only sections. Tag
		/// keeps the block so BeforeSelect can show it. A non-section block is labelled with its
		/// type and content cut to 8 characters: "HelloWorld!" becomes "Hello Wo...". Because the
		/// test is &gt;=, content of exactly 8 characters also gets "...".
		/// </summary>
		void registerToOutlineTree(TreeNode node, Block block)
		{
			SectionBlock sectionBlock = block as SectionBlock;

			string elemTitle = "";
			bool expandMe = false;
			if (sectionBlock == null)
			{
				string str = block.GetContent();
				if (str.Length >= 8)
				{
					str = str.Substring(0, 8) + "...";
				}
				elemTitle = block.BlockType + "("+ str +")";
			}
			else
			{
				if (sectionBlock is AnonemouseSectionBlock)
				{
					elemTitle = "(AnonemouseSectionBlock)";
				}
				else
				{
					elemTitle = sectionBlock.Title;
					expandMe = true;
				}
			}

			TreeNode elem = new TreeNode();
			elem.Text = elemTitle;
			elem.Tag = block;
			node.Nodes.Add(elem);
			foreach (Block b in block.Children)
			{
				registerToOutlineTree(elem, b);
			}
			// Expands the parent, not the new node, so a titled section shows up in the tree. Its
			// own children stay collapsed unless one of them is a titled section too.
			if (expandMe)
			{
				node.Expand();
			}
		}

		/// <summary>
		/// Gives the combo box its display text, "Name - ToString()", while keeping the plugin
		/// reachable.
		/// </summary>
		class importerDescripter
		{
			public importerDescripter(IKelpImporter imp)
			{
				Importer = imp;
			}

			public IKelpImporter Importer 
			{
				get;
				set;
			}

			public override string ToString()
			{
				return Importer.Name + " - " + Importer.ToString();
			}
		}
		class exporterDescripter
		{
			public exporterDescripter(IKelpExporter exp)
			{
				Exporter = exp;
			}

			public IKelpExporter Exporter 
			{
				get;
				set;
			}

			public override string ToString()
			{
				return Exporter.Name + " - " + Exporter.ToString();
			}
		}

		/// <summary>
		/// Subscribes once at setup, so each plugin's progress reaches the shared status bar.
		/// </summary>
		void listupImporters()
		{
			foreach (var imp in converter.Importers)
			{
				cmbImporter.Items.Add(new importerDescripter(imp));
				imp.OnProgressChange += progressChanged;
			}
		}

		void listupExporters()
		{
			foreach (var exp in converter.Exporters)
			{
				cmbExporter.Items.Add(new exporterDescripter(exp));
				exp.OnProgressChange += progressChanged;
			}
		}

		void listupFilters()
		{
			foreach (var filter in converter.Filters)
			{
				filter.OnProgressChange += progressChanged;
			}
		}

		/// <summary>
		/// Progress is a fraction of the bar's Maximum, truncated to an integer. With Maximum 100,
		/// a progress of 0.427 gives 42.
		/// </summary>
		void progressChanged(float progress, bool visibility, string msg)
		{
			prgGlobal.Visible = visibility;
			prgGlobal.Value = (int)(prgGlobal.Maximum * progress);
			lblStatus.Text = msg;
		}

		/// <summary>
		/// Replaces whatever control the previous importer put in the panel with the new importer's
		/// control. An importer without settings leaves the panel empty.
		/// </summary>
		private void cmbImporter_SelectedIndexChanged(object sender, EventArgs e)
		{
			IKelpImporter imp = (cmbImporter.SelectedItem as importerDescripter).Importer;
			if (imp != null)
			{
				panelImportSetting.Controls.Clear();
				IKelpConverterSettings settings = imp.GetConverterSetting();
				if (settings != null)
				{
					Control ctrl = imp.GetConverterSetting().GetSettingControle();
					if (ctrl != null)
					{
						ctrl.Dock = DockStyle.Fill;
						panelImportSetting.Controls.Add(ctrl);
					}
				}
			}
		}

		private void cmbExporter_SelectedIndexChanged(object sender, EventArgs e)
		{
			IKelpExporter exp = (cmbExporter.SelectedItem as exporterDescripter).Exporter;
			if (exp != null)
			{
				panelExportSetting.Controls.Clear();
				IKelpConverterSettings settings = exp.GetConverterSetting();
				if (settings != null)
				{
					Control ctrl = exp.GetConverterSetting().GetSettingControle();
					if (ctrl != null)
					{
						ctrl.Dock = DockStyle.Fill;
						panelExportSetting.Controls.Add(ctrl);
					}
				}
			}
		}

		/// <summary>
		/// The filter is rebuilt first because openFileDialog is shared with project loading, which
		/// sets its own filter.
		/// </summary>
		private void btnSelectInFile_Click(object sender, EventArgs e)
		{
			createInFileFilter();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtInFilename.Text = openFileDialog.FileName;
			}
		}

		void createInFileFilter()
		{
			IKelpImporter imp = (cmbImporter.SelectedItem as importerDescripter).Importer;
			// The dialog filter becomes the importer's pattern followed by the all-files entry.
			// FilterIndex is 1-based, so 1 preselects the importer's own pattern. An importer with
			// no filter gets only the all-files entry, as the exporter does.
			openFileDialog.Filter =
				string.IsNullOrEmpty(imp.SelecterFilter) ?
					AllFileWildcard :
					imp.SelecterFilter + "|" + AllFileWildcard;
			openFileDialog.FilterIndex = 1;
		}

		/// <summary>
		/// The text box and encoding are pushed into the importer before importing, so typed values
		/// take effect without a dialog.
		/// </summary>
		private void btnLoadInFile_Click(object sender, EventArgs e)
		{
			IKelpImporter imp = (cmbImporter.SelectedItem as importerDescripter).Importer;
			if (imp != null)
			{
				converter.ApplyImporterParameter(imp, txtInFilename.Text, cmbEncoding.Text);
				converter.ImportBlock( imp );
				ShowLoadedBlock();
			}
		}

		/// <summary>
		/// Exporters that write to a folder get a folder browser; the rest get a fresh save dialog
		/// with their own pattern preselected.
		/// </summary>
		private void btnSelectOutFile_Click(object sender, EventArgs e)
		{
			IKelpExporter exp = (cmbExporter.SelectedItem as exporterDescripter).Exporter;
			if (exp.ExportToFolder)
			{
				FolderBrowserDialog FBD = new FolderBrowserDialog();
				FBD.Description = "保存先の選択";
				if (FBD.ShowDialog() == DialogResult.OK)
				{
					txtOutFilename.Text = FBD.SelectedPath;
				}
			}
			else
			{
				string filter = 
					string.IsNullOrEmpty(exp.SelecterFilter) ?
						AllFileWildcard :
						exp.SelecterFilter + "|" + AllFileWildcard;
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Title = "保存先の選択";
				sfd.Filter = filter;
				sfd.FilterIndex = 1;
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					txtOutFilename.Text = sfd.FileName;
				}
			}
		}

		private void btnWriteOutFile_Click(object sender, EventArgs e)
		{
			IKelpExporter exp = (cmbExporter.SelectedItem as exporterDescripter).Exporter;
			if (exp != null)
			{
				converter.ApplyExporterParameter(exp, txtOutFilename.Text);
				converter.ExportBlock( exp );
			}
		}

		/// <summary>
		/// Wraps the selector's active filters in a new filter project, runs them through the
		/// converter, and then shows the filtered tree instead of the loaded one.
		/// </summary>
		private void btnApplyFilter_Click(object sender, EventArgs e)
		{
			var project = new RalveLorFilterProject();
			project.SetActiveFilters(filterSelector.ActiveFilters());
			converter.FilterBlock(project.ActiveFilters);
			ShowFilterdBlock();
		}

		private void mnuFileSave_Click(object sender, EventArgs e)
		{
			saveFileDialog.Filter = ProjectFileFilter;
			saveFileDialog.FilterIndex = 1;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!SaveProject(saveFileDialog.FileName))
				{
					MessageBox.Show("プロジェクトを保存できませんでした。", this.Text);
				}
			}
		}

		private void mnuFileLoad_Click(object sender, EventArgs e)
		{
			openFileDialog.Filter = ProjectFileFilter;
			openFileDialog.FilterIndex = 1;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				LoadProject(openFileDialog.FileName);
			}
		}

		/// <summary>
		/// Pushes the current text boxes into the selected plugins' parameters before saving, so
		/// the file matches what is on screen. Any exception is written to the console and reported
		/// as false.
		/// </summary>
		public bool SaveProject(string projectFilename)
		{
			try
			{
				var project = new RalveLorProject();
				project.ActiveImporter = (cmbImporter.SelectedItem as importerDescripter).Importer;
				converter.ApplyImporterParameter(project.ActiveImporter, txtInFilename.Text, cmbEncoding.Text);
				project.ActiveExporter = (cmbExporter.SelectedItem as exporterDescripter).Exporter;
				converter.ApplyExporterParameter(project.ActiveExporter, txtOutFilename.Text);
				project.FilterProject = filterSelector.GetFilterProject();
				return project.Save(projectFilename);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}
		}

		/// <summary>
		/// Returns false when the file is missing or cannot be read whole. In those cases nothing
		/// on the form is changed.
		/// </summary>
		public bool LoadProject(string projectFilename)
		{
			if (File.Exists(projectFilename))
			{
				var project = new RalveLorProject();
				// A project that could not be read whole is not applied at all.
				if (!project.Load(projectFilename))
				{
					return false;
				}

				//Importerの復元
				for (int i = 0; i < cmbImporter.Items.Count; i++)
				{
					importerDescripter item = cmbImporter.Items[i] as importerDescripter;
					if (item.Importer == project.ActiveImporter)
					{
						item.Importer.Parameter = project.ImportParam;
						cmbImporter.SelectedItem = item;
						break;
					}
				}

				// If no exporter matches, the current selection and its parameter stay as they
				// were.
				foreach (exporterDescripter item in cmbExporter.Items)
				{
					if (item.Exporter == project.ActiveExporter)
					{
						item.Exporter.Parameter = project.ExportParam;
						cmbExporter.SelectedItem = item;
						break;
					}
				}
				project.FilterProject.UpdateAllParameter();
				filterSelector.Activate(project.FilterProject.ActiveFilters);

				if (project.ImportParam != null)
				{
					txtInFilename.Text = project.ImportParam.Target;
					cmbEncoding.Text = project.ImportParam.Encoding;
				}
				if (project.ExportParam != null)
				{
					txtOutFilename.Text = project.ExportParam.Target;
				}
				// A restored input path triggers an import right away, so the tree shows the
				// project's data.
				if (txtInFilename.Text != "")
				{
					btnLoadInFile_Click(null, null);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		private void mnuImportView_Click(object sender, EventArgs e)
		{
			tabFrame.SelectTab(tabImportPage);
		}
		private void mnuExportView_Click(object sender, EventArgs e)
		{
			tabFrame.SelectTab(tabExportPage);
		}
		private void mnuFilterView_Click(object sender, EventArgs e)
		{
			tabFrame.SelectTab(tabFilterPage);
		}
		/// <summary>
		/// The load runs even if the dialog is cancelled, using whatever path the text box already
		/// holds.
		/// </summary>
		private void mnuImportLoad_Click(object sender, EventArgs e)
		{
			btnSelectInFile_Click(null, null);
			btnLoadInFile_Click(null, null);
		}
		private void mnuExportSave_Click(object sender, EventArgs e)
		{
			btnSelectOutFile_Click(null, null);
			btnWriteOutFile_Click(null, null);
		}
		/// <summary>
		/// Exports right after filtering. The two steps run in that order.
		/// </summary>
		private void mnuExportFilterd_Click(object sender, EventArgs e)
		{
			btnApplyFilter_Click(null, null);
			btnWriteOutFile_Click(null, null);
		}
		private void mnuExportFilterdSave_Click(object sender, EventArgs e)
		{
			btnApplyFilter_Click(null, null);
			mnuExportSave_Click(null, null);
		}
		private void mnuFilterApply_Click(object sender, EventArgs e)
		{
			btnApplyFilter_Click(null, null);
		}
		private void mnuHelpVersion_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this.Text + " ver." + GetType().Assembly.GetName().Version, this.Text);
		}

		private void cmenuDocTreeLoaded_Click(object sender, EventArgs e)
		{
			ShowLoadedBlock();
		}
		private void cmenuDocTreeFilterd_Click(object sender, EventArgs e)
		{
			ShowFilterdBlock();
		}

		/// <summary>
		/// Nodes without a Block tag, such as the root and message nodes, open nothing. The viewer
		/// takes the form's width and sits just below it.
		/// </summary>
		private void treeOutline_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			Block block = e.Node.Tag as Block;
			if (block != null)
			{
				if (viewer == null)
				{
					viewer = new RalveLorStandardViewer();
				}
				var form = viewer.GetForm();
				form.Width = this.Width;
				form.Show();
				form.Top = this.Bottom;
				form.Left = this.Left;
				viewer.ShowBlock(block);
			}
		}

		/// <summary>
		/// Keeps the viewer attached below the form. FormPrepared guards against a viewer whose
		/// form has not been built yet.
		/// </summary>
		private void CrossConverterForm_Move(object sender, EventArgs e)
		{
			if (viewer != null && viewer.FormPrepared)
			{
				var form = viewer.GetForm();
				form.Top = this.Bottom;
				form.Left = this.Left;
			}
		}

	}
}

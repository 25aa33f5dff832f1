/*
 * A settings panel edits the template parameters of a StandardXHTML11Exporter. Values travel
 * between the controls and the owner's Parameter object: setConfigValue copies them into the
 * controls, and ApplySetting writes them back. ResetSetting swaps in a default parameter object
 * and refreshes the controls. A side list shows the built-in template tags from the
 * TemplateReplacement singleton, while a grid holds the user's own tag-to-text pairs.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using RalveLor.Kelp;
using RalveLor.Kelp.Interface;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Container;

namespace RalveLor.BuiltInExporter
{
    public class StandardXHTML11ExporterSetting : UserControl, RalveLor.Kelp.Interface.IKelpConverterSettings
    {
        /// <summary>
        /// Exporter whose Parameter every method reads or replaces; it must hold a
        /// StandardXHTML11ExporterParam, or the "as" casts yield null and the next member access
        /// throws.
        /// </summary>
        StandardXHTML11Exporter owner;
        /// <summary>
        /// InitializeComponent must run first so the controls exist. ResetSetting runs last, so
        /// building this panel replaces any parameter the owner already held with a default one.
        /// </summary>
        public StandardXHTML11ExporterSetting(StandardXHTML11Exporter owner)
        {
            this.owner = owner;
            InitializeComponent();
            setReplacementInfo();
            this.ResetSetting();
        }


        /// <summary>
        /// Copies the owner's parameter into the controls. numExportLevel accepts 0 to 4 (default
        /// minimum, designer maximum), so a FileBindingLevel outside that range makes the Value
        /// setter throw ArgumentOutOfRangeException.
        /// </summary>
        private void setConfigValue()
        {
            StandardXHTML11ExporterParam param = owner.Parameter as StandardXHTML11ExporterParam;

            this.numExportLevel.Value = param.FileBindingLevel;
            this.txtFilenamePrototype.Text = param.FilenameTemplate;
            this.txtHeaderPrototype.Text = param.HeaderTemplate;
            this.txtFooterPrototype.Text = param.FooterTemplate;
            // dgcReplacement.DataGridView is the dgReplacement grid that holds the column.
            // Clearing it first keeps repeated UpdateControle calls from stacking duplicate rows.
            this.dgcReplacement.DataGridView.Rows.Clear();
            foreach (string tag in param.Replacement.Keys)
            {
                this.dgcReplacement.DataGridView.Rows.Add(new object[] { tag, param.Replacement[tag] });
            }
        }

        #region IKelpConverterSettings メンバ

        public Control GetSettingControle()
        {
            return this;
        }

        public bool UpdateControle()
        {
            setConfigValue();
            return true;
        }

        /// <summary>
        /// The scalar fields are written into the existing parameter object in place. The
        /// replacement table is rebuilt as a new dictionary and assigned whole, so a row deleted in
        /// the grid also drops its tag.
        /// </summary>
        public bool ApplySetting()
        {
            StandardXHTML11ExporterParam param = this.owner.Parameter as StandardXHTML11ExporterParam;
            param.FileBindingLevel = (int)this.numExportLevel.Value;
            param.FilenameTemplate = this.txtFilenamePrototype.Text;
            param.HeaderTemplate = this.txtHeaderPrototype.Text;
            param.FooterTemplate = this.txtFooterPrototype.Text;
            SerializableDictionary<string, string> dic = new SerializableDictionary<string, string>();
            string str;
            string rep;
            // The rows include the grid's blank new-entry row, whose cell values are null.
            // ToString then throws, the catch turns it into "", and the empty-tag check drops the
            // row.
            foreach (DataGridViewRow row in this.dgcReplacement.DataGridView.Rows)
            {
                try
                {
                    str = row.Cells[0].Value.ToString();
                }
                catch
                {
                    str = "";
                }
                try
                {

                    rep = row.Cells[1].Value.ToString();
                }
                catch
                {
                    rep = "";
                }
                // Rows with an empty tag are skipped, while an empty replacement is kept. A tag
                // entered in two rows takes the lower row's replacement.
                if (str != "")
                {
                    dic[str] = rep;
                }
            }
            param.Replacement = dic;
            return true;
        }

        /// <summary>
        /// Discards the current parameter for a fresh default one, then refreshes the controls so
        /// they show those defaults.
        /// </summary>
        public bool ResetSetting()
        {
            owner.Parameter = new StandardXHTML11ExporterParam();
            setConfigValue();
            return true;
        }

        #endregion

        /// <summary>
        /// Fills the reference list with one row per built-in tag, tag first and description as a
        /// subitem. This list is display-only: ApplySetting reads only the grid.
        /// </summary>
        private void setReplacementInfo()
        {
            TemplateReplacement rep = TemplateReplacement.Instance;
            lvGenericReplacement.Items.Clear();
            foreach (TemplateReplacementSet trs in rep.Replacements)
            {
                ListViewItem lvi = lvGenericReplacement.Items.Add(trs.Tag);
                lvi.SubItems.Add(trs.Description);
            }
            lvGenericReplacement.View = View.Details;
        }

        #region デザイナコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.numExportLevel = new System.Windows.Forms.NumericUpDown();
            this.tabHeaderFooter = new System.Windows.Forms.TabControl();
            this.tabBasicPage = new System.Windows.Forms.TabPage();
            this.lblReplacement = new System.Windows.Forms.Label();
            this.lvGenericReplacement = new System.Windows.Forms.ListView();
            this.chGRepTag = new System.Windows.Forms.ColumnHeader();
            this.chGRepDescr = new System.Windows.Forms.ColumnHeader();
            this.txtFilenamePrototype = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabHeaderPage = new System.Windows.Forms.TabPage();
            this.txtHeaderPrototype = new System.Windows.Forms.TextBox();
            this.tabFooterPage = new System.Windows.Forms.TabPage();
            this.txtFooterPrototype = new System.Windows.Forms.TextBox();
            this.tabReplacementPage = new System.Windows.Forms.TabPage();
            this.dgReplacement = new System.Windows.Forms.DataGridView();
            this.tpHelp = new System.Windows.Forms.ToolTip(this.components);
            this.dgcTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcReplacement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numExportLevel)).BeginInit();
            this.tabHeaderFooter.SuspendLayout();
            this.tabBasicPage.SuspendLayout();
            this.tabHeaderPage.SuspendLayout();
            this.tabFooterPage.SuspendLayout();
            this.tabReplacementPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReplacement)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ファイル出力レベル";
            // 
            // numExportLevel
            // 
            this.numExportLevel.Location = new System.Drawing.Point(126, 6);
            this.numExportLevel.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numExportLevel.Name = "numExportLevel";
            this.numExportLevel.Size = new System.Drawing.Size(59, 19);
            this.numExportLevel.TabIndex = 1;
            this.numExportLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabHeaderFooter
            // 
            this.tabHeaderFooter.Controls.Add(this.tabBasicPage);
            this.tabHeaderFooter.Controls.Add(this.tabHeaderPage);
            this.tabHeaderFooter.Controls.Add(this.tabFooterPage);
            this.tabHeaderFooter.Controls.Add(this.tabReplacementPage);
            this.tabHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHeaderFooter.Location = new System.Drawing.Point(0, 0);
            this.tabHeaderFooter.Name = "tabHeaderFooter";
            this.tabHeaderFooter.SelectedIndex = 0;
            this.tabHeaderFooter.Size = new System.Drawing.Size(291, 253);
            this.tabHeaderFooter.TabIndex = 5;
            // 
            // tabBasicPage
            // 
            this.tabBasicPage.Controls.Add(this.lblReplacement);
            this.tabBasicPage.Controls.Add(this.lvGenericReplacement);
            this.tabBasicPage.Controls.Add(this.txtFilenamePrototype);
            this.tabBasicPage.Controls.Add(this.label2);
            this.tabBasicPage.Controls.Add(this.label1);
            this.tabBasicPage.Controls.Add(this.numExportLevel);
            this.tabBasicPage.Location = new System.Drawing.Point(4, 21);
            this.tabBasicPage.Name = "tabBasicPage";
            this.tabBasicPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabBasicPage.Size = new System.Drawing.Size(283, 228);
            this.tabBasicPage.TabIndex = 3;
            this.tabBasicPage.Text = "基本設定";
            this.tabBasicPage.UseVisualStyleBackColor = true;
            // 
            // lblReplacement
            // 
            this.lblReplacement.AutoSize = true;
            this.lblReplacement.Location = new System.Drawing.Point(6, 57);
            this.lblReplacement.Name = "lblReplacement";
            this.lblReplacement.Size = new System.Drawing.Size(205, 12);
            this.lblReplacement.TabIndex = 5;
            this.lblReplacement.Text = "テンプレートで使用可能なアクティブ置換子";
            this.tpHelp.SetToolTip(this.lblReplacement, "アクティブ置換子は「ファイル名のテンプレート」「ヘッダ」および「フッタ」で使用可能です。\r\nテンプレート中に\"${タグ}\"を記載すれば、対応する内容に置換されます。");
            // 
            // lvGenericReplacement
            // 
            this.lvGenericReplacement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvGenericReplacement.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chGRepTag,
            this.chGRepDescr});
            this.lvGenericReplacement.Location = new System.Drawing.Point(6, 72);
            this.lvGenericReplacement.Name = "lvGenericReplacement";
            this.lvGenericReplacement.Size = new System.Drawing.Size(271, 150);
            this.lvGenericReplacement.TabIndex = 4;
            this.lvGenericReplacement.UseCompatibleStateImageBehavior = false;
            this.lvGenericReplacement.View = System.Windows.Forms.View.Details;
            // 
            // chGRepTag
            // 
            this.chGRepTag.Text = "タグ";
            this.chGRepTag.Width = 76;
            // 
            // chGRepDescr
            // 
            this.chGRepDescr.Text = "説明";
            this.chGRepDescr.Width = 184;
            // 
            // txtFilenamePrototype
            // 
            this.txtFilenamePrototype.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilenamePrototype.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtFilenamePrototype.Location = new System.Drawing.Point(126, 31);
            this.txtFilenamePrototype.Name = "txtFilenamePrototype";
            this.txtFilenamePrototype.Size = new System.Drawing.Size(151, 19);
            this.txtFilenamePrototype.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ファイル名テンプレート";
            // 
            // tabHeaderPage
            // 
            this.tabHeaderPage.Controls.Add(this.txtHeaderPrototype);
            this.tabHeaderPage.Location = new System.Drawing.Point(4, 21);
            this.tabHeaderPage.Name = "tabHeaderPage";
            this.tabHeaderPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabHeaderPage.Size = new System.Drawing.Size(283, 228);
            this.tabHeaderPage.TabIndex = 0;
            this.tabHeaderPage.Text = "ヘッダー";
            this.tabHeaderPage.UseVisualStyleBackColor = true;
            // 
            // txtHeaderPrototype
            // 
            this.txtHeaderPrototype.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHeaderPrototype.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtHeaderPrototype.Location = new System.Drawing.Point(3, 3);
            this.txtHeaderPrototype.Multiline = true;
            this.txtHeaderPrototype.Name = "txtHeaderPrototype";
            this.txtHeaderPrototype.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHeaderPrototype.Size = new System.Drawing.Size(277, 222);
            this.txtHeaderPrototype.TabIndex = 0;
            this.txtHeaderPrototype.WordWrap = false;
            // 
            // tabFooterPage
            // 
            this.tabFooterPage.Controls.Add(this.txtFooterPrototype);
            this.tabFooterPage.Location = new System.Drawing.Point(4, 21);
            this.tabFooterPage.Name = "tabFooterPage";
            this.tabFooterPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabFooterPage.Size = new System.Drawing.Size(283, 228);
            this.tabFooterPage.TabIndex = 1;
            this.tabFooterPage.Text = "フッター";
            this.tabFooterPage.UseVisualStyleBackColor = true;
            // 
            // txtFooterPrototype
            // 
            this.txtFooterPrototype.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFooterPrototype.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtFooterPrototype.Location = new System.Drawing.Point(3, 3);
            this.txtFooterPrototype.Multiline = true;
            this.txtFooterPrototype.Name = "txtFooterPrototype";
            this.txtFooterPrototype.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtFooterPrototype.Size = new System.Drawing.Size(277, 222);
            this.txtFooterPrototype.TabIndex = 0;
            this.txtFooterPrototype.WordWrap = false;
            // 
            // tabReplacementPage
            // 
            this.tabReplacementPage.Controls.Add(this.dgReplacement);
            this.tabReplacementPage.Location = new System.Drawing.Point(4, 21);
            this.tabReplacementPage.Name = "tabReplacementPage";
            this.tabReplacementPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabReplacementPage.Size = new System.Drawing.Size(283, 228);
            this.tabReplacementPage.TabIndex = 2;
            this.tabReplacementPage.Text = "置換子";
            this.tabReplacementPage.UseVisualStyleBackColor = true;
            // 
            // dgReplacement
            // 
            this.dgReplacement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgReplacement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcTag,
            this.dgcReplacement});
            this.dgReplacement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgReplacement.Location = new System.Drawing.Point(3, 3);
            this.dgReplacement.Name = "dgReplacement";
            this.dgReplacement.RowTemplate.Height = 21;
            this.dgReplacement.Size = new System.Drawing.Size(277, 222);
            this.dgReplacement.TabIndex = 5;
            // 
            // tpHelp
            // 
            this.tpHelp.IsBalloon = true;
            this.tpHelp.ShowAlways = true;
            // 
            // dgcTag
            // 
            this.dgcTag.HeaderText = "タグ名";
            this.dgcTag.Name = "dgcTag";
            // 
            // dgcReplacement
            // 
            this.dgcReplacement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgcReplacement.HeaderText = "置換後";
            this.dgcReplacement.Name = "dgcReplacement";
            // 
            // StandardXHTML11ExporterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabHeaderFooter);
            this.Name = "StandardXHTML11ExporterSetting";
            this.Size = new System.Drawing.Size(291, 253);
            ((System.ComponentModel.ISupportInitialize)(this.numExportLevel)).EndInit();
            this.tabHeaderFooter.ResumeLayout(false);
            this.tabBasicPage.ResumeLayout(false);
            this.tabBasicPage.PerformLayout();
            this.tabHeaderPage.ResumeLayout(false);
            this.tabHeaderPage.PerformLayout();
            this.tabFooterPage.ResumeLayout(false);
            this.tabFooterPage.PerformLayout();
            this.tabReplacementPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgReplacement)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numExportLevel;
        private System.Windows.Forms.TabControl tabHeaderFooter;
        private System.Windows.Forms.TabPage tabHeaderPage;
        private System.Windows.Forms.TabPage tabFooterPage;
        private System.Windows.Forms.TabPage tabReplacementPage;
        private System.Windows.Forms.TextBox txtHeaderPrototype;
        private System.Windows.Forms.TextBox txtFooterPrototype;
        private System.Windows.Forms.TabPage tabBasicPage;
        private System.Windows.Forms.TextBox txtFilenamePrototype;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblReplacement;
        private System.Windows.Forms.ListView lvGenericReplacement;
        private System.Windows.Forms.ColumnHeader chGRepTag;
        private System.Windows.Forms.ColumnHeader chGRepDescr;
        private System.Windows.Forms.ToolTip tpHelp;
        private System.Windows.Forms.DataGridView dgReplacement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcReplacement;
        #endregion
    }
}

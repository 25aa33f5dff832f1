/*
 * A WinForms panel edits the rule-file path of a ReplaceStrTxtFilter's parameter. It shows the
 * held parameter in the text box, and ApplySetting writes the box back and hands the parameter to
 * the owner. UpdateControle reloads the parameter from the owner. ResetSetting swaps in defaults
 * on the panel only, so the owner is unchanged until ApplySetting.
 */
using System;
using RalveLor.Kelp.Interface;
using System.Windows.Forms;

namespace RalveLor.BuiltInFilter
{
	public class ReplaceStrTxtFilterSettings : UserControl, IKelpConverterSettings
	{
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private TextBox txtFilename;
		private Button btnSelect;
		
		private ReplaceStrTxtFilter owner = null;
		private ReplaceStrTxtFilterParameter param;
		
		public ReplaceStrTxtFilterSettings(ReplaceStrTxtFilter owner)
		{
			this.owner = owner;
			this.param = owner.Parameter as ReplaceStrTxtFilterParameter;
			
			this.InitializeComponent();
			this.showParams();
		}
		
		protected override void Dispose(bool disposing)
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.txtFilename = new TextBox();
			this.btnSelect = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(2, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(111, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ReplaceStr.txtの場所";
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtFilename.Location = new System.Drawing.Point(4, 18);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(104, 19);
			this.txtFilename.TabIndex = 1;
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnSelect.Location = new System.Drawing.Point(115, 16);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(38, 21);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "...";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
			// 
			// ReplaceStrTxtFilterSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.txtFilename);
			this.Controls.Add(this.label1);
			this.Name = "ReplaceStrTxtFilterSettings";
			this.Size = new System.Drawing.Size(156, 45);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// 現在のパラメータをコントロールに表示する
		/// </summary>
		private void showParams()
		{
			this.txtFilename.Text = param.ReplaceStrTxtFile;
		}
		
		/// <summary>
		/// 現在のパラメータにコントロールの値を適用する
		/// </summary>
		private void applyParams()
		{			
			param.ReplaceStrTxtFile = this.txtFilename.Text;
			// An empty box falls back to the same default the parameter constructor sets.
			if( param.ReplaceStrTxtFile == "" )
			{
				param.ReplaceStrTxtFile = "ReplaceStr.txt";
			}
			
			// This passes the edited parameter back so the filter picks up the new path.
			this.owner.Parameter = param;
		}
		
		#region IKelpConverterSettings メンバ
		
		// 設定を表示するコントロールを取得する
		public Control GetSettingControle()
		{
			return this;
		}
		
		// 現在表示しているコントロールに格納されているパラメータを適用する
		// パラメータに異常がない場合にはtrue
		public bool ApplySetting()
		{
			this.applyParams();
			return true;
		}
		
		// パラメータをリセットする
		public bool ResetSetting()
		{
			// Only the panel's copy and its display change here. The owner keeps its old parameter
			// until ApplySetting runs.
			this.param = new ReplaceStrTxtFilterParameter();
			this.showParams();
			return true;
		}
		
		// 現在のパラメータをコントロールに表示する
		public bool UpdateControle()
		{
			// The filter's ParameterUpdated calls this, so the panel follows a parameter replaced
			// from outside, such as by a loaded project.
			this.param = this.owner.TypedParameter;
			this.showParams();
			return true;
		}
		
		#endregion
		
		/// <summary>
		/// ファイル選択ボタンハンドラ
		/// </summary>
		void btnSelect_Click(object sender, EventArgs e)
		{
			using( var dlg = new OpenFileDialog() )
			{
				dlg.Filter = "テキストファイル(*.txt)|*.txt|すべてのファイル|*";
				dlg.FilterIndex = 0;
				dlg.Title = "ReplaceStr.txtの場所を指定";
				
				// Cancelling leaves the box as it was. A chosen path takes effect only after
				// ApplySetting.
				if( dlg.ShowDialog() == DialogResult.OK )
				{
					this.txtFilename.Text = dlg.FileName;
				}
			}
		}
	}
}

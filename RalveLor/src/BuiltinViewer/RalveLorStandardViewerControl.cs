/*
 * A user control holding one multiline, non-wrapping text box that scrolls both ways. Its Text
 * property reads and writes that box.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RalveLor.Kelp;

namespace RalveLor.BuiltinViewer
{
	/// <summary>
	///   ビューワのユーザーコントロールです</summary>
	public class RalveLorStandardViewerControl : UserControl
	{
		/// <summary>
		///   使用中のリソースを解放します</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.TextBox txtView;

		private System.ComponentModel.IContainer components;

		/// <summary>
		///   コンポーネントの初期化を行います</summary>
		private void InitializeComponent()
		{
			this.txtView = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// txtView
			//
			this.txtView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtView.Location = new System.Drawing.Point(0, 0);
			this.txtView.Multiline = true;
			this.txtView.Name = "txtView";
			this.txtView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtView.Size = new System.Drawing.Size(294, 187);
			this.txtView.TabIndex = 0;
			this.txtView.WordWrap = false;
			//
			// RalveLorStandardViewerControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtView);
			this.Name = "RalveLorStandardViewerControl";
			this.Size = new System.Drawing.Size(294, 187);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		///   インスタンスの初期化を行います</summary>
		public RalveLorStandardViewerControl()
		{
			InitializeComponent();
		}

		/// <summary>
		///   テキストの設定/取得を行います</summary>
		public override string Text
		{
			// Overriding Text routes the control's own text to the text box.
			get { return txtView.Text; }
			set { txtView.Text = value; }
		}

	}
}

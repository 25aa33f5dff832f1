namespace XMLExporter
{
    partial class XMLExporterSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.filenameInput = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.XSLTFilename = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "出力ファイル";
            // 
            // filenameInput
            // 
            this.filenameInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filenameInput.Location = new System.Drawing.Point(5, 20);
            this.filenameInput.Name = "filenameInput";
            this.filenameInput.Size = new System.Drawing.Size(240, 19);
            this.filenameInput.TabIndex = 1;
            this.filenameInput.TextChanged += new System.EventHandler(this.filenameInput_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "XSLTファイル名";
            // 
            // XSLTFilename
            // 
            this.XSLTFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.XSLTFilename.FormattingEnabled = true;
            this.XSLTFilename.Location = new System.Drawing.Point(5, 62);
            this.XSLTFilename.Name = "XSLTFilename";
            this.XSLTFilename.Size = new System.Drawing.Size(240, 20);
            this.XSLTFilename.TabIndex = 3;
            this.XSLTFilename.TextChanged += new System.EventHandler(this.XSLTFilename_TextChanged);
            // 
            // XMLExporterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.XSLTFilename);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.filenameInput);
            this.Controls.Add(this.label1);
            this.Name = "XMLExporterSetting";
            this.Size = new System.Drawing.Size(250, 90);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox filenameInput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox XSLTFilename;
    }
}

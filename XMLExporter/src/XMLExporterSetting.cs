/*
 * Settings control that edits the exporter's Parameter in place: each text box change writes
 * Target or XSLTFilename straight into it, so ApplySetting has nothing left to do.
 */
using System;
using System.Windows.Forms;

namespace XMLExporter
{
    public partial class XMLExporterSetting : UserControl, RalveLor.Kelp.Interface.IKelpConverterSettings
    {
		XMLExporter myConverter;
        public XMLExporterSetting(XMLExporter converter)
        {
            InitializeComponent();
			this.myConverter = converter;
			// Filling the boxes raises their TextChanged handlers, which write the same values
			// back into the parameter.
			UpdateControle();
        }

		private void comboBox1_TextChanged(object sender, EventArgs e)
		{
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		public Control GetSettingControle()
		{
			return this;
		}

		/// <summary>
		/// 入力のたびにパラメータへ書き込んでいるので、ここで適用するものはない
		/// </summary>
		public bool ApplySetting()
		{
			return true;
		}

		public bool ResetSetting()
		{
			// The exporter's Parameter setter then refreshes the boxes with the new object's
			// default values.
			this.myConverter.Parameter = new XMLExporterParameter();
			return true;
		}

		public bool UpdateControle()
		{
			this.filenameInput.Text = this.myConverter.Parameter.Target;
			// The cast relies on the exporter's Parameter setter, which rejects every other
			// parameter type.
			this.XSLTFilename.Text = ((XMLExporterParameter)this.myConverter.Parameter).XSLTFilename;
			return true;
		}

		private void filenameInput_TextChanged(object sender, EventArgs e)
		{
			this.myConverter.Parameter.Target = filenameInput.Text;
		}

		private void XSLTFilename_TextChanged(object sender, EventArgs e)
		{
			((XMLExporterParameter)this.myConverter.Parameter).XSLTFilename = XSLTFilename.Text;
		}
    }
}

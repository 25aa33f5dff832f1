/*
 * Dialog that hosts a filter's own settings control and maps its four buttons to Apply, OK, Revert
 * and Cancel. Every action fetches the settings from the filter again. A filter without settings
 * gets an empty panel, and its buttons change nothing.
 */
using System;
using System.Windows.Forms;
using RalveLor.Kelp.Interface;

namespace RalveLor
{
    public partial class FilterSetting : Form
    {
        private IKelpFilter filter;

        /// <summary>
        /// InitializeComponent must run first, because deploy adds to panelForFilter, which it
        /// creates.
        /// </summary>
        public FilterSetting(IKelpFilter filter)
        {
            this.InitializeComponent();
            this.filter = filter;
            this.Text = filter.Name + "の設定";
            deploy();
        }

        private void deploy()
        {
            IKelpConverterSettings settings = this.filter.GetConverterSetting();
            if (settings != null)
            {
                Control control = settings.GetSettingControle();
                control.Dock = DockStyle.Fill;
                this.panelForFilter.Controls.Add(control);
            }
        }

        public void Apply()
        {
            IKelpConverterSettings settings = this.filter.GetConverterSetting();
            if (settings != null)
            {
                settings.ApplySetting();
            }
        }
        /// <summary>
        /// Applies before closing, so OK equals Apply followed by Cancel.
        /// </summary>
        public void OK()
        {
            Apply();
            this.Close();
        }

        /// <summary>
        /// The reset is left to the settings object; the dialog keeps no copy of earlier values.
        /// </summary>
        public void Revert()
        {
            IKelpConverterSettings settings = this.filter.GetConverterSetting();
            if (settings != null)
            {
                settings.ResetSetting();
            }
        }
        /// <summary>
        /// Closes without applying, but values from earlier Apply clicks stay in effect.
        /// </summary>
        public void Cancel()
        {
            this.Close();
        }

        #region イベントハンドラ
        private void btnOK_Click(object sender, EventArgs e)
        {
            OK();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        private void btnRevert_Click(object sender, EventArgs e)
        {
            Revert();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }
        #endregion
    }
}

using System;

namespace RalveLor.Kelp.Interface
{
    /// <summary>
    /// 出力設定を保持するパラメータクラス
    /// </summary>
    [Serializable()]
    public class ExportParameter
    {
        /// <summary>
        /// 出力する先
        /// </summary>
        public string Target
        {
            get;
            set;
        }
    }

}

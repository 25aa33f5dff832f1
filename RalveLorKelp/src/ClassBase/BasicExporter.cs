/*
 * Base for exporters. It stores the name, ID, folder flag and file-dialog filter that
 * IKelpExporter reports, holds a typed parameter object, and runs an export in three steps. Export
 * calls preprocess, export and postprocess in that order. The base steps report progress 0 (shown)
 * and 1 (hidden) to OnProgressChange subscribers, and the base export step returns false, so a
 * subclass must override export to get a true result. The untyped Parameter property checks the
 * runtime type before storing a value, then calls ParameterUpdated, which a subclass can override
 * to react.
 */
using System;
using RalveLor.Kelp.Interface;

namespace RalveLor.Kelp.ClassBase
{
    /// <summary>
    /// 文書ファイルの書き出しの基本クラス
    /// </summary>
    public class BasicExporter<ParamType> : IKelpExporter
        where ParamType : ExportParameter
    {
        private string name;
        private Guid guid;
		private bool exportToFolder;
        private string selector;
        /// <summary>
        /// 実際に使われるパラメータ
        /// </summary>
        protected ParamType param;
        private ProgressNotifyDelegate onProgressChange;


        /// <summary>
        /// 基本エクスポータクラスのコンストラクタ
        /// </summary>
        /// <param name="name">処理名</param>
        /// <param name="guid">個々ファイルのGUID</param>
        /// <param name="exportToFolder">書き出し先がフォルダである</param>
        /// <param name="selector">ファイル選択ダイアログ用フィルタ文字列</param>
        /// <param name="param">引数構造体</param>
        protected BasicExporter(string name, Guid guid, bool exportToFolder, string selector, ParamType param)
        {
            this.name = name;
            this.guid = guid;
            this.exportToFolder = exportToFolder;
            this.selector = selector;
            // A null parameter is refused with NullReferenceException, so param is always set
            // after construction unless TypedParameter is later assigned null.
            if (param == null)
            {
                throw new NullReferenceException();
            }

            this.param = param;
        }


        /// <summary>
        /// 出力種類名
        /// </summary>
        public string Name
        {
            get { return name; }
        }


        /// <summary>
        /// 出力ID
        /// </summary>
        public Guid ID
        {
            get { return guid; }
        }


        /// <summary>
        /// ディレクトリを書き出し対象にしているかどうか
        /// </summary>
		public bool ExportToFolder
		{
			get { return exportToFolder; }
		}
		
        /// <summary>
        /// クエリフィルタ
        /// </summary>
        public string SelecterFilter
        {
            get { return selector; }
        }


        /// <summary>
        /// 出力を行うための引数
        /// </summary>
        public ExportParameter Parameter
        {
            get
            {
                return param;
            }
            set
            {
                // The runtime type must be ParamType or derive from it. A null value also fails
                // the is test and throws ParameterUnmatchException, leaving the current parameter
                // in place.
                if (value is ParamType)
                {
                    this.param = value as ParamType;
                    // Only this path notifies the subclass. Assigning TypedParameter stores the
                    // value without calling ParameterUpdated.
                    this.ParameterUpdated();
                }
                else
                {
                    throw new ParameterUnmatchException();
                }
            }
        }

        /// <summary>
        /// 入力を行うための引数
        /// </summary>
        public ParamType TypedParameter
        {
            get
            {
                return this.param;
            }
            set
            {
                this.param = value;
            }
        }


        /// <summary>
        /// パラメータ更新通知
        /// </summary>
        protected virtual void ParameterUpdated()
        {
        }



        /// <summary>
        /// 文書ブロックの出力
        /// </summary>
        /// <returns>正常終了時は true</returns>
        public virtual bool Export(Block topLevelBlock)
        {
            // The &= operator on bool does not short-circuit, so all three steps run even if an
            // earlier one fails. The result is true only when all three succeed.
            bool result = preprocess();
            result &= export(topLevelBlock);
            result &= postprocess();

            return result;
        }

        /// <summary>
        /// 書き出し作業前の前処理
        /// </summary>
        /// <returns>正常終了時は、true</returns>
        protected virtual bool preprocess()
        {
            // Shows progress at 0 with the export-in-progress message from the shared
            // StatusMessage instance.
            ProgressChange(0.0f, true, StatusMessage.Instance.ExportProcessing);
            return true;
        }

        /// <summary>
        /// 書き出し作業後の後処理
        /// </summary>
        /// <returns>正常終了時、 true</returns>
        protected virtual bool postprocess()
        {
            // Marks completion at 1 and hides the progress display.
            ProgressChange(1.0f, false, StatusMessage.Instance.ExportProceed);
            return true;
        }

        protected virtual bool export(Block topLevelBlock)
        {
            // The default returns false, so an exporter that does not override this step always
            // gets false from Export.
            return false;
        }


        /// <summary>
        /// コンバータに対して設定用コントロールを返します
        /// </summary>
        public virtual IKelpConverterSettings GetConverterSetting()
        {
            return null;
        }

        protected void ProgressChange(float progress, bool visibility, string message)
        {
            // Raising is skipped when nobody has subscribed, because invoking a null delegate
            // would throw.
            if (onProgressChange != null)
            {
                onProgressChange(progress, visibility, message);
            }

        }

        public event ProgressNotifyDelegate OnProgressChange
        {
            // Explicit accessors add handlers to and remove them from the private delegate that
            // ProgressChange invokes.
            add
            {
                onProgressChange += value;
            }
            remove
            {
                onProgressChange -= value;
            }
        }
    }


    /// <summary>
    /// Supplies a fresh default ExportParameter, so derived exporters need no parameter type of
    /// their own.
    /// </summary>
    public class StandardParameterExporter : BasicExporter<ExportParameter>
    {

        /// <summary>
        /// 基本クラスのコンストラクタ
        /// </summary>
        protected StandardParameterExporter(string name, Guid guid, bool exportToFolder, string selector)
            : base(name, guid, exportToFolder, selector, new ExportParameter())
		{
        }



    }


}

/*
 * Base for importers that turn a source into a block tree. Parse runs preprocess, parse and
 * postprocess in order and returns the tree from parse. The base steps report progress 0 (visible)
 * and 1 (hidden) through OnProgressChange, and the base parse returns null. Besides the name, ID
 * and selector string reported through IKelpImporter, it holds a typed ImportParameter that parse
 * overrides read. Setting that parameter through the untyped Parameter property checks its type
 * and calls ParameterUpdated.
 */
using System;
using RalveLor.Kelp.Interface;

namespace RalveLor.Kelp.ClassBase
{
    /// <summary>
    /// 文書ファイルの読み込み基本クラス
    /// </summary>
    /// <typeparam name="ParamType">パラメータ型</typeparam>
    public class BasicImporter<ParamType> : IKelpImporter
        where ParamType : ImportParameter
    {
        

        private string name;
        private Guid guid;
        private string selector;
        private ProgressNotifyDelegate onProgressChange;

        /// <summary>
        /// 実行時パラメータ
        /// </summary>
        protected ParamType param;

        /// <summary>
        /// 基本クラスのコンストラクタ
        /// </summary>
        /// <param name="name">インポータの名前</param>
        /// <param name="guid">インポーターのGUID</param>
        /// <param name="selector">読み込める対象ファイルの識別子</param>
        /// <param name="param">パラメータ（ヌル値禁止）</param>
        protected BasicImporter(string name, Guid guid, string selector, ParamType param)
        {
            this.name = name;
            this.guid = guid;
            this.selector = selector;
            if (param == null)
            {
                // A null parameter is refused, so parse overrides can read param after
                // construction.
                throw new NullReferenceException();
            }

            this.param = param;
        }


        /// <summary>
        /// インポータ名
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// インポータのGUID
        /// </summary>
        public Guid ID
        {
            get { return guid; }
        }


        public ImportParameter Parameter
        {
            get
            {
                return this.param;
            }
            set
            {
                // A null or mismatched value fails this test and throws ParameterUnmatchException,
                // leaving the old parameter in place.
                if (value is ParamType)
                {
                    this.param = (value as ParamType);
                    ParameterUpdated();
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
                // Stores the value without the notification: ParameterUpdated is not called for
                // this assignment.
                this.param = value;
            }
        }

        /// <summary>
        ///  読み込み対象文字列
        /// </summary>
        public virtual string SelecterFilter
        {
            // Virtual, so a subclass can supply its own filter string instead of the one passed to
            // the constructor.
            get { return selector; }
        }

        /// <summary>
        /// 文書の読込処理
        /// </summary>
        /// <returns>読み込んだ文書ブロック</returns>
        public virtual Block Parse()
        {
            // The step results are not combined. postprocess runs once parse returns, and a null
            // tree is passed straight back to the caller.
            preprocess();
            Block result = parse();
            postprocess();

            return result;
        }

        /// <summary>
        /// 処理開始直後に行う処理
        /// </summary>
        protected virtual void preprocess()
        {
            // Shows progress at 0 with the import-in-progress message.
            ProgressChange(0.0f, true, StatusMessage.Instance.ImportProcessing);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        protected virtual void postprocess()
        {
            // Marks completion at 1 and hides the progress display.
            ProgressChange(1.0f, false, StatusMessage.Instance.ImportProceed);
        }


        /// <summary>
        /// 具体的な解析処理
        /// </summary>
        /// <returns>解析した文書ブロック</returns>
        protected virtual Block parse()
        {
            // The default returns null, so Parse yields no tree unless a subclass overrides this
            // step.
            return null;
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
            // Raising is skipped when nobody has subscribed.
            if (onProgressChange != null)
            {
                onProgressChange(progress, visibility, message);
            }

        }

        public event ProgressNotifyDelegate OnProgressChange
        {
            add
            {
                onProgressChange += value;
            }
            remove
            {
                onProgressChange -= value;
            }
        }

        /// <summary>
        /// パラメータ更新通知
        /// </summary>
        protected virtual void ParameterUpdated()
        {
        }
    }


    public class StandardParameterImporter : BasicImporter<ImportParameter>
    {
        /// <summary>
        /// Public constructor with a fresh default ImportParameter, for importers that need no
        /// extra settings.
        /// </summary>
        public StandardParameterImporter(string name, Guid guid, string selector)
            : base(name, guid, selector, new ImportParameter())
        {
        }

    }


    
}

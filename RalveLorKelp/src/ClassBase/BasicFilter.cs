/*
 * Abstract base for filters that run over a block tree. It holds the name, ID and a typed
 * parameter object, and leaves Filter to subclasses, which can call ProgressChange to raise
 * OnProgressChange for any subscribers. Assigning the untyped Parameter checks the value's runtime
 * type and then calls ParameterUpdated, while TypedParameter writes the field directly with no
 * check or notification.
 */
using System;
using RalveLor.Kelp.Interface;

namespace RalveLor.Kelp.ClassBase
{
    /// <summary>
    /// フィルタ基本クラス
    /// </summary>
    /// <typeparam name="ParamType">フィルタのパラメータ型</typeparam>
    public abstract class BasicFilter<ParamType> : IKelpFilter
        where ParamType : FilterParameter
    {
        private string name;
        private Guid guid;
        protected ParamType param;
        private ProgressNotifyDelegate onProgressChange;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">フィルタの表示名</param>
        /// <param name="guid">フィルターのGUID</param>
        /// <param name="param">フィルタのパラメータ（ヌル値禁止）</param>
        protected BasicFilter(string name, Guid guid, ParamType param)
        {
            this.name = name;
            this.guid = guid;
            if (param == null)
            {
                // A parameter object is required, and a null one throws NullReferenceException.
                throw new NullReferenceException();
            }
            this.param = param;

        }

        #region IKelpFilter メンバ

        /// <summary>
        /// フィルタの表示名
        /// </summary>
        public string Name
        {
            get { return name; }
        }


        /// <summary>
        /// フィルタのGUID
        /// </summary>
        public Guid ID
        {
            get { return guid; }
        }

        public FilterParameter Parameter
        {
            get
            {
                return param;
            }
            set
            {
                // A null or wrongly typed value fails the is test and throws
                // ParameterUnmatchException, so the current parameter stays unchanged.
                if (value is ParamType)
                {
                    this.param = value as ParamType;
                    // Lets a subclass refresh anything it derived from the parameter. This runs
                    // only for assignments through Parameter.
                    ParameterUpdated();
                }
                else
                {
                    throw new ParameterUnmatchException();
                }
            }
        }

        /// <summary>
        /// フィルタのパラメータ設定
        /// </summary>
        public ParamType TypedParameter
        {
            get
            {
                return param;
            }
            set
            {
                // The static type already guarantees ParamType here, and ParameterUpdated is not
                // called for this assignment.
                this.param = value;
            }
        }

        /// <summary>
        /// コンバータに対して設定用コントロールを返します
        /// </summary>
        public virtual  IKelpConverterSettings GetConverterSetting()
        {
            return null;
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

        #endregion


        /// <summary>
        /// フィルタの実行
        /// </summary>
        /// <param name="topLevelBlock">一番上位の階層ブロック</param>
        /// <returns>正常終了時は true</returns>
        public abstract bool Filter(Block topLevelBlock);

        /// <summary>
        /// 進行状況が変わったときのイベント発生要求
        /// </summary>
        /// <param name="progress">進行状況（0.0〜1.0）</param>
        /// <param name="visibility">表示状態（表示する場合は true）</param>
        /// <param name="message">変更先の状況メッセージ</param>
        protected void ProgressChange(float progress, bool visibility, string message)
        {
            // Raising is skipped when there are no subscribers, since invoking a null delegate
            // would throw.
            if (onProgressChange != null)
            {
                onProgressChange(progress, visibility, message);
            }
        }


        /// <summary>
        /// パラメータがセットされた時のイベント発火
        /// </summary>
        protected virtual void ParameterUpdated()
        {

        }
    }
}

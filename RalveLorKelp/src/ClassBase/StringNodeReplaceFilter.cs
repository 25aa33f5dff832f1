/*
 * Filter base that walks a block tree and hands every StringNode it reaches to replaceExecute,
 * which subclasses override to rewrite text. Filter runs preprocess, the recursive walk and
 * postprocess, reporting progress 0 and 1 around the walk. It returns true only if every step and
 * every visited node succeeded.
 */
using System;
using RalveLor.Kelp.Interface;

namespace RalveLor.Kelp.ClassBase
{
    /// <summary>
    /// 文字列チャンクの置換処理を行うフィルタの標準クラス
    /// </summary>
    /// <typeparam name="ParamType">フィルタのパラメータ型</typeparam>
    public abstract class StringNodeReplaceFilter<ParamType> : BasicFilter<ParamType>
        where ParamType : FilterParameter
    {
        protected StringNodeReplaceFilter(string name, Guid guid, ParamType param)
            : base(name, guid, param)
        {

        }

        public override bool Filter(Block topLevelBlock)
        {

            bool result = preprocess();
            // &= does not short-circuit, so the walk runs even if preprocess returned false.
            result &= filterRecursive(topLevelBlock);
            result &= postprocess();


            return result;
        }

        /// <summary>
        /// 置き換え処理前の前処理
        /// </summary>
        /// <returns>正常終了時は true</returns>
        protected virtual bool preprocess()
        {
            ProgressChange(0.0f, true, RalveLor.Kelp.Interface.StatusMessage.Instance.FilterProcessing);
            return true;
        }

        /// <summary>
        /// 置き換え処理後の後処理
        /// </summary>
        /// <returns>正常終了時は true</returns>
        protected virtual bool postprocess()
        {
            ProgressChange(1.0f, false, RalveLor.Kelp.Interface.StatusMessage.Instance.FilterProceed);
            return true;
        }

        /// <summary>
        /// 実際の変換作業（再帰関数）
        /// </summary>
        /// <param name="topLevelBlock">最初のブロック</param>
        /// <returns>正常終了時は true</returns>
        protected virtual bool filterRecursive(Block topLevelBlock)
        {
            bool ret = true;

            // A StringNode is treated as a leaf, and any children it has are not visited.
            if (topLevelBlock is StringNode)
            {
                // 変換処理
                ret = replaceExecute(topLevelBlock as StringNode);
            }
            else
            {
                // 変換処理
                foreach (Block elem in topLevelBlock.Children)
                {
                    // Every child is visited even after one fails, because &= does not
                    // short-circuit, and the result becomes false if any descendant failed. A null
                    // topLevelBlock throws at the Children access.
                    ret &= filterRecursive(elem);
                }
            }
            return ret;
        }

        /// <summary>
        /// 置き換え処理の実行
        /// </summary>
        /// <param name="node">対象ブロック</param>
        /// <returns>正常終了時は true</returns>
        protected virtual bool replaceExecute(StringNode node)
        {
            // The default accepts every node unchanged.
            return true;
        }
    }

    public abstract class StandardStringNodeReplaceFilter : StringNodeReplaceFilter<FilterParameter>
    {
        /// <summary>
        /// Provides a fresh default FilterParameter for filters that need no settings.
        /// </summary>
        protected StandardStringNodeReplaceFilter(string name, Guid guid)
            : base(name, guid, new FilterParameter())
        {

        }
    }
}

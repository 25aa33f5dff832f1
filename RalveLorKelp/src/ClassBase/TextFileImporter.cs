/*
 * Parses a text file. It reads the whole file named by param.Target, in the encoding named by
 * param.Encoding, into lines and passes them to parseDocument, which subclasses override to build
 * the block tree. The base parseDocument returns null.
 */
using System;
using System.Text;
using RalveLor.Kelp.Interface;
using System.IO;

namespace RalveLor.Kelp.ClassBase
{
    public class TextFileImporter<ParamType> : BasicImporter<ParamType>
        where ParamType : ImportParameter
    {

        protected TextFileImporter(string name, Guid guid, string selector, ParamType param)
            : base(name, guid, selector, param)
        {
            
        }

        /// <summary>
        /// 具体的な解析処理
        /// </summary>
        /// <returns>解析した文書ブロック、ファイルが無い場合は null</returns>
        protected override Block parse()
        {
            // A missing file yields null rather than an exception, and BasicImporter.Parse returns
            // that null.
            if (File.Exists(param.Target))
            {
                Encoding encoding;
                try
                {
                    encoding = Encoding.GetEncoding(param.Encoding);
                }
                catch (Exception)
                {
                    // エンコーディング指定が間違っているときは UTF-8 で読み込む
                    encoding = Encoding.UTF8;
                }

                // ReadAllLines splits on line breaks and drops them, so parseDocument sees one
                // string per line with no terminators.
                return parseDocument(File.ReadAllLines(param.Target, encoding));

            }

            return null;
        }

        protected virtual Block parseDocument(string[] lines)
        {
            return null;
        }
    }


    /// <summary>
    /// フィルタ基本クラス
    /// </summary>
    public abstract class StandardParameterFilter : BasicFilter<FilterParameter>
    {
        /// <summary>
        /// Filter base that supplies a fresh default FilterParameter.
        /// </summary>
        protected StandardParameterFilter(string name, Guid guid)
            : base(name, guid, new FilterParameter())
        {
        }
    }

}

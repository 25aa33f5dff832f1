/*
 * Text-file importer base whose constructor supplies a fresh default ImportParameter, so
 * subclasses only override parseDocument.
 */
using System;
using RalveLor.Kelp.Interface;

namespace RalveLor.Kelp.ClassBase
{
    /// <summary>
    /// テキスト文書ファイルの読み込み標準クラス
    /// </summary>
    public class StandardTextFileImporter : TextFileImporter<ImportParameter>
    {
        protected StandardTextFileImporter(string name, Guid guid, string selector)
            : base(name, guid, selector, new ImportParameter())
        {
        }

    }
}

/*
 * Holds the serializable settings of the XHTML exporter: the section depth that becomes one file,
 * the templates for file names, header and footer, and a key-to-text table. The constructor fills
 * in defaults. Some tags in the default templates are expanded by the exporter's replacement
 * handlers, and the rest by ReplaceTags through the Replacement table.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using RalveLor.Kelp.Container;
using RalveLor.Kelp.Interface;

namespace RalveLor.BuiltInExporter
{
	/// <summary>
	///   標準XHTML11エクスポーターのパラメータコンテナです</summary>
	[Serializable]
	public class StandardXHTML11ExporterParam : ExportParameter
	{
		//コンテナの実装をぶら下げる
		#region ExporterParam実装

		//コンストラクタ
		/// <summary>
		///   初期化を行います</summary>
		public StandardXHTML11ExporterParam()
		{
			//各既定値
			FileBindingLevel = 1;
			FilenameTemplate = "file_${NO}.html";
			HeaderTemplate =
				"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
				"<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.1//EN\" \"http://www.w3.org/TR/xhtml11/DTD/xhtml11.dtd\">\r\n" +
				"<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"ja\">\r\n" +
				"<head>\r\n" +
				"<title>${OUTLINE(0)} ${OUTLINE} - ${SITE}</title>\r\n" +
				"<link rel=\"stylesheet\" type=\"text/css\" href=\"${CSS}\" />\r\n" +
				"<link rev=\"made\" href=\"${MAIL}\" title=\"著者にメール\"/>\r\n" +
				"${XHTMLLINK(PREV)}${XHTMLLINK(NEXT)}<link rel=\"copyright\" href=\"/copyright.html\"/>\r\n" +
				"<link rel=\"index\" href=\"./\"/>\r\n" +
				"</head>\r\n" +
				"<body>\r\n";
			FooterTemplate =
				"<div class=\"navigate\">\r\n${XHTMLHREF(PREV)} <a href=\"./\">" +
				"${ANCHORINDEX}</a> ${XHTMLHREF(NEXT)}\r\n</div>\r\n" + "</body>\r\n</html>\r\n";
			// SECTION(n) keys give the div class for heading level n; the ANCHOR keys give link
			// texts for the footer's navigation tags.
			this.Replacement = new SerializableDictionary<string, string>();
			Replacement.Add("SITE", "");
			Replacement.Add("CSS", "standard.css");
			Replacement.Add("MAIL", "");
			Replacement.Add("ANCHORPREV", "前へ |");
			Replacement.Add("ANCHORINDEX", "戻る");
			Replacement.Add("ANCHORNEXT", "| 次へ");
			Replacement.Add("SECTION(1)", "Document");
			Replacement.Add("SECTION(2)", "Chapter");
			Replacement.Add("SECTION(3)", "Section");
			Replacement.Add("SECTION(4)", "Subsection");
			Replacement.Add("SECTION(5)", "Context");
			Replacement.Add("SECTION(6)", "Block");
		}
		#endregion

		#region プロパティ
		/// <summary>
		///   ファイル分割レベルを取得/設定します</summary>
		public int FileBindingLevel { get; set; }
		/// <summary>
		///   ファイル名テンプレートを取得/設定します</summary>
		public string FilenameTemplate { get; set; }
		/// <summary>
		///   ヘッドテンプレートを取得/設定します</summary>
		public string HeaderTemplate { get; set; }
		/// <summary>
		///   フットテンプレートを取得/設定します</summary>
		public string FooterTemplate { get; set; }
		/// <summary>
		///   文字列置き換え定義を取得/設定します</summary>
		public SerializableDictionary<string, string> Replacement { get; set; }
		#endregion

		#region メソッド
		/// <summary>
		///   タグ文字列の置き換えを行います</summary>
		/// <param name="origin">置き換え対象となる文字列</param>
		/// <returns>置き換えを行った後の文字列</returns>
		public string ReplaceTags(string origin)
		{
			// The lazy .+? stops at the first closing brace, so ${A}${B} yields two keys, while
			// ${A{B}} matches the key A{B.
			Regex replace = new Regex(@"\$\{(.+?)\}");

			return replace.Replace(origin, delegate(Match m)
			{
				//変換ロジック記述部
				string keyword = m.Groups[1].Value;

				//定義されていないキーワードは空文字列に置き換える
				if (!this.Replacement.ContainsKey(keyword))
				{
					return "";
				}
				// Stored values are returned as they are, without entity escaping.
				return this.Replacement[keyword];
			});
		}
		#endregion
	}
}

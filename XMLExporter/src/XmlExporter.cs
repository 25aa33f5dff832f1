/*
 * Turns a block tree into XML text and writes it to one file. Export writes the declaration and an
 * optional stylesheet instruction, then exportBlocks walks the tree depth first: StringNode
 * content becomes escaped text, and every other block becomes an element named after its runtime
 * type, with the parentless root named Root. The parameter object is shared with the lazily
 * created settings control, which is refreshed whenever Parameter is replaced.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RalveLor.Kelp;
using RalveLor.Kelp.Interface;

namespace XMLExporter
{
	/// <summary>
	/// 書き出し用パラメータ
	/// </summary>
	public class XMLExporterParameter : ExportParameter
	{
		/// <summary>
		/// Written as the href of an xml-stylesheet instruction only when it is not null or empty.
		/// </summary>
		public string XSLTFilename { get; set; }
	}

	public class XMLExporter : IKelpExporter
	{

		#region フィールド

		/// <summary>
		/// 変換状態取得用デリゲートメソッドオブジェクト
		/// </summary>
		private ProgressNotifyDelegate progressNotifyDelegate;

		/// <summary>
		/// 書き出し用パラメータ
		/// </summary>
		private XMLExporterParameter param = new XMLExporterParameter();

		/// <summary>
		/// 書き出しSettingUIオブジェクト
		/// </summary>
		private XMLExporterSetting setting;

		/// <summary>改行の前に入るブロックの型のコレクション</summary>
		private readonly Type[] breakBeforOpenBlocks = {typeof(SectionBlock), typeof(ParagraphBlock)};
		/// <summary>閉じるブロックの前で改行を入れるブロックの型のコレクション</summary>
		private readonly Type[] breakBeforeCloseBlocks = {typeof(SectionBlock), typeof(CodeBlock)};

		#endregion フィールド

		#region プロパティ

		/// <summary>
		/// コンバータ名
		/// </summary>
		public string Name
		{
			get
			{
				return "XML形式出力";
			}
		}

		/// <summary>
		/// コンバータ固有の1個のGUID
		/// <seealso cref="System.Guid"/>
		/// </summary>
		public Guid ID
		{
			get
			{
				return new Guid("{5BA120FA-3A6C-4e83-A39E-C0CBE68CA195}");
			}
		}

		/// <summary>
		/// ファイルではなくフォルダを保存先として指定するかどうか
		/// trueならデフォルトの保存ダイアログを使用
		/// </summary>
		public bool ExportToFolder
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// デフォルトの保存ダイアログで使用するファイルブラウザのファイル選択フィルタ
		/// 
		/// この文字列の形式については、
		/// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/common/commondialogboxes/commondialogboxreference/commondialogboxstructures/openfilename.asp
		/// </summary>
		public string SelecterFilter
		{
			get
			{
				return "XMLファイル(*.xml)|*.xml";
			}
		}

		/// <summary>
		/// エクスポーターが使用する各種パラメータを受け渡しする
		/// 各種パラメータかつ基本はUI入力後のConverterSettingからのコール
		/// </summary>
		public ExportParameter Parameter
		{
			get
			{
				return this.param;
			}
			set
			{
				// A null value also fails this test and throws.
				if (value is XMLExporterParameter)
				{
					this.param = value as XMLExporterParameter;
					// The settings control is refreshed only once GetConverterSetting has created
					// it.
					if (this.setting != null) this.setting.UpdateControle();
				}
				else
				{
					throw new Exception("ParameterTypeUnmatch");
				}
			}
		}

		#endregion プロパティ

		/// <summary>
		/// ブロックを書き出す
		/// 
		/// <paramref name="topLevelBlock"/> は押し込んだファイルのルートブロック
		/// このブロック以下をすべて書き出す
		/// </summary>
		public bool Export(Block topLevelBlock)
		{
			Console.WriteLine("XMLExporterによるエクスポート");
			// Progress is reported at 0.0 before building and 0.8 before writing; the last call
			// passes false with the finished message.
			progressNotifyDelegate(0.0f, true, StatusMessage.Instance.ExportProcessing);

			StringBuilder stb = new StringBuilder();
			stb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			if (!string.IsNullOrEmpty(this.param.XSLTFilename)) 
				stb.Append("\r\n<?xml-stylesheet type=\"text/xsl\" href=\"" + this.param.XSLTFilename + "\"?>");
			// Indentation starts empty and grows by one tab per nesting level.
			exportBlocks(topLevelBlock, stb, "", "\t");

			string outputFilename = this.param.Target;
			// An empty Target falls back to export.xml, resolved against the current working
			// directory.
			if (string.IsNullOrEmpty(outputFilename)) outputFilename = "export.xml";

			progressNotifyDelegate(0.8f, true, StatusMessage.Instance.ExportProcessing);

			// Without an explicit encoding this writes UTF-8 with no byte order mark, matching the
			// declaration, and overwrites any existing file.
			File.WriteAllText(outputFilename, stb.ToString());

			progressNotifyDelegate(0.0f, false, StatusMessage.Instance.ExportProceed);
			return true;
		}

		/// <summary>
		/// コンバータの各種設定用UIを返す
		/// 戻り値のIKelpConverterSettingsオブジェクトはKelpにキャストされる。
		/// </summary>
		/// <returns>コンバータの各種設定用UI（UserControlなオブジェクト）</returns>
		public IKelpConverterSettings GetConverterSetting()
		{
			if (this.setting == null)
			{
				this.setting = new XMLExporterSetting(this);
			}
			return this.setting;
		}
		#region 変換状態通知処理　ここから

		/// <summary>
		/// 変換状態通知
		/// 
		/// 詳細は別紙StateChangeNotifyMethod.txtを参照してください。
		/// </summary>
		public event ProgressNotifyDelegate OnProgressChange
		{
			add { progressNotifyDelegate += value; }
			remove { progressNotifyDelegate -= value; }
		}

		#endregion 変換状態通知処理　ここまで

		/// <summary>文字実態参照化</summary>
		public string entityEscape(string origin)
		{
			// "&" must be replaced first, or the "&" of the later "&lt;", "&gt;" and "&quot;"
			// would be escaped again into "&amp;lt;" and so on.
			origin = origin.Replace("&", "&amp;");
			origin = origin.Replace("<", "&lt;");
			origin = origin.Replace(">", "&gt;");
			origin = origin.Replace("\"", "&quot;");
			return origin;
		}

		/// <summary>開きタグを作成</summary>
		private string GetOpenTag(Block block)
		{
			// Element names come from the runtime type name, so a SectionBlock instance yields an
			// element named SectionBlock.
			string name = block.GetType().Name;
			string className = "";
			// The class attribute is added only for a non-empty ClassName, escaped because it sits
			// inside double quotes.
			if (!string.IsNullOrEmpty(block.ClassName))
			{
				className = " class=\"" + entityEscape(block.ClassName) + "\"";
			}

			// A block without a parent is treated as the root; its type name moves into the type
			// attribute so the element name can stay Root, and GetCloseTag uses the same test so
			// the names match.
			if (block.Parent == null)
				return "<Root type=\"" + block.GetType().Name + "\"" + className + ">";
			else
				return "<" + name + className + ">";
		}

		/// <summary>閉じタグを作成</summary>
		private string GetCloseTag(Block block)
		{
			if (block.Parent == null) return "</Root>";
			else return "</" + block.GetType().Name + ">";
		}

		/// <summary>
		/// ブロックをエクスポートする
		/// 下層階ブロック含む
		/// </summary>
		/// <param name="block">書き出し対象</param>
		/// <param name="stb">書き出し先</param>
		/// <param name="spacer">自分が風の下階層を書く時にstbに書く空行</param>
		/// <param name="spacerAdder">自分が風の下階層を書く時にspacerに追加する文字列 タブ、スペース(*4)</param>
		private void exportBlocks(Block block, StringBuilder stb, string spacer, string spacerAdder)
		{
			// A StringNode is written as escaped text and its Children are not visited.
			if (block is StringNode)
			{
				stb.Append(entityEscape(block.GetContent()));
			}
			else exportNonStringBlocks(block, stb, spacer, spacerAdder);
		}

		/// <summary>ブロックのタイプのコレクションに引数のタイプが含まれているか</summary>
		private bool IsIncludeType(IEnumerable<Type> typeCollection, Type blockType)
		{
			// Matches exact types only, so a subclass of a listed type gets no line break.
			foreach(Type type in typeCollection)
			{
				if (type == blockType) return true;
			}
			return false;
		}
		/// <summary>
		/// ブロックをエクスポートする
		/// StringNodeは実態参照化しないように、非StingNodeのみを対象とする。
		/// </summary>
		/// <param name="block">書き出し対象</param>
		/// <param name="stb">書き出し先</param>
		/// <param name="spacer">自分が風の下階層を書く時にstbに書く空行</param>
		/// <param name="spacerAdder">自分が風の下階層を書く時にspacerに追加する文字列 タブ、スペース(*4)</param>
		private void exportNonStringBlocks(Block block, StringBuilder stb, string spacer, string spacerAdder)
		{
			// Example with an empty spacer and a tab adder: a root SectionBlock holding a
			// ParagraphBlock whose StringNode is a<b gives a newline and the Root open tag, a
			// newline and tab before the ParagraphBlock open tag, the text a&lt;b, the
			// ParagraphBlock close tag on the same line, then a newline before the Root close tag.
			bool doBreak = IsIncludeType(breakBeforOpenBlocks, block.GetType());
			bool doCloseBreak = IsIncludeType(breakBeforeCloseBlocks, block.GetType());

			if (doBreak) 
				stb.Append("\r\n" + spacer);

			stb.Append(GetOpenTag(block));
			foreach(Block child in block.Children)
			{

				// Each child gets the parent's spacer plus one more adder, so children of the root
				// get one tab and their children two.
				exportBlocks(child, stb, spacer + spacerAdder, spacerAdder);
			}

			// Only SectionBlock and CodeBlock put their close tag on a new line at the block's own
			// indentation; other close tags follow the last child directly.
			if (doCloseBreak)  
				stb.Append("\r\n" + spacer);

			stb.Append(GetCloseTag(block));
		}

	}
}

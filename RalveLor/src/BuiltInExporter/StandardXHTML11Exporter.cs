/*
 * Exports a block tree as a set of XHTML 1.1 files, one for each section block found at the
 * configured binding depth. The constructor registers link-producing tag handlers on the shared
 * TemplateReplacement instance, and preprocess resets that instance's serial number and filename
 * template. export then runs createProcessList to number and name each target file, and exportFile
 * writes the header, the nested body and the footer for each one. The body comes from a table that
 * maps each block type to an XHTML writer; unregistered types fall back to entity-escaped content.
 * SerialNo on the replacement instance is state shared by all these steps, so its order of updates
 * matters.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using RalveLor.Kelp;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Interface;

namespace RalveLor.BuiltInExporter
{
	/// <summary>
	///   標準サポートのXHTML1.1エクスポーターです</summary>
	public class StandardXHTML11Exporter : BasicExporter<StandardXHTML11ExporterParam>
	{
		/// <summary>
		///   初期化を行います</summary>
		public StandardXHTML11Exporter() : base("標準XHTML1.1", new Guid("{1AC1C8D9-15F3-43c2-B2CD-BED1735C243D}"), true, "", new StandardXHTML11ExporterParam())
		{
			//Exportportion段落内エクスポート文字列置換メソッドの追加
			TemplateReplacement replacement = TemplateReplacement.Instance;
			// Each handler returns an empty string when the neighbouring block is not a section
			// block, so those tags expand to nothing where there is no neighbouring section.
			replacement.Add("XHTMLLINK(PREV)", "link rel=\"prev\"による前ファイルとのリンケージ",
				   new TemplateReplacementSet.ReplaceProc(this.replaceLinkPrev));
			replacement.Add("XHTMLLINK(NEXT)", "link rel=\"next\"による次ファイルとのリンケージ",
				   new TemplateReplacementSet.ReplaceProc(this.replaceLinkNext));
			// The HREF variants emit a literal ${ANCHORPREV} or ${ANCHORNEXT}, which the later
			// ReplaceTags pass in exportFile turns into the configured anchor text.
			replacement.Add("XHTMLHREF(PREV)", "a要素による前ファイルとのハイパーリンク(アンカー文字列は\"${ANCHORPREV}\")",
				   new TemplateReplacementSet.ReplaceProc(this.replaceHTMLLinkPrev));
			replacement.Add("XHTMLHREF(NEXT)", "a要素による次ファイルとのハイパーリンク(アンカー文字列は\"${ANCHORNEXT}\")",
				   new TemplateReplacementSet.ReplaceProc(this.replaceHTMLLinkNext));
			replacement.Add("XHTMLHREF(OUTLINE(PREV))", "a要素による前ファイルとのハイパーリンク(アンカー文字列は要素のタイトル)",
				   new TemplateReplacementSet.ReplaceProc(this.replaceHTMLLinkOutlinePrev));
			replacement.Add("XHTMLHREF(OUTLINE(NEXT))", "a要素による次ファイルとのハイパーリンク(アンカー文字列は要素のタイトル)",
				   new TemplateReplacementSet.ReplaceProc(this.replaceHTMLLinkOutlineNext));
		}

		#region private テンプレートとの入出力処理
		/// <summary>
		///   指定したブロックのファイル名を出力します</summary>
		/// <param name="block">ファイル名を取得したい対象のブロック</param>
		/// <param name="serialAdder">シリアル番号補正数</param>
		private string getFilename(Block block, int serialAdder)
		{
			// Neighbour file names depend on SerialNo, so it is shifted only for one Replace call
			// and then restored; e.g. with SerialNo 3, an adder of -1 renders the name with serial
			// 2 and leaves SerialNo at 3 again.
			TemplateReplacement.Instance.SerialNo += serialAdder;
			string result = TemplateReplacement.Instance.Replace(block, param.FilenameTemplate);
			TemplateReplacement.Instance.SerialNo -= serialAdder;
			return result;
		}

		/// <summary>
		///   指定したブロックのアウトラインタイトルを取得します</summary>
		private string getOutlineTitle(Block block)
		{
			// Blocks other than sections have no title, so they yield an empty string rather than
			// null.
			if (block is SectionBlock)
			{
				return ((SectionBlock)block).Title;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		///   前のファイル名へのタグリンクに置き換えます</summary>
		private string replaceLinkPrev(Block current)
		{
			string result = "";
			// The previous block's name is rendered with SerialNo offset by -1; the trailing CRLF
			// keeps each link tag on its own header line.
			Block previous = current.GetPreviousBlock();
			if (previous is SectionBlock)
			{
				string filename = getFilename(previous, -1);
				result = string.Format("<link rel=\"prev\" href=\"{0}\"/>\r\n", filename);
			}
			return result;
		}

		/// <summary>
		///   次のファイル名へのタグリンクに置き換えます</summary>
		private string replaceLinkNext(Block current)
		{
			string result = "";
			Block next = current.GetNextBlock();
			if (next is SectionBlock)
			{
				string filename = getFilename(next, 1);
				result = string.Format("<link rel=\"next\" href=\"{0}\"/>\r\n", filename);
			}
			return result;
		}

		/// <summary>
		///   前のファイル名へのハイパーリンクに置き換えます</summary>
		private string replaceHTMLLinkPrev(Block current)
		{
			string result = "";
			Block previous = current.GetPreviousBlock();
			if (previous is SectionBlock)
			{
				string filename = getFilename(previous, -1);
				// The doubled braces in the format string produce the literal text ${ANCHORPREV},
				// left for ReplaceTags to resolve.
				result = string.Format("<a href=\"{0}\">${{ANCHORPREV}}</a>", filename);
			}
			return result;
		}

		/// <summary>
		///   次のファイル名へのタグのハイパーリンクに置き換えます</summary>
		private string replaceHTMLLinkNext(Block current)
		{
			string result = "";
			Block next = current.GetNextBlock();
			if (next is SectionBlock)
			{
				string filename = getFilename(next, 1);
				result = string.Format("<a href=\"{0}\">${{ANCHORNEXT}}</a>", filename);
			}
			return result;
		}

		/// <summary>
		///   前のファイル名のアウトラインを使用したハイパーリンクに置き換えます</summary>
		private string replaceHTMLLinkOutlinePrev(Block current)
		{
			string result = "";
			Block previous = current.GetPreviousBlock();
			if (previous is SectionBlock)
			{
				string filename = getFilename(previous, -1);
				// The title is entity-escaped because it becomes element content; the file name is
				// inserted as rendered.
				result = string.Format("<a href=\"{0}\">{1}</a>", filename, replaceEntityChar(((SectionBlock)previous).Title));
			}
			return result;
		}

		/// <summary>
		///   次のファイル名のアウトラインを使用したハイパーリンクに置き換えます</summary>
		private string replaceHTMLLinkOutlineNext(Block current)
		{
			string result = "";
			Block next = current.GetNextBlock();
			if (next is SectionBlock)
			{
				string filename = getFilename(next, 1);
				result = string.Format("<a href=\"{0}\">{1}</a>", filename, replaceEntityChar(((SectionBlock)next).Title));
			}
			return result;
		}
		#endregion

		#region protected BasicExporter<T>実装

		/// <summary>
		///   パラメータ変更時の通知メソッド</summary>
		protected override void ParameterUpdated()
		{
			// setting is created lazily by GetConverterSetting, so it stays null until the
			// settings control has been requested, and only then needs refreshing.
			if (setting != null)
			{
				setting.UpdateControle();
			}
		}

		/// <summary>
		///   コンフォグ用のユーザーコントロールを実装したクラスのインスタンスを取得します</summary>
		/// <returns>コンフォグ用ユーザーコントロールのインスタンス</returns>
		public override IKelpConverterSettings GetConverterSetting()
		{
			// One settings control is created per exporter and returned on every later call.
			if (setting == null)
			{
				setting = new StandardXHTML11ExporterSetting(this);
			}
			return setting;
		}

		/// <summary>
		///   エクスポート前処理を行います</summary>
		protected override bool preprocess()
		{
			//デフォルトの動作を実行
			base.preprocess();

			//文字列置換オブジェクトの初期化
			TemplateReplacement.Instance.SerialNo = 0;
			// createProcessList increments SerialNo before naming each file, so after the reset
			// just above the first file gets serial 1.
			TemplateReplacement.Instance.FilenameTemplate = param.FilenameTemplate;

			//エクスポートリストの初期化
			processList = new List<exportset>();

			return true;
		}

		/// <summary>
		///   エクスポート処理を行います</summary>
		/// <param name="topLevelBlock">変換対象のブロック</param>
		protected override bool export(Block topLevelBlock)
		{
			// Each file's outcome is ANDed in, so one failing file makes the whole export report
			// failure while the remaining files are still written.
			bool result = true;

			//エクスポートリストの作成
			createProcessList(topLevelBlock);

			//エクスポートの実行
			for (int i = 0; i < processList.Count; ++i)
			{
				result &= exportFile(processList[i]);
				// Progress after file i is i/Count, e.g. 0, 0.25, 0.5, 0.75 for four files.
				ProgressChange((float)i / (float)processList.Count, true, StatusMessage.Instance.ExportProcessing);
			}

			return result;
		}

		/// <summary>
		///   エクスポート後処理を行います</summary>
		protected override bool postprocess()
		{
			return base.postprocess();
		}

		/// <summary>
		///   変換パラメータを取得します</summary>
		public StandardXHTML11ExporterParam ConvertParam { get { return param; } set { Parameter = value; } }

		#endregion

		#region private プロセスリストの作成
		/// <summary>
		///   エクスポート用プロセスリストを作成します</summary>
		/// <param name="checkBlock">ルートとなるブロック</param>
		private void createProcessList(Block checkBlock)
		{
			// Recursion stops at a section block whose depth equals FileBindingLevel, so sections
			// nested deeper are written inside that file and never listed on their own. Any other
			// block is searched through its children, which gives files in depth-first document
			// order.
			SectionBlock sectionblock = checkBlock as SectionBlock;
			if (sectionblock != null && sectionblock.GetLayerdDepth() == param.FileBindingLevel)
			{
				//ファイル出力レベルの場合はファイル名の組み立てを行う
				TemplateReplacement.Instance.SerialNo += 1;
				// The serial is incremented before the template is rendered, so the name and the
				// stored SerialNo agree; e.g. the third matching section gets serial 3.
				string filename = param.ReplaceTags(
					TemplateReplacement.Instance.Replace(sectionblock, param.FilenameTemplate));

				//プロセスリストに修正済みファイル名（フルパス指定を追加）
				processList.Add(new exportset(filename, sectionblock,
					TemplateReplacement.Instance.SerialNo));
			}
			else
			{
				foreach (Block child in checkBlock.Children)
				{
					createProcessList(child);
				}
			}
		}
		#endregion
		#region private ファイルエクスポート
		/// <summary>
		///   ファイルエクスポートを行います</summary>
		/// <param name="exset">エクスポートセット</param>
		/// <returns>エクスポートの結果</returns>
		private bool exportFile(exportset exset)
		{
			TemplateReplacement replace = TemplateReplacement.Instance;
			// Restoring this file's serial lets the prev/next handlers and other tags in the
			// header and footer compute names relative to this file.
			replace.SerialNo = exset.SerialNo;

			//エクスポート先のチェック
			if (!param.Target.EndsWith(@"\") &&
				!param.Target.EndsWith(@"/"))
			{
				// The separator is stored back into param.Target, so later files find it already
				// terminated.
				param.Target += @"\";
			}
			string filename = param.Target + exset.Filename;

			//エクスポートテキストの組み立て
			string text = param.ReplaceTags(replace.Replace(exset.ExportBlock, param.HeaderTemplate));
			// Header and footer get two passes: the replacement instance expands its own tags
			// first, then ReplaceTags fills user-defined keys and blanks any ${...} still left.
			string footer = param.ReplaceTags(replace.Replace(exset.ExportBlock, param.FooterTemplate));

			//出力処理
			registerExportBlocks();
			StringBuilder body = new StringBuilder();
			// Ancestor divs and headings are opened before the body so the file keeps the full
			// nesting; their closing tags come back as a string and go after the body.
			string upperEnd = exportUpperSectionBlock(exset.ExportBlock, body);
			exportBlock(exset.ExportBlock, body);
			// Order is header, ancestor openings, section body, ancestor closings, footer.
			// WriteAllText overwrites any existing file and uses UTF-8, matching the default
			// header's declaration.
			File.WriteAllText(filename, text + body.ToString() + upperEnd + footer);

			// This path returns true whenever it is reached; I/O errors surface as exceptions from
			// WriteAllText.
			return true;
		}
		#endregion

		#region ブロックのエクスポート
		/// <summary>
		///   ブロックから文字列を生成するデリゲーターです</summary>
		private delegate void blockExporter(Block bx, StringBuilder stb);
		/// <summary>
		///   文字列変換のディクショナリです</summary>
		private Dictionary<Type, blockExporter> blockExporters;
		/// <summary>
		///   各ブロックに対応したエクスポータを登録します</summary>
		private void registerExportBlocks()
		{
			// The table is built on the first file and reused for every later file of this
			// exporter instance.
			if (blockExporters != null) return;
			blockExporters = new Dictionary<Type, blockExporter>();

			// exportBlock looks types up by exact runtime type, so a subclass of a registered type
			// is not matched and falls back to escaped content.
			blockExporters.Add(typeof(SectionBlock), new blockExporter(this.exportSectionBlock));
			blockExporters.Add(typeof(ParagraphBlock), new blockExporter(this.exportParagraphBlock));
			blockExporters.Add(typeof(RubyBlock), new blockExporter(this.exportRubyBlock));
			blockExporters.Add(typeof(BracketBlock), new blockExporter(this.exportBracketBlock));
			// The two flags add a line break after the opening and after the closing tag;
			// containers such as ul break on both, inline elements such as em on neither.
			blockExporters.Add(typeof(ListBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "ul", true, true); }));
			blockExporters.Add(typeof(OrderdListBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "ol", true, true); }));
			blockExporters.Add(typeof(ListItemBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "li", false, true); }));
			blockExporters.Add(typeof(EmphasisBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "em", false, false); }));
			blockExporters.Add(typeof(WeakenBlock), new blockExporter(this.exportWeakenBlock));
			blockExporters.Add(typeof(StrikedBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "s", false, false); }));
			blockExporters.Add(typeof(SeparatorBlock), new blockExporter(this.exportSeparatorBlock));
			blockExporters.Add(typeof(TableBlock), new blockExporter(this.exportTableBlock));
			blockExporters.Add(typeof(TableRowBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "tr", true, true); }));
			blockExporters.Add(typeof(TableCellBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "td", false, false); }));
			blockExporters.Add(typeof(TableHeaderCellBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "th", false, false); }));
			blockExporters.Add(typeof(TableHeaderBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "thead", true, true); }));
			blockExporters.Add(typeof(TableFooterBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "tfoot", true, true); }));
			blockExporters.Add(typeof(TableBodyBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "tbody", false, false); }));
			blockExporters.Add(typeof(TableCaptionBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "caption", false, false); }));
			blockExporters.Add(typeof(DefinitionBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "dl", false, true); }));
			blockExporters.Add(typeof(DefinitionTermBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "dt", false, false); }));
			blockExporters.Add(typeof(DefinitionDescriptionBlock), new blockExporter(
				delegate(Block bx, StringBuilder stb) { exportXHTMLTag(bx, stb, "dd", false, false); }));
		}

		#region private エクスポート出力共有物
		/// <summary>
		///   ひとつ上のセクションブロック情報から出力を始めます</summary>
		/// <param name="tx">起点となるブロック</param>
		/// <param name="stb">出力を行う文字列構築クラス</param>
		/// <returns>終了タグを文字列で返します</returns>
		private string exportUpperSectionBlock(SectionBlock tx, StringBuilder stb)
		{
			// Ancestors are pushed while walking upward and popped outermost first; for a section
			// two levels below the root this writes the grandparent's div and heading, then the
			// parent's, and returns two closing divs.
			Stack<SectionBlock> hierarchies = new Stack<SectionBlock>();
			SectionBlock parent = tx.GetUpperBlock();
			string result = "";

			//親を子から親へ向かって出力
			while (parent != null)
			{
				hierarchies.Push(parent);
				parent = parent.GetUpperBlock();
			}

			//親以上の構成を親から子へエクスポートする
			while (hierarchies.Count != 0)
			{
				parent = hierarchies.Pop();
				// Heading level is depth + 1, and the class comes from the SECTION(n) key; e.g.
				// depth 1 gives h2 with class Chapter under the default parameters.
				int hn = parent.GetLayerdDepth() + 1;
				string ClassName = "${SECTION(" + hn + ")}";
				ClassName = param.ReplaceTags(ClassName);
				// An empty replacement omits the class attribute instead of writing class="".
				if (ClassName != "")
				{
					ClassName = getAttrString("class", ClassName);
				}

				stb.Append("<div" + ClassName + ">\r\n" + "<h" + hn +
					getAttrString("id", getSectionBlockID(parent)) + ">");
				// For an ancestor only the first child, used as its heading, is written; its other
				// children are not written here.
				exportBlock(parent.GetFirstChild(), stb);
				stb.Append("</h" + hn + ">\r\n");

				result += "</div>\r\n";
			}
			return result;
		}

		/// <summary>
		///   ブロックからエクスポート文字列を生成します</summary>
		private void exportBlock(Block bx, StringBuilder stb)
		{
			// A block without a registered writer is written as its content with &, <, > and "
			// escaped.
			if (blockExporters.ContainsKey(bx.GetType()))
			{
				blockExporters[bx.GetType()](bx, stb);
			}
			else
			{
				stb.Append(replaceEntityChar(bx.GetContent()));
			}
		}

		/// <summary>
		///   ブロックの子要素のみ変換を行う文字列を生成します</summary>
		private void exportChildBlock(Block bx, StringBuilder stb)
		{

			foreach (Block child in bx.Children)
			{
				exportBlock(child, stb);
			}
		}

		/// <summary>
		///   属性名と属性値から属性文字列を生成する</summary>
		/// <param name="name">属性名</param>
		/// <param name="value">属性値</param>
		/// <returns>エクスポート文字列</returns>
		private string getAttrString(string name, string value)
		{
			// The value is inserted as given, with no escaping; the leading space lets the result
			// follow an element name directly.
			return " " + name + "=\"" + value + "\"";
		}

		/// <summary>
		///   XHTML共通の文字参照文字列に置き換えを行う</summary>
		/// <param name="origin">置き換え前の文字列</param>
		private string replaceEntityChar(string origin)
		{
			// & must be replaced first, or the & in the later &lt;, &gt; and &quot; would be
			// escaped again into &amp;lt; and so on.
			origin = origin.Replace("&", "&amp;");
			origin = origin.Replace("<", "&lt;");
			origin = origin.Replace(">", "&gt;");
			origin = origin.Replace("\"", "&quot;");
			return origin;
		}

		#endregion

		/// <summary>
		///   セクションブロックのエクスポート処理を行います</summary>
		private void exportSectionBlock(Block bx, StringBuilder stb)
		{
			// The first child becomes the h element carrying the hierarchical id; later children
			// follow as plain content in the div. A section with no children gives a div with no
			// heading.
			bool first = true;
			SectionBlock sectionblock = bx as SectionBlock;
			int hn = sectionblock.GetLayerdDepth() + 1;
			string ClassName = "${SECTION(" + hn + ")}";
			ClassName = param.ReplaceTags(ClassName);
			if (ClassName != "")
			{
				ClassName = getAttrString("class", ClassName);
			}

			stb.Append("<div" + ClassName + ">\r\n");
			foreach (Block child in bx.Children)
			{
				if (first) stb.Append("<h" + hn + getAttrString("id", getSectionBlockID(sectionblock)) + ">");
				exportBlock(child, stb);
				if (first)
				{
					stb.Append("</h" + hn + ">\r\n");
					first = false;
				}
			}
			stb.Append("</div>\r\n");
		}

		/// <summary>
		///   指定されたブロックのIDを取得します</summary>
		/// <param name="tx">対象のブロック</param>
		/// <returns>ブロックのID文字列</returns>
		private string getSectionBlockID(SectionBlock tx)
		{
			// The id is "h" followed by "_" and each level's order in its parent, outermost
			// ancestor first, ending with tx; e.g. orders 0, 2, 1 give h_0_2_1. Levels whose order
			// is negative are skipped.
			Stack<SectionBlock> hierarchies = new Stack<SectionBlock>();
			SectionBlock parent = tx.GetUpperBlock();
			string result = "h";

			//親を子から親へ向かって出力
			hierarchies.Push(tx);
			while (parent != null)
			{
				hierarchies.Push(parent);
				parent = parent.GetUpperBlock();
			}

			//親以上の構成を親から子へエクスポートする
			while (hierarchies.Count != 0)
			{
				parent = hierarchies.Pop();
				int i = parent.GetOrderInParent();
				if (i >= 0)
					result += "_" + parent.GetOrderInParent();
			}

			return result;
		}

		/// <summary>
		///   パラグラフブロックのエクスポート処理を行います</summary>
		private void exportParagraphBlock(Block bx, StringBuilder stb)
		{
			string ClassName = "";
			// Only the exact type of the first child decides whether the paragraph gets the serif
			// class.
			if (bx.GetFirstChild().GetType() == typeof(SerifBlock))
			{
				//台詞の場合はクラス名にserifを付加
				ClassName = getAttrString("class", "serif");
			}
			stb.Append("<p" + ClassName + ">");
			exportChildBlock(bx, stb);
			stb.Append("</p>\r\n");
		}

		/// <summary>
		///   ルビブロックのエクスポート処理を行います</summary>
		private void exportRubyBlock(Block bx, StringBuilder stb)
		{
			string ruby = "";
			string rubyBottom = "";
			string ClassName = "";
			// The first child is the base text. Each later BracketBlock child gives either reading
			// text or, when its escaped content starts with @, a class name taken from the rest.
			// Other later children are ignored, several readings are concatenated, and a later @
			// bracket replaces an earlier class.
			bool headerBlock = true;

			foreach (Block child in bx.Children)
			{
				if (headerBlock)
				{
					StringBuilder temp = new StringBuilder();
					exportBlock(child, temp);
					ruby += temp.ToString();
					headerBlock = false;
				}
				else if (child is BracketBlock)
				{
					//クラス名指定があった場合はクラス名指定をコンフィグレーションに回し
					//値のみをタグに挿入する
					string rubyTxt = replaceEntityChar(child.GetContent());
					if (rubyTxt.StartsWith("@"))
					{
						ClassName = getAttrString("class", rubyTxt.Substring(1));
					}
					else
					{
						foreach (Block rubyBlock in child.Children)
						{
							StringBuilder temp = new StringBuilder();
							exportBlock(rubyBlock, temp);
							rubyBottom += temp.ToString();
						}
					}
				}
			}
			// The rp parentheses let browsers without ruby support show the reading in parentheses
			// after the base text.
			stb.Append("<ruby" + ClassName + "><rb>" + ruby + "</rb><rp>(</rp><rt>"
				 + rubyBottom + "</rt><rp>)</rp></ruby>");
		}

		/// <summary>
		///   括弧ブロックのエクスポート処理を行います</summary>
		private void exportBracketBlock(Block bx, StringBuilder stb)
		{
			// The parentheses are literal text inside the span, around the children's output.
			stb.Append("<span class=\"bracket\">(");
			exportChildBlock(bx, stb);
			stb.Append(")</span>");
		}

		/// <summary>
		///   減衰ブロックのエクスポート処理を行います</summary>
		private void exportWeakenBlock(Block bx, StringBuilder stb)
		{
			stb.Append("<span class=\"weak\">");
			exportChildBlock(bx, stb);
			stb.Append("</span>");
		}

		/// <summary>
		///   分割線ブロックのエクスポート処理を行います</summary>
		private void exportSeparatorBlock(Block bx, StringBuilder stb)
		{
			// The class attribute is always written here, even when ClassName is empty.
			stb.Append("<hr" + getAttrString("class", bx.ClassName) + "/>\r\n");
		}

		/// <summary>
		///   テーブルブロックのエクスポート処理を行います</summary>
		private void exportTableBlock(Block bx, StringBuilder stb)
		{

			// A null or empty class name omits the attribute.
			string ClassName = string.IsNullOrEmpty(bx.ClassName) ? "" : getAttrString("class", bx.ClassName);
			stb.Append("<table" + ClassName + ">\r\n");
			exportChildBlock(bx, stb);
			stb.Append("</table>\r\n");
		}

		/// <summary>
		///   汎用XHTMLタグのエクスポート処理を行います</summary>
		/// <param name="bx">対象のブロック</param>
		/// <param name="stb">出力を受ける文字列構築クラス</param>
		/// <param name="element">エクスポートを行うタグの名称</param>
		/// <param name="brOpen">先頭の改行フラグ</param>
		/// <param name="brClose">末尾の改行フラグ</param>
		private void exportXHTMLTag(Block bx, StringBuilder stb,
			string element, bool brOpen, bool brClose)
		{

			stb.Append("<" + element + ">" + (brOpen ? "\r\n" : ""));
			exportChildBlock(bx, stb);
			stb.Append("</" + element + ">" + (brClose ? "\r\n" : ""));
		}

		#endregion

		#region エクスポートリストのデータ構造
		/// <summary>
		///   エクスポートリストのデータクラスです</summary>
		private class exportset
		{
			/// <summary>
			///   出力先のファイルパスです</summary>
			public string Filename;
			/// <summary>
			///   エクスポート対象のブロックです</summary>
			public SectionBlock ExportBlock;
			/// <summary>
			///   ファイル連番です</summary>
			public int SerialNo;
			/// <summary>
			///   コンストラクタです</summary>
			public exportset(string name, SectionBlock b, int s) { Filename = name; ExportBlock = b; SerialNo = s; }
		}
		/// <summary>
		///   エクスポートリストです</summary>
		private List<exportset> processList;
		#endregion
		#region エクスポートセッティング
		/// <summary>
		///   コンフォグ用ユーザーコントロールのインスタンスです</summary>
		private StandardXHTML11ExporterSetting setting;
		#endregion
	}
}

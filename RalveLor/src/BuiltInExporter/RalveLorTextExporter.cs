/*
 * Turns a block tree into hierarchical text and writes it to the export target. export renders the
 * whole tree into one StringBuilder through processRootBlock, then writes the file in one call, so
 * nothing is written if rendering throws. processRootBlock picks a handler by the block's exact
 * runtime type from the blockProcesser table; types with no entry only have their children walked.
 * Most handlers wrap their children's output in marker characters, and stringNodeProcesser escapes
 * those same characters in plain text. The table is built in preprocess, and listLevel is the one
 * piece of state carried between handler calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RalveLor.Kelp.Interface;
using RalveLor.Kelp;
using RalveLor.Kelp.ClassBase;
using System.IO;


namespace RalveLor.BuiltInExporter
{
	/// <summary>
	/// 標準のエクスポータ。黒昆布標準階層テキストファイルを出力する。
	/// </summary>
	public class RalveLorTextExporter : StandardParameterExporter
	{
		public RalveLorTextExporter()
			: base("黒昆布標準階層化テキスト", new Guid("{F66E783F-FBAD-4d62-A4EA-6F2E061D1A4D}"), false, "黒昆布標準階層化テキスト(*.txt)|*.txt") { }

		protected override bool preprocess()
		{
			base.preprocess();
			// The dispatch table must exist before export, because processRootBlock reads it
			// unguarded.
			deployProcesser();
			return true;
		}

		protected override bool export(Block topLevelBlock)
		{
			StringBuilder stb = new StringBuilder();
			try {
				processRootBlock(topLevelBlock, stb);
				// WriteAllText overwrites any existing file at the target, using the library's
				// default encoding.
				File.WriteAllText(this.Parameter.Target, stb.ToString());
			}
			catch (Exception ex) {
				// Any failure from rendering or writing is reported with progress 0 and its
				// message, and export returns false.
				this.ProgressChange(0.0f, false, ex.Message);
				return false;
			}
			
			this.ProgressChange(1.0f, false, StatusMessage.Instance.ExportProceed);

			return true;
		}

		protected override bool postprocess()
		{
			return true;
		}


		private void deployProcesser()
		{
			// The table is built only once, so later preprocess calls reuse it.
			if (blockProcesser == null) {
				blockProcesser = new Dictionary<Type, processer>();
				blockProcesser[typeof(SectionBlock)] = sectionProcesser;
				blockProcesser[typeof(RubyBlock)] = rubyProcesser;
				blockProcesser[typeof(EmphasisBlock)] = emphasProcesser;
				blockProcesser[typeof(WeakenBlock)] = weakenProcesser;
				blockProcesser[typeof(StrikedBlock)] = strikedProcesser;
				blockProcesser[typeof(HiddenBlock)] = hiddenProcesser;
				blockProcesser[typeof(BracketBlock)] = bracketProcesser;
				blockProcesser[typeof(ParagraphBlock)] = paragraphProcesser;
				blockProcesser[typeof(SectionHeadingBlock)] = sectionHeaderProcesser;
				blockProcesser[typeof(SeparatorBlock)] = separatorProcesser;
				blockProcesser[typeof(ListBlock)] = listProcesser;
				// Both list kinds share one handler; listItemProcesser tells them apart by the
				// item's parent.
				blockProcesser[typeof(OrderdListBlock)] = listProcesser;
				blockProcesser[typeof(ListItemBlock)] = listItemProcesser;
				blockProcesser[typeof(TableRowBlock)] = tableRowProcesser;
				blockProcesser[typeof(TableCellBlock)] = tableCellProcesser;
				// Header cells share the cell handler, which checks the type itself to add the
				// header mark.
				blockProcesser[typeof(TableHeaderCellBlock)] = tableCellProcesser;
				blockProcesser[typeof(StringNode)] = stringNodeProcesser;
			}
		}

		private void processRootBlock(Block block, StringBuilder stb)
		{
			processer proc = null;
			// Lookup uses the exact runtime type, so a subclass of a registered block type gets no
			// handler and falls through to processBlock.
			if (blockProcesser.ContainsKey(block.GetType())) {
				proc = blockProcesser[block.GetType()];
			}
			if (proc != null) {
				proc(block, stb);
			}
			else {
				// Blocks with no handler emit nothing of their own, only their descendants'
				// output.
				processBlock(block, stb);
			}
		}

		private void processBlock(Block current, StringBuilder stb)
		{
			// Each child goes back through dispatch, so markup can nest to any depth.
			foreach (Block child in current.Children) {
				processRootBlock(child, stb);
			}
		}


		private delegate void processer(Block current, StringBuilder stb);
		// ブロッククラス名ごとの保持クラスとの対応リスト。
		private Dictionary<Type, processer> blockProcesser;

		// リストレベルを検出する。
		private int listLevel;


		// ====================================================================
		//
		// BLOCK PROCESSER
		//
		// ====================================================================

		private void sectionProcesser(Block current, StringBuilder stb)
		{
			// ブロックの階層数に応じて、階層化テキストの階層数を合わせる。
			SectionBlock section = current as SectionBlock;
			// Depth 0 writes "!" instead of stars; depth 3 writes "***", then the title content
			// and CRLF.
			int deep = section.GetLayerdDepth();
			if (deep == 0) {
				// 規約外の階層数の指定。
				stb.Append("!");
			}
			else {
				stb.Append(repeat("*", deep));
			}


			// 段落タイトルの中身を取得する。
			// 見出しの中身にも、書式設定が入ることがあるので通常の段落の
			// 内容の取得処理を使う。
			processBlock(current, stb);

			// 改行
			stb.Append("\r\n");
		}


		/// <summary>
		/// ルビを段落情報に含んだブロックを処理する。
		/// </summary>
		private void rubyProcesser(Block current, StringBuilder stb)
		{
			stb.Append("{");
			processBlock(current, stb);
			stb.Append("}");
		}

		private void emphasProcesser(Block current, StringBuilder stb)
		{
			stb.Append("+");
			processBlock(current, stb);
			// Emphasis around "abc" renders as "+abc|"; the weaken, striked and hidden handlers
			// differ only in the opening character.
			stb.Append("|");
		}

		private void weakenProcesser(Block current, StringBuilder stb)
		{
			stb.Append("-");
			processBlock(current, stb);
			stb.Append("|");
		}

		private void strikedProcesser(Block current, StringBuilder stb)
		{
			stb.Append("/");
			processBlock(current, stb);
			stb.Append("|");
		}

		private void hiddenProcesser(Block current, StringBuilder stb)
		{
			stb.Append("~");
			processBlock(current, stb);
			stb.Append("|");
		}

		private void bracketProcesser(Block current, StringBuilder stb)
		{
			stb.Append("(");
			processBlock(current, stb);
			stb.Append(")");
		}


		private void paragraphProcesser(Block current, StringBuilder stb)
		{
			processBlock(current, stb);
			// A paragraph ends with one CRLF, while a section heading below ends with a blank
			// line.
			stb.Append("\r\n");
		}

		private void sectionHeaderProcesser(Block current, StringBuilder stb)
		{
			processBlock(current, stb);
			stb.Append("\r\n\r\n");
		}

		private void separatorProcesser(Block current, StringBuilder stb)
		{
			SeparatorChecker check = new SeparatorChecker(32);
			// The line is whatever Separator returns for the block's ClassName; the separator's
			// children are not visited.
			stb.Append(check.Separator(current.ClassName) + "\r\n");
		}

		private void stringNodeProcesser(Block current, StringBuilder stb)
		{
			string nodeContent = current.GetContent();

			// 特殊文字のエスケープ
			nodeContent = nodeContent.Replace("\\", "\\\\");
			// Backslashes are doubled before any other replacement, so the escapes added below are
			// not doubled again. Example: a+b\c becomes a\+b\\c. The characters escaped are
			// exactly the markers the handlers emit.
			nodeContent = nodeContent.Replace("{", "\\{");
			nodeContent = nodeContent.Replace("}", "\\}");
			nodeContent = nodeContent.Replace("(", "\\(");
			nodeContent = nodeContent.Replace(")", "\\)");
			nodeContent = nodeContent.Replace("+", "\\+");
			nodeContent = nodeContent.Replace("-", "\\-");
			nodeContent = nodeContent.Replace("/", "\\/");
			nodeContent = nodeContent.Replace("~", "\\~");
			nodeContent = nodeContent.Replace("|", "\\|");

			stb.Append(nodeContent);
		}

		private void listProcesser(Block current, StringBuilder stb)
		{
			// Every list raises the level while its children render, so items in a list nested two
			// deep get two bullet characters.
			listLevel++;

			processBlock(current, stb);

			listLevel--;
			
		}
		private void listItemProcesser(Block current, StringBuilder stb)
		{
			// An item in an ordered list is marked "+", any other item "-". Under an unordered
			// list nested two deep the bullet is "--". With listLevel 0 the bullet is empty.
			string bullet = (current.Parent is OrderdListBlock) ? "+" : "-";
			bullet = repeat(bullet, listLevel);

			stb.Append(bullet);
			processBlock(current, stb);
			stb.Append("\r\n");
		}

		private void tableRowProcesser(Block current, StringBuilder stb)
		{
			processBlock(current, stb);
			// Each cell writes a leading "|" and the row closes with "|" and CRLF. A header cell b
			// followed by a cell a gives "|*b|a|\r\n".
			stb.Append("|\r\n");
		}

		private void tableCellProcesser(Block current, StringBuilder stb)
		{
			stb.Append("|");
			if (current is TableHeaderCellBlock) {
				stb.Append("*");
			}
			processBlock(current, stb);
		}


		/// <summary>
		/// A count of zero or less gives an empty string.
		/// </summary>
		private string repeat(string str, int count)
		{
			string ret = "";
			for (int counter = 0; counter < count; counter++) {
				ret += str;
			}
			return ret;
		}
	}
}

/*
 * Turns the lines of a hierarchical text file into a tree of blocks. parseDocument skips lines
 * until one starts with '!', which gives the root section and its heading. It then feeds each
 * later line to parseOutLine, which picks a separator, one of the prefix handlers in
 * outlineProcessers, or a plain paragraph, and gets back the section that later lines attach to.
 * Lines between a ">|code|" line and a "||<" line are handed as a range to another importer
 * through partialParse. Inline text goes through resolveLayer, which builds nested enclosure
 * blocks from the parallel token tables and matches closers with the openHistory stack; that stack
 * is reset before each line.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RalveLor.Kelp;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Interface;

namespace RalveLor.BuiltInImporter
{
    /// <summary>
    /// 標準テキストのImporterです。
    /// </summary>
    public class RalveLorTextImporter : StandardTextFileImporter
    {
        /// <summary>
        /// Signature of a line handler: outline is the current section, data the raw line, trimed
        /// the same line trimmed, lineNo its 1-based number; the returned block becomes the current
        /// section for the following lines.
        /// </summary>
        delegate Block outlineProcess(SectionBlock outline, string data, string trimed, uint lineNo);
        /// <summary>
        /// Keyed by line prefix; no key is a prefix of another, so at most one handler runs for a
        /// line.
        /// </summary>
        private Dictionary<string, outlineProcess> outlineProcessers;
        private SeparatorChecker separatorChecker = new SeparatorChecker();
        /// <summary>
        /// Holds the enclosure marks in pairs, opener at even index 2k and closer at 2k+1;
        /// blocktypes[k] is the block built for pair k, and importTokenChar has one flag per token
        /// saying whether that mark stays in the text.
        /// </summary>
        private List<string> tokens;
        private List<Type> blocktypes;
        private List<bool> importTokenChar;
        /// <summary>
        /// Closers still expected for the enclosures open on the current line, innermost on top;
        /// entries for enclosures left unclosed are never popped, which is why each line starts
        /// with a fresh stack.
        /// </summary>
        private Stack<string> openHistory;



        /// <summary>
        /// 黒昆布テキストインポータのインスタンスを生成します。
        /// </summary>
        public RalveLorTextImporter() : base("黒昆布標準階層化テキスト", new Guid("{6AC193BE-DB9B-4be1-B1CB-3871BCD486EB}"), "黒昆布標準階層化テキスト(*.txt)|*.txt")
{
            registerOutlineProcessers();
            registerEnclosureBlockTypes();
        }
        /// <summary>
        /// result holds the current section, not the root, while lines are read; Root is taken only
        /// at the end.
        /// </summary>
        protected override Block parseDocument(string[] lines)
        {
            Block result = null;
            // -1 means no partial import is open; otherwise it is the index of the line that
            // opened it.
            int partialImportTokenIndex = -1;
            string partialImportTokenCode = "";
            int i = 0;

            // Matches an opening line such as ">|code|"; the greedy group runs to the last '|', so
            // ">|a|b|" yields "a|b".
            Regex r = new Regex(@"^>\|(.+)\|");

            foreach (string line in lines)
            {
                // Lines before the first one beginning with '!' are skipped entirely.
                if (result == null)
                {
                    if (line.IndexOf('!') == 0)
                    {
                        result = new SectionBlock();
                        result.SourceFileName = param.Target;
                        result.SourceFileLineNumber = (uint)i + 1;

                        Block heading = new SectionHeadingBlock();
                        heading.SourceFileName = param.Target;
                        heading.SourceFileLineNumber = (uint)i + 1;

                        result.AddChild(heading);
                        string dt = "";
                        openHistory = new Stack<string>();
                        // Index 1 skips the '!' so the rest of the line becomes the document
                        // title.
                        resolveLayer(heading, line, 1, ref dt);
                    }
                }
                else if(partialImportTokenIndex < 0)
                {
                    Match m = r.Match(line);
                    if(m.Success)
                    {
                        partialImportTokenCode = m.Groups[1].Value;
                        partialImportTokenIndex = i;
                    }
                    else
                    {
                        // A heading handler returns a different section, so result moves along the
                        // outline as lines are read.
                        result = parseOutLine(line, result, (uint)(i + 1));
                    }
                }
                else
                {
                    // Lines inside a partial import are not parsed here; a line starting with
                    // "||<" ends the range, and the indexes of the opening and closing lines go to
                    // partialParse. If no such line follows, the remaining lines yield no blocks.
                    if(line.StartsWith("||<"))
                    {
                        Block resultPart = partialParse(lines, partialImportTokenIndex, i, partialImportTokenCode);
                        partialImportTokenIndex = -1;
                        if(resultPart != null)
                        {
                            // The imported part is attached to the current section, not the root.
                            result.AddChild(resultPart);
                        }
                    }
                }
                i++;
                // Progress is the share of lines read, e.g. 50 of 200 lines gives 0.25.
                ProgressChange((float)i / (float)lines.Length, true, StatusMessage.Instance.ImportProcessing);
            }

            // With no '!' line the result is an empty anonymous section.
            if (result == null)
            {
                result = new AnonemouseSectionBlock();
                result.SourceFileName = param.Target;
            }
            else
            {
                // Climbs from the current section to the top of the tree.
                result = result.Root;
            }
            ProgressChange(0f, false, StatusMessage.Instance.ImportProceed);
            return result;
        }

        /// <summary>
        /// 部分インポートを行います。
        /// </summary>
        /// <param name="lines">元データ</param>
        /// <param name="start">開始</param>
        /// <param name="end">終了</param>
        /// <param name="code">識別子</param>
        /// <returns>解析結果</returns>
        private Block partialParse(string[] lines, int start, int end, string code)
        {
            // The first registered importer that implements IKelpPartialImporter and accepts the
            // code handles the range; with none, an empty anonymous section comes back. A null
            // from that importer is passed on, and parseDocument then adds nothing.
            foreach (IKelpImporter imp in CrossConverter.Instance.Importers)
            {
                IKelpPartialImporter partialImporter = imp as IKelpPartialImporter;

                if (partialImporter != null)
                {
                    if (partialImporter.IsPartialImportable(code))
                    {
                        return partialImporter.PartialParse(lines, start, end, this);
                    }
                }
            }
            return new AnonemouseSectionBlock();
        }

        /// <summary>
        /// アウトライン処理を登録します。
        /// </summary>
        private void registerOutlineProcessers()
        {
            outlineProcessers = new Dictionary<string, outlineProcess>();

            // 絶対記述
            outlineProcessers.Add("." , new outlineProcess(outlineProcessAbsoluteOL));
            outlineProcessers.Add("*" , new outlineProcess(outlineProcessAbsoluteOL));

            // 相対記述
            outlineProcessers.Add(">>", new outlineProcess(outlineProcessRelativeUp));
            outlineProcessers.Add("<<", new outlineProcess(outlineProcessRelativeDown));
            outlineProcessers.Add("<>", new outlineProcess(outlineProcessRelativeBroth));

            // リストブロック
            outlineProcessers.Add("-", new outlineProcess(outlineListBlock));
            outlineProcessers.Add("+", new outlineProcess(outlineOrderdListBlock));

            // 定義リストブロック
            outlineProcessers.Add(":", new outlineProcess(outlineDefineListBlock));

            // 表ブロック
            outlineProcessers.Add("|", new outlineProcess(outlineTableBlock));
        }

        /// <summary>
        /// 文書構造要素を生成します。
        /// </summary>
        private Block outlineProcessAbsoluteOL(SectionBlock outline, string data, string trimed, uint lineNo)
        {

            // Depth is the length of the run of the first mark, e.g. "***Title" gives 3 and the
            // title "Title"; a mixed "*.x" gives depth 1 and the title ".x".
            int depth = getHeadingDepth(trimed);
            if (outline != null)
            {
                SectionBlock newone = new SectionBlock();
                newone.SourceFileName = param.Target;
                newone.SourceFileLineNumber = lineNo;

                string title = getHeadingString(trimed);
                // A line of marks alone yields a section with no heading.
                if(title != "")
                {
                    Block heading = new SectionHeadingBlock();
                    heading.SourceFileName = param.Target;
                    heading.SourceFileLineNumber = lineNo;
                    newone.AddChild(heading);
                    string dtt = "";
                    resolveLayer(heading, title, 0, ref dtt);
                }

                // Fills skipped levels with anonymous sections: from a section whose
                // GetLayerdDepth is 1, "****X" (depth 4) keeps chaining anonymous sections until
                // the current one reports depth 3, so the new section lands right below it.
                while (depth > outline.GetLayerdDepth() + 1)
                {
                    SectionBlock anonymous = new AnonemouseSectionBlock();
                    anonymous.SourceFileName = param.Target;
                    anonymous.SourceFileLineNumber = lineNo;
                    outline.AddChild(anonymous);
                    outline = anonymous;
                }
                // Climbs until the current section is shallower than the new one, so an equal or
                // shallower heading closes the sections that are open.
                while (depth <= outline.GetLayerdDepth())
                {
                    outline = outline.GetUpperBlock();
                }

                outline.AddChild(newone);

                return newone;
            }
            else
            {
                return outline;
            }

        }
        /// <summary>
        /// Opens a section one level below the current one; text after "&gt;&gt;" becomes its
        /// heading, read from index 2 of the trimmed line.
        /// </summary>
        private Block outlineProcessRelativeUp(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            if (outline != null)
            {
                SectionBlock newone = new SectionBlock();
                newone.SourceFileName = param.Target;
                newone.SourceFileLineNumber = lineNo;

                if (trimed.Length != 2)
                {
                    Block heading = new SectionHeadingBlock();
                    heading.SourceFileName = param.Target;
                    heading.SourceFileLineNumber = lineNo;
                    newone.AddChild(heading);
                    string dtt = "";
                    resolveLayer(heading, trimed, 2, ref dtt);
                }

                outline.AddChild(newone);
                return newone;
            }
            return null;
        }
        /// <summary>
        /// Returns to the parent of the current section; any text after "&lt;&lt;" is ignored.
        /// </summary>
        private Block outlineProcessRelativeDown(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            if (outline != null)
            {
                return outline.GetUpperBlock();
            }
            return null;
        }
        /// <summary>
        /// Opens a section beside the current one, as a new child of its parent, with the same
        /// heading rule as "&gt;&gt;".
        /// </summary>
        private Block outlineProcessRelativeBroth(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            if (outline != null)
            {
                outline = outline.GetUpperBlock();
                SectionBlock newone = new SectionBlock();
                newone.SourceFileName = param.Target;
                newone.SourceFileLineNumber = lineNo;
                if (trimed.Length != 2)
                {
                    Block heading = new SectionHeadingBlock();
                    heading.SourceFileName = param.Target;
                    heading.SourceFileLineNumber = lineNo;
                    newone.AddChild(heading);
                    string dtt = "";
                    resolveLayer(heading, trimed, 2, ref dtt);
                }
                outline.AddChild(newone);
                return newone;
            }
            return null;
        }

        /// <summary>
        /// Nesting depth is the number of leading '-' marks. Each level descends into the last
        /// child if it is a ListBlock, or else appends a new ListBlock. So "-a" followed by "--b"
        /// puts a new list inside the list of "a", after its item. The current section stays
        /// unchanged.
        /// </summary>
        private Block outlineListBlock(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            int depth = countFirstCharactor(data);
            Block container = outline;

            for (int i = 0; i < depth; i++)
            {
                Block t = container.GetLastChild();
                if (!(t is ListBlock))
                {
                    t = new ListBlock();
                    container.AddChild(t);
                }
                container = t;
            }

            Block item = new ListItemBlock();
            container.AddChild(item);

            string dtt = "";
            // Item text starts right after the marks; a later '-' or '+' in it is read as an
            // inline opener by resolveLayer.
            resolveLayer(item, data, depth, ref dtt);

            return outline;
        }

        /// <summary>
        /// Works like outlineListBlock but creates an OrderdListBlock when the last child is not a
        /// ListBlock.
        /// </summary>
        private Block outlineOrderdListBlock(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            int depth = countFirstCharactor(data);
            Block container = outline;

            for (int i = 0; i < depth; i++)
            {
                Block t = container.GetLastChild();
                if (!(t is ListBlock))
                {
                    t = new OrderdListBlock();
                    container.AddChild(t);
                }
                container = t;
            }

            Block item = new ListItemBlock();
            container.AddChild(item);

            string dtt = "";
            resolveLayer(item, data, depth, ref dtt);

            return outline;
        }

        /// <summary>
        /// One line is one row. "|*Name|Age|" loses its leading '|' and trailing '|' marks and
        /// splits into "*Name" and "Age"; a cell starting with '*' becomes a header cell whose text
        /// skips that mark.
        /// </summary>
        private Block outlineTableBlock(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            trimed = trimed.Substring(1);

            if (trimed.EndsWith("|"))
            {
                trimed = trimed.TrimEnd(new char[] { '|' });
            }

            // The split ignores backslashes, so an escaped '|' still separates cells.
            string[] cells = trimed.Split('|');

            // Consecutive table lines extend the table that is the section's last child; anything
            // added between them makes the next row start a new table.
            Block tb = outline.GetLastChild();
            if (!(tb is TableBlock))
            {
                tb = new TableBlock();
                outline.AddChild(tb);
            }

            Block trb = new TableRowBlock();
            tb.AddChild(trb);

            foreach (string it in cells)
            {
                int f = 0;
                Block tc;

                if (it.StartsWith("*"))
                {
                    tc = new TableHeaderCellBlock();
                    f = 1;
                }
                else
                {
                    tc = new TableCellBlock();
                }
                trb.AddChild(tc);

                string d = "";
                resolveLayer(tc, it, f, ref d);
            }

            return outline;
        }

        /// <summary>
        /// Each ':' line builds its own DefinitionBlock. The term runs from after the ':' to the
        /// first unescaped '|' and the description follows it; without such a '|' the whole rest is
        /// the term and the description is "undefined.".
        /// </summary>
        private Block outlineDefineListBlock(SectionBlock outline, string data, string trimed, uint lineNo)
        {
            Block parent = new DefinitionBlock();

            // The search starts at 1, so a found position is never 0 and p > 0 just means found.
            int p = findNonEscapedCharactor(data, 1, '|');

            string d = "";

            string termString = "";
            string itemString = "";

            if(p > 0)
            {
                termString = data.Substring(1, p - 1);
                itemString = data.Substring(p + 1);
            }
            else
            {
                termString = data.Substring(1);
                itemString = "undefined.";
            }

            DefinitionTermBlock term = new DefinitionTermBlock();
            DefinitionDescriptionBlock desc = new DefinitionDescriptionBlock();

            parent.AddChild(term);
            parent.AddChild(desc);

            resolveLayer(term, termString, 0, ref d);
            // Both calls share d; resolveLayer leaves it empty on return, so no text carries over
            // from term to description.
            resolveLayer(desc, itemString, 0, ref d);

            outline.AddChild(parent);
            return outline;
        }

        /// <summary>
        /// Returns the index of the first unescaped chr at or after start, or -1. Backslashes
        /// toggle the flag, so a doubled backslash cancels out; in ":a\|b|c" the '|' at 3 is
        /// skipped and 5 is returned.
        /// </summary>
        private int findNonEscapedCharactor(string target, int start, char chr)
        {
            int ptr = -1;
            bool escaped = false;

            for(int i = start; i < target.Length; i++)
            {
                if(target[i] == '\\')
                {
                    escaped = !escaped;
                }
                else if(target[i] == chr)
                {
                    if(escaped)
                    {
                        escaped = false;
                    }
                    else
                    {
                        ptr = i;
                        break;
                    }
                }
                else
                {
                    // A backslash escapes only the one character after it.
                    escaped = false;
                }

            }

            return ptr;
        }

        /// <summary>
        /// 行がアウトライン処理を行うべきか解析し、子ブロックを取得します。
        /// </summary>
        private Block parseOutLine(string line, Block current, uint lineNo)
        {
            // Blank or whitespace-only lines add nothing.
            string trimed = line.Trim();
            if (trimed != "")
            {
                bool processed = false;

                // 水平線
                if (separatorChecker.Check(trimed))
                {
                    // The separator test runs before the prefix handlers, so a line it accepts is
                    // never read as a list or table; the class name is read from the checker right
                    // after that check.
                    Block newone = new SeparatorBlock();
                    newone.ClassName = separatorChecker.LatestIdentifiedClass;
                    current.AddChild(newone);
                    processed = true;
                }
                else
                {
                    // 各アウトライン処理
                    foreach (string key in outlineProcessers.Keys)
                    {
                        // Prefixes are tested on the untrimmed line, so an indented line becomes a
                        // paragraph instead.
                        if (line.StartsWith(key))
                        {
                            // Enclosures left open on an earlier line must not close on this one.
                            openHistory = new Stack<string>();
                            current = outlineProcessers[key](current as SectionBlock, line, trimed, lineNo);
                            processed = true;
                        }

                    }
                }

                // 段落処理
                if (!processed)
                {
                    // Any other line is a paragraph of its own; consecutive lines are not joined.
                    Block newone = parseParagraph(trimed, lineNo);
                    current.AddChild(newone);
                }
            }
            return current;
        }

        private string getHeadingString(string line)
        {
            return cutFirstContinualingChar(line);
        }

        private int getHeadingDepth(string line)
        {
            // Returns 0 for lines not starting with an absolute heading mark.
            if (line.StartsWith("*") || line.StartsWith("."))
            {
                return countFirstCharactor(line);
            }
            return 0;
        }

        /// <summary>
        /// Counts the run of the first character, e.g. "**a*" gives 2; an empty string gives 0.
        /// </summary>
        private int countFirstCharactor(string line)
        {
            int result = 0;
            if (line.Length >= 1)
            {
                char c = line[0];
                foreach (char p in line)
                {
                    if (p != c) { break; }
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Strips that run; an empty string stays empty.
        /// </summary>
        private string cutFirstContinualingChar(string line)
        {
            int d = countFirstCharactor(line);
            if (d != 0)
            {
                return line.Substring(d);
            }
            return "";
        }

        /// <summary>
        /// 段落ブロックを生成します。
        /// </summary>
        private ParagraphBlock parseParagraph(string line, uint lineNo)
        {
            ParagraphBlock block = new ParagraphBlock();
            block.SourceFileName = param.Target;
            block.SourceFileLineNumber = lineNo;
            openHistory = new Stack<string>();
            string data = "";
            resolveLayer(block, line, 0, ref data);
            return block;
        }

        /// <summary>
        /// トークンの種類を決定します。
        /// </summary>
        private void registerEnclosureBlockTypes()
        {
            tokens = new List<string>();
            blocktypes = new List<Type>();
            importTokenChar = new List<bool>();

            // Only the 「」 pair keeps its marks in the text. "+", "-", "/" and "~" all close with
            // '|', so contain always maps '|' to index 7; openHistory is compared by character, so
            // that one index still closes the innermost of these four that is open.
            registerEnclosureBlockType("「", "」", typeof(SerifBlock), true, true);
            registerEnclosureBlockType("{", "}", typeof(RubyBlock), false, false);
            registerEnclosureBlockType("(", ")", typeof(BracketBlock), false, false);

            registerEnclosureBlockType("+", "|", typeof(EmphasisBlock), false, false);
            registerEnclosureBlockType("-", "|", typeof(WeakenBlock), false, false);
            registerEnclosureBlockType("/", "|", typeof(StrikedBlock), false, false);

            registerEnclosureBlockType("~", "|", typeof(HiddenBlock), false, false);
        }

        /// <summary>
        /// トークンを追加します。
        /// </summary>
        private void registerEnclosureBlockType(string open, string close, Type containerType, bool importOpen, bool importClose)
        {
            // Each token must be one character, because resolveLayer looks tokens up one character
            // at a time.
            tokens.Add(open);
            tokens.Add(close);
            blocktypes.Add(containerType);
            importTokenChar.Add(importOpen);
            importTokenChar.Add(importClose);

        }

        /// <summary>
        /// ブロック種を解析し、取得します。
        /// </summary>
        private int resolveLayer(Block container, string data, int first, ref string dt)
        {
            // Recursive descent over data from index first. dt is shared by ref between levels and
            // is flushed into a StringNode of the level that owns it before another block is added
            // or a level returns. The return value is the index where the caller resumes.
            int length = data.Length;
            bool escaped = false;

            for (int i = first; i < length; i++)
            {
                string chr = data[i].ToString();
                int mode = contain(tokens, chr);

                // A backslash makes the next character literal and is itself dropped; mode plays
                // no part then.
                if (escaped)
                {
                    dt += chr;
                    escaped = false;
                }
                else if (chr == "\\")
                {
                    escaped = true;
                }
                else if (mode < 0)
                {
                    dt += chr;
                }
                else if (mode % 2 == 0)
                {
                    // Text before an opener becomes a StringNode. Its column is 1-based within
                    // data, e.g. "ab(c)" gives column 1 for "ab"; data is not always the whole
                    // line, since absolute headings pass only the title.
                    if (dt != "")
                    {
                        StringNode tp = new StringNode(dt);
                        tp.SourceFileName = container.SourceFileName;
                        tp.SourceFileLineNumber = container.SourceFileLineNumber;
                        tp.SourceFileColumnNumber = (ulong)(i - dt.Length + 1);
                        container.AddChild(tp);
                        dt = "";
                    }
                    // mode is the opener index 2k, so mode/2 picks the block type and mode + 1 its
                    // closer.
                    Block con = Activator.CreateInstance(blocktypes[mode/2]) as Block;
                    if (con != null)
                    {
                        con.SourceFileName = container.SourceFileName;
                        con.SourceFileLineNumber = container.SourceFileLineNumber;
                        con.SourceFileColumnNumber = (ulong)i + 1;
                        if (importTokenChar[mode]) { dt += chr; }
                        openHistory.Push(tokens[mode + 1]);
                        container.AddChild(con);
                        // The child level returns the index of its closer, or data.Length + 1, and
                        // the loop's i++ moves past it.
                        i = resolveLayer(con, data, i + 1, ref dt);
                    }
                }
                else 
                {

                    // A closer counts only if some open enclosure expects it; otherwise it is
                    // plain text, e.g. a stray ')' or '|'.
                    if (openHistory.Contains(chr))
                    {
                        // Only the level whose own mark this closer ends keeps the bracket.
                        if (importTokenChar[mode] && openHistory.Peek() == chr) { dt += chr; }
                        if (dt != "")
                        {
                            StringNode tp = new StringNode(dt);
                            tp.SourceFileName = container.SourceFileName;
                            tp.SourceFileLineNumber = container.SourceFileLineNumber;
                            tp.SourceFileColumnNumber = (ulong)(i - dt.Length + 1);
                            container.AddChild(tp);
                            dt = "";
                        }
                        // If the closer belongs to an outer enclosure, this level ends without
                        // consuming it and i-- makes the caller read it again. For "「a(b」" the
                        // bracket gets "b" and returns early; the serif level then sees '」', keeps
                        // it, and ends with "「a", the bracket and "」".
                        if (openHistory.Pop() != chr) { i--; }
                        return i;
                    }
                    else
                    {
                        dt += chr;
                    }
                }
            }
            // Text left at the end is added without source positions; enclosures still open simply
            // end here.
            if (dt != "")
            {
                container.AddChild(new StringNode(dt));
                dt = "";
            }
            // Past the last index, so the loop of every enclosing level ends too.
            return data.Length + 1;
        }

        /// <summary>
        /// Linear search returning the first matching index, or -1.
        /// </summary>
        private int contain(List<string> tokens,string token)
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i] == token) { return i; }
            }
            return -1;
        }
    }
}

/*
 * Expands ${TAG} placeholders in a template string against a block in the document tree, for
 * example to build output file names. One shared instance keeps a list of tag handlers, preloaded
 * with serial-number, file-name and section-outline tags. Replace finds each placeholder, and the
 * evaluator calls the first handler registered for that tag. Handlers read the current SerialNo
 * and FilenameTemplate, so a caller sets these before expanding. The FILE tags expand
 * FilenameTemplate recursively, using a neighbouring section and a shifted serial number for the
 * PREV and NEXT forms.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

namespace RalveLor.Kelp.Interface
{

    /// <summary>
    /// テンプレート語の置き換え
    /// </summary>
    public class TemplateReplacement
    {
        private static readonly TemplateReplacement instance = new TemplateReplacement();

        public static TemplateReplacement Instance
        {
            get
            {
                return instance;
            }
        }



        /// <summary>
        /// Ordered handler list. The evaluator searches it from the start, so earlier entries take
        /// precedence when a tag repeats.
        /// </summary>
        List<TemplateReplacementSet> replacements;

        /// <summary>
        /// The block being expanded. It is set only while Replace runs, so the evaluator, which
        /// receives just the Match, can pass it to handlers.
        /// </summary>
        private Block currentBlock;

        private TemplateReplacement()
        {
            // Serial numbering starts at 0. FilenameTemplate stays null until a caller sets it.
            SerialNo = 0;
            replacements = new List<TemplateReplacementSet>();

            Add("NO",               "出力するファイルの通し番号",                   new TemplateReplacementSet.ReplaceProc(replaceNo));                 // 通し番号
            Add ("NO(PREV)",          "出力するファイルの通し番号-1",                 new TemplateReplacementSet.ReplaceProc(replaceNoPrev));         // 通し番号マイナス１
            Add("NO(NEXT)",         "出力するファイルの通し番号+1",                 new TemplateReplacementSet.ReplaceProc(replaceNoNext));         // 通し番号プラス１

            Add("FILE",             "出力するファイルのファイル名",                 new TemplateReplacementSet.ReplaceProc(replaceFile));               // 出力するファイルの名前
            Add("FILE(PREV)",       "前のファイル名or空文字列",                     new TemplateReplacementSet.ReplaceProc(replaceFilePrev));     // 前ファイルの名前または空文字
            Add("FILE(NEXT)",       "次のファイル名or空文字列",                     new TemplateReplacementSet.ReplaceProc(replaceFileNext));     // 次ファイルの名前または空文字

            Add("OUTLINE",          "出力するレベルのアウトラインタイトル",          new TemplateReplacementSet.ReplaceProc(replaceOutline));        // 出力するレベルと同じ階層のアウトラインタイトル
            Add("OUTLINE(0)",       "一番目のレベルアウトラインタイトル",            new TemplateReplacementSet.ReplaceProc(replaceOutline0));       // レベル０アウトラインタイトル
            Add("OUTLINE(1)",       "二番目のレベルアウトラインタイトル",            new TemplateReplacementSet.ReplaceProc(replaceOutline1));       // レベル１アウトラインタイトル
            Add("OUTLINE(2)",       "三番目のレベルアウトラインタイトル",            new TemplateReplacementSet.ReplaceProc(replaceOutline2));       // レベル２アウトラインタイトル
            Add("OUTLINE(3)",       "四番目のレベルアウトラインタイトル",            new TemplateReplacementSet.ReplaceProc(replaceOutline3));       // レベル３アウトラインタイトル
            Add("OUTLINE(-1)",      "出力する一つ上のレベルアウトラインタイトル",    new TemplateReplacementSet.ReplaceProc(replaceOutline_1));      // 一つ上のレベルのアウトラインタイトル
            Add("OUTLINE(-2)",      "出力する二つ上のレベルのアウトラインタイトル",  new TemplateReplacementSet.ReplaceProc(replaceOutline_2));      // 二つ上のレベルのアウトラインタイトル
            Add("OUTLINE(-3)",      "出力する三つ上のレベルのアウトラインタイトル",  new TemplateReplacementSet.ReplaceProc(replaceOutline_3));      // 三つ上のレベルのアウトラインタイトル
            Add("OUTLINE(-4)",      "出力する四つ上のレベルのアウトラインタイトル",  new TemplateReplacementSet.ReplaceProc(replaceOutline_4));      // 四つ上のレベルのアウトラインタイトル
            Add("OUTLINE(PREV)",    "出力するレベルの、前ブロックのアウトラインタイトル",   new TemplateReplacementSet.ReplaceProc(replaceOutlinePrev));        // 出力するレベルと同じ階層で、一つ前ブロックの階層のアウトラインタイトル
            Add("OUTLINE(NEXT)",    "出力するレベルの、次ブロックのアウトラインタイトル",   new TemplateReplacementSet.ReplaceProc(replaceOutlineNext));        // 出力するレベルと同じ階層で、一つ先ブロックの階層のアウトラインタイトル
        }

        /// <summary>
        /// Appends to the list, so a tag that already has a non-null handler keeps that earlier
        /// handler.
        /// </summary>
        public void Add(string tag, string descr, TemplateReplacementSet.ReplaceProc proc)
        {
            replacements.Add(new TemplateReplacementSet(tag, descr, proc));

        }

        public int Count()
        {
            return replacements.Count;
        }
        public TemplateReplacementSet this[int  index]
        {
            get
            {
                return replacements[index];
            }
        }

        public IEnumerable<TemplateReplacementSet> Replacements
        {
            get
            {
                return replacements;
            }
        }


        /// <summary>
        /// 置換処理
        /// </summary>
        /// <param name="current">置換元</param>
        /// <param name="template">置換対象文字列。${}で囲まれた語は、置き換え処理を行う。</param>
        public string Replace(Block current, string template)
        {

            // The lazy .+? stops at the first closing brace, so "${NO}-${FILE}" gives two matches,
            // NO and FILE. "${}" does not match because at least one character is required.
            Regex reg = new Regex(@"\$\{(.+?)\}");

            // Stored in a field because MatchEvaluator takes only the match; the caller's block is
            // put back afterwards, so a nested Replace does not change it.
            Block previous = currentBlock;
            currentBlock = current;

            string result = reg.Replace(template, new MatchEvaluator(evaluator));
            currentBlock = previous;
            return result;
        }

        /// <summary>
        /// 現在の通し番号
        /// </summary>
        public int SerialNo
        {
            get;
            set;
        }

        /// <summary>
        /// ファイル名のテンプレート
        /// </summary>
        public string FilenameTemplate
        {
            get;
            set;
        }




        private string evaluator(Match match)
        {
            // Group 1 is the text between the braces, compared with each registered tag by exact,
            // case-sensitive equality.
            string tag = match.Groups[1].Value;

            System.Console.WriteLine(tag);

            foreach (TemplateReplacementSet elem in replacements)
            {
                if (elem.Tag == tag)
                {
                    // An entry with a null handler is skipped, and the search continues to later
                    // entries with the same tag.
                    if( elem.Replacer != null){
                        return elem.Replacer(currentBlock);
                    }
                }
            }

            // Unknown tags are left as written, braces included, so "${FOO}" stays in the output.
            return match.Value;
        }

        
        private string replaceNo(Block current)
        {
            return SerialNo.ToString();
        }

        private string replaceNoPrev(Block current)
        {
            // With SerialNo 5, NO(PREV) gives "4" and NO(NEXT) gives "6". SerialNo itself is not
            // changed.
            return (SerialNo - 1).ToString();
        }

        private string replaceNoNext(Block current)
        {
            return (SerialNo + 1).ToString();
        }

        private string replaceFile(Block current)
        {
            // Expands FilenameTemplate for the same block, so the file name can itself use NO,
            // OUTLINE and similar tags.
            return Replace(current, FilenameTemplate);
        }

        private string replaceFilePrev(Block current)
        {
            // Only a previous sibling that is a section counts. The serial number is lowered for
            // the nested expansion and raised back afterwards. With SerialNo 5 and
            // FilenameTemplate "page${NO}.html" the result is "page4.html", and SerialNo is 5
            // again when the method returns.
            if (current.GetPreviousBlock() is SectionBlock)
            {
                SerialNo--;
                string str = Replace(current.GetPreviousBlock(), FilenameTemplate);
                SerialNo++;
                return str;
            }
            return "";

        }

        private string replaceFileNext(Block current)
        {
            // Mirror of FILE(PREV): with SerialNo 5 and the same template the result is
            // "page6.html". A next sibling that is missing or not a section gives an empty string.
            if (current.GetNextBlock() is SectionBlock)
            {
                SerialNo++;
                string str = Replace(current.GetNextBlock(), FilenameTemplate);
                SerialNo--;

                return str;
            }

            return "";
        }


        private string replaceOutline(Block current)
        {
            // Any block that is not a SectionBlock, including null, gives an empty string.
            SectionBlock section = current as SectionBlock;
            if (section != null)
            {
                return section.Title;
            }
            return "";
        }

        private string replaceOutline0(Block current)
        {
            // OUTLINE(n) gives the title of the enclosing section at depth n. If the current
            // section is already at depth n or shallower, it gives the current section's own
            // title.
            return getOutlineCaption(current as SectionBlock, 0);
        }
        private string replaceOutline1(Block current)
        {
            return getOutlineCaption(current as SectionBlock, 1);
        }
        private string replaceOutline2(Block current)
        {
            return getOutlineCaption(current as SectionBlock, 2);
        }
        private string replaceOutline3(Block current)
        {
            return getOutlineCaption(current as SectionBlock, 3);
        }


        private string replaceOutline_1(Block current)
        {
            // OUTLINE(-n) climbs exactly n enclosing sections, and running out of sections gives
            // an empty string.
            return replaceOutlineParent(current as SectionBlock, 1);
        }

        private string replaceOutline_2(Block current)
        {
            return replaceOutlineParent(current as SectionBlock, 2);
        }
        private string replaceOutline_3(Block current)
        {
            return replaceOutlineParent(current as SectionBlock, 3);
        }


        private string replaceOutline_4(Block current)
        {
            return replaceOutlineParent(current as SectionBlock, 4);
        }


        private string replaceOutlinePrev(Block current)
        {
            Block block = current.GetPreviousBlock();

            // Only a section sibling has a title to show. Any other sibling, or none at all, gives
            // an empty string.
            if (!(block is SectionBlock))
                return "";
            return replaceOutline(block);
        }

        private string replaceOutlineNext(Block current)
        {
            Block block = current.GetNextBlock();

            if (!(block is SectionBlock))
                return "";

            return replaceOutline(block);
        }

        private string getOutlineCaption(SectionBlock current, int level)
        {
            if (current == null)
            {
                return "";
            }

            // 階層の論理深さが指定レベル以下になるまで上位へたどる
            while (current != null && current.GetLayerdDepth() > level)
            {
                // Each step moves to the nearest enclosing section, whose depth is one less. A
                // section at depth 3 asked for level 1 climbs from 3 to 2 to 1 and returns that
                // section's title.
                current = current.GetUpperBlock();
            }

            if (current != null)
            {
                return replaceOutline(current);
            }

            return "";
        }

        private string replaceOutlineParent(SectionBlock current, uint depth)
        {
            if (current != null)
            {
                // Depth 0 is the section itself, and each recursion step moves up one section, so
                // depth 2 returns the grandparent section's title.
                if (depth == 0)
                {
                    return replaceOutline(current);
                }
                else
                {
                    return replaceOutlineParent(current.GetUpperBlock(), depth - 1);
                }
            }

            return "";
        }


    }
}

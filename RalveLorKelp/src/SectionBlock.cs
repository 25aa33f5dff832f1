/*
 * Section blocks form the outline of the document. A section's title is its first child's text,
 * and its level comes from counting enclosing sections rather than all ancestors. GetUpperBlock
 * and GetLayerdDepth walk the parent chain and skip non-section blocks, and TemplateReplacement's
 * OUTLINE tags build on them.
 */
namespace RalveLor.Kelp
{
    public class SectionBlock : Block
    {

        #region Public Methoeds / 公開メソッド

        public SectionBlock()
            : base()
        {
            blockType = "SECTION";
        }

        #endregion


        /// <summary>
        /// 上位レベルにあるスコープのセクションブロックを返す。
        /// 該当が無ければ null を返す。
        /// </summary>
        public SectionBlock GetUpperBlock()
        {
            // Returns the nearest SectionBlock ancestor, including subclasses such as CodeBlock or
            // FunctionBlock, and skips other blocks. A section with no section above it gets null.
            for (Block block = Parent; block != null; block = block.Parent)
            {
                if (block is SectionBlock)
                {
                    return block as SectionBlock;
                }
            }
            return null;
        }

        /// <summary>
        /// カウンターを返す
        /// </summary>
        public int GetLayerdDepth()
        {
            int counter = 0;
            // Counts every SectionBlock ancestor. In Section > Paragraph > Section the inner
            // section has depth 1, and a section with no section above it has depth 0.
            for (Block block = Parent; block != null; block = block.Parent)
            {
                if (block is SectionBlock)
                {
                    counter++;
                }
            }
            return counter;
        }


        /// <summary>
        /// セクションのタイトルを返す
        /// </summary>
        public string Title
        {
            get
            {
                // Returns on the first iteration, so only child 0 is read. A section with no
                // children has an empty title.
                foreach (Block elem in children)
                {
                    return elem.GetContent();
                }
                return "";
            }
        }
    }

    public class AnonemouseSectionBlock : SectionBlock
    {

        /// <summary>
        /// Inherits the SECTION tag and all behaviour unchanged.
        /// </summary>
        public AnonemouseSectionBlock() : base()
        {
        }
    }


    /// <summary>
    /// セクション見出しブロック
    /// </summary>
    public class SectionHeadingBlock : Block
    {

        public SectionHeadingBlock() : base()
        {
            blockType = "HEADING";
        }
    }


    /// <summary>
    /// パラグラフブロック
    /// </summary>
    public class ParagraphBlock : Block
    {

        public ParagraphBlock() : base()
        {
            blockType = "PARAGRAPH";
        }
    }

}

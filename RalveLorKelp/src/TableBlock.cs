/*
 * Table block types: table, caption, header, body, footer, row, header cell and cell. Each is a
 * plain Block that only sets its tag, so nesting is not checked and AddChild accepts any block
 * under any of them.
 */
namespace RalveLor.Kelp
{
    public class TableBlock : Block
    {
        public TableBlock() : base()
        {
            blockType = "TABLE";
        }
    }

    public class TableCaptionBlock : Block
    {
        public TableCaptionBlock()
            : base()
        {
            blockType = "TABLECAPTION";
        }
    }

    public class TableHeaderBlock : Block
    {
        public TableHeaderBlock() : base()
        {
            blockType = "TABLEHEADER";
        }
    }

    public class TableBodyBlock : Block
    {
        public TableBodyBlock() : base()
        {
            blockType = "TABLEBODY";
        }
    }

    public class TableFooterBlock : Block
    {
        public TableFooterBlock() : base()
        {
            blockType = "TABLEFOOTER";
        }
    }

    public class TableRowBlock : Block
    {
        public TableRowBlock() : base()
        {
            blockType = "TABLEROW";
        }
    }

    /// <summary>
    /// Header and data cells differ only by tag, so an exporter must test BlockType or the runtime
    /// type to tell them apart.
    /// </summary>
    public class TableHeaderCellBlock : Block
    {
        public TableHeaderCellBlock()
            : base()
        {
            blockType = "TABLEHEADERCELL";
        }
    }

    public class TableCellBlock : Block
    {
        public TableCellBlock()
            : base()
        {
            blockType = "TABLECELL";
        }
    }
}

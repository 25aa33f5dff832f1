/*
 * Holds a leaf separator block and a set of tag-only block types. SeparatorBlock carries its text
 * in ClassName and refuses all children, so its content is exactly that name. CodeBlock,
 * NamespaceBlock, DecralationBlock and FunctionBlock derive from SectionBlock, so they count as
 * outline levels and as section siblings for the FILE and OUTLINE template tags. The remaining
 * types derive directly from Block and differ only by tag.
 */
using System.Text;

namespace RalveLor.Kelp
{
    public class SeparatorBlock : Block
    {
        public SeparatorBlock()
            : base()
        {
            blockType = "SEPARATOR";
        }


        /// <summary>
        /// クラス名をそのまま含んだ文字列を返す。
        /// </summary>
        /// <returns>クラス名</returns>
        public override string GetContent()
        {
            // ClassName is null until it is set. A parent's concatenating GetContent treats a null
            // piece as empty, since C# string concatenation does so.
            return ClassName;
        }

        /// <summary>
        /// クラス名をそのまま出力する。
        /// </summary>
        public override StringBuilder GetContent(StringBuilder str)
        {
            if (str == null)
            {
                str = new StringBuilder();
            }

            // StringBuilder.Append with a null string appends nothing.
            str.Append(ClassName);

            return str;
        }

        public override bool AddChild(Block child)
        {
            // Always refuses, so the separator stays a leaf. Setting it through the indexer throws
            // "Invalid Block to Set".
            return false;
        }

    }

    public class CodeBlock : SectionBlock
    {
        /// <summary>
        /// As a SectionBlock subclass, a code block is found by GetUpperBlock and counted by
        /// GetLayerdDepth, and its Title is its first child's text.
        /// </summary>
        public CodeBlock() : base()
        {
            blockType = "CODE";
        }
    }

    public class NamespaceBlock : SectionBlock
    {
        public NamespaceBlock()
            : base()
        {
            blockType = "NAMESPACE";
        }

    }

    public class DecralationBlock : SectionBlock
    {
        public DecralationBlock()
            : base()
        {
            blockType = "DECRALATION";
        }
    }

    public class FunctionBlock : SectionBlock
    {
        public FunctionBlock()
            : base()
        {
            blockType = "FUNCTION";
        }
    }

    /// <summary>
    /// From here on each type keeps Block's behaviour entirely and only sets the tag shown by
    /// ToString and Description.
    /// </summary>
    public class EnclosureBlock : Block
    {
        public EnclosureBlock()
            : base()
        {
            blockType = "ENCLOSURE";
        }
    }

    public class KeywordBlock : Block
    {
        public KeywordBlock() : base()
        {
            blockType = "KEYWORD";
        }
    }

    public class TypeBlock : Block
    {
        public TypeBlock()
            : base()
        {
            blockType = "TYPE";
        }
    }
    public class CommentBlock : Block
    {
        public CommentBlock()
            : base()
        {
            blockType = "COMMENT";
        }
    }

    public class DocumentationBlock : Block
    {
        public DocumentationBlock()
            : base()
        {
            blockType = "DOCUMENTATION";
        }
    }
    public class OperatorBlock : Block
    {
        public OperatorBlock()
            : base()
        {
            blockType = "OPERATOR";
        }
    }

    public class StringLiteralBlock : Block
    {
        public StringLiteralBlock()
            : base()
        {
            blockType = "STRINGLITERAL";
        }
    }

    public class SGMLNodeBlock : Block
    {
        public SGMLNodeBlock()
            : base()
        {
            blockType = "NODE";
        }
    }

    public class SGMLTagBlock : Block
    {
        public SGMLTagBlock()
            : base()
        {
            blockType = "TAG";
        }

    }

    public class SGMLElementNameBlock : Block
    {
        public SGMLElementNameBlock()
            : base()
        {
            blockType = "ELEMENTNAME";
        }

    }
}

/*
 * Defines the document tree node that importers build, filters walk and exporters read, plus
 * marker subclasses that differ only in their blockType tag. Each Block keeps an ordered child
 * list and one parent link, and within this class only AddChild and RemoveChilde set or clear that
 * link, so a block sits under at most one parent. Text is produced by recursing through the
 * children (GetContent), while ToString and Description print the tag structure. Sibling and
 * position queries search the parent's list, and Clone rebuilds a subtree by creating the same
 * runtime type and cloning each child.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RalveLor.Kelp
{
    /// <summary>
    /// ドキュメントブロックの基本クラス
    /// </summary>
    public class Block
    {
        /// <summary>
        /// ドキュメントブロックのリスト
        /// </summary>
        protected List<Block> children = null;

        /// <summary>
        /// 親ブロック
        /// </summary>
        private Block parent = null;

        /// <summary>
        /// ブロック識別文字列
        /// </summary>
        protected string blockType = "";


        /// <summary>
        /// 管理できる最大のブロック数
        /// </summary>
        protected int maxBlocks = 0;

        #region Public Methoeds / 公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Block()
        {
            blockType = "BLOCK";
            children = new List<Block>();
            parent = null;
            // A value of zero or less means no limit, because AddChild checks the child count only
            // when maxBlocks is positive.
            maxBlocks = 0;
        }


        /// <summary>
        /// 新しい子を登録する
        /// </summary>
        /// <param name="child">Block型の子要素</param>
        /// <returns>登録できたらtrue</returns>
        public virtual bool AddChild(Block child)
        {
            // Capacity test. With maxBlocks 3 and three children, 3 < 3 fails and the call returns
            // false. With maxBlocks 0 the first clause accepts any count.
            if (maxBlocks <= 0 || children.Count < maxBlocks)
            {
                // A null child is refused, and so is one already under a parent. This keeps each
                // block in a single list, so call RemoveChilde on the old parent before moving a
                // block.
                if (child != null && child.Parent == null)
                {
                    // The parent link is set before the child is stored, so both sides agree once
                    // true is returned.
                    child.Parent = this;
                    children.Add(child);

                    return true;
                }
            }
            // Failure is reported only through the return value. No exception is thrown here,
            // unlike in the indexer setter.
            return false;
        }

        /// <summary>
        /// 子要素の登録を解除する
        /// </summary>
        /// <param name="child">登録を解除する要素</param>
        /// <returns>登録を解除できたら true</returns>
        public virtual bool RemoveChilde(Block child)
        {
            // Matching is by reference because Block does not override Equals. The parent link is
            // cleared only when the child was really in this list, so removing a block held by
            // another parent leaves its link untouched.
            bool result = children.Remove(child);
            if (result)
            {
                child.parent = null;
            }
            return result;
        }

        /// <summary>
        /// 子要素ブロックをインデックスにより操作する
        /// </summary>
        public Block this[int index]
        {
            get
            {
                return children[index];
            }
            set
            {
                // The setter can only append, so the index must equal the current count. With two
                // children, this[2] = b adds b, while this[0] = b throws instead of replacing.
                if (children.Count == index)
                {
                    // A false result from AddChild becomes an exception here: the block is full,
                    // or the value is null or already has a parent.
                    if (!this.AddChild(value)) throw new Exception("Invalid Block to Set");
                }
                else
                {
                    throw new Exception("Invalid Index to Set");
                }
            }
        }

        #endregion

        /// <summary>
        /// ルートブロックを返す。
        /// </summary>
        public Block Root
        {
            get
            {
                // Follows parent links upward recursively. A block with no parent is its own root.
                if (parent != null)
                {
                    return parent.Root;
                }
                else
                {
                    return this;
                }
            }
        }

        public Block Parent
        {
            get
            {
                return parent;
            }
            // The setter is protected, so outside code must go through AddChild or RemoveChilde,
            // which keeps the link consistent with the parent's list.
            protected set
            {
                parent = value;
            }
        }

        /// <summary>
        /// 子要素ブロックのBlockEnumerator を返す
        /// </summary>
        public IEnumerable<Block> Children
        {
            // Returns the internal list itself. Enumerating it while AddChild or RemoveChilde
            // changes this block raises the list's modification error.
            get { return children; }
        }

        /// <summary>
        /// ブロック内容の文字列化メソッド
        /// </summary>
        /// <returns>新たに生成した文字列化したブロック</returns>
        public virtual string GetContent()
        {
            // The base text is only what descendants contribute, concatenated depth-first, so a
            // block with no children yields an empty string. Each level builds a new string,
            // whereas the StringBuilder overload appends into one buffer.
            string str = "";
            foreach (Block elem in children)
            {
                str += elem.GetContent();
            }
            return str;
        }

        /// <summary>
        /// ブロック内容の文字列化メソッド
        /// </summary>
        /// <param name="str">文字列化した結果を追加するための StringBuilder オブジェクト、またはヌル値</param>
        /// <returns>結果が追加された、与えたオブジェクト、またはヌル値の場合は 新たに生成したオブジェクト</returns>
        public virtual StringBuilder GetContent(StringBuilder str)
        {
            // A null builder is replaced with a new one, so a caller can start a tree walk with
            // null and keep the returned object.
            if (str == null)
            {
                str = new StringBuilder();
            }

            foreach (Block elem in children)
            {
                // Passing the shared, non-null builder lets each child append its text in document
                // order.
                elem.GetContent(str);
            }
            return str;
        }

        /// <summary>
        /// ソース文書のパス
        /// </summary>
        public string SourceFileName
        {
            get;
            set;
        }

        /// <summary>
        /// ソース文書の行番号
        /// </summary>
        public UInt64 SourceFileLineNumber
        {
            get;
            set;
        }


        /// <summary>
        /// ソース文書の列番号
        /// </summary>
        public UInt64 SourceFileColumnNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 前のブロックを返す。
        /// </summary>
        public Block GetPreviousBlock()
        {
            if (parent != null)
            {
                // IndexOf compares by reference, so this is the block's own position among its
                // siblings.
                int order = parent.children.IndexOf(this);
                
                // The first child (order 0) has no previous sibling and gets null, as does a block
                // with no parent.
                if (order >= 1)
                {
                    return parent.children[order -1];
                }
            }

            return null;
        }

        /// <summary>
        /// 次のブロックを返す
        /// </summary>
        public Block GetNextBlock()
        {
            if (parent != null)
            {
                int order = parent.children.IndexOf(this);

                // order + 1 must stay inside the list, so the last child and a block with no
                // parent both get null.
                if (order >= 0 && (order + 1) < parent.children.Count)
                {
                    return parent.children[order + 1];
                }
            }

            return null;
        }


        /// <summary>
        /// 最初の子要素を返す。
        /// </summary>
        public Block GetFirstChild()
        {
            if (children.Count < 1)
            {
                return null;
            }

            return children[0];
        }


        /// <summary>
        /// 最後の子要素を返す
        /// </summary>
        public Block GetLastChild()
        {
            if (children.Count < 1)
            {
                return null;
            }

            return children[children.Count - 1];
        }


        /// <summary>
        /// 親から見てのインデックス値を返す。
        /// </summary>
        public int GetOrderInParent()
        {
            if (parent != null)
            {
                return parent.children.IndexOf(this);
            }
            // A block with no parent returns -1, the same value IndexOf gives for not found.
            return -1;
        }


        /// <summary>
        /// 現在のブロックを文字列化して返す。
        /// </summary>
        public override string ToString()
        {
            // Produces a compact tag outline without text. For example, a SECTION holding an empty
            // PARAGRAPH prints "@SECTION{@PARAGRAPH{}}".
            string ret = "@" + blockType + "{";

            foreach (Block elem in children)
            {
                ret += elem.ToString();
            }

            ret += "}";

            return ret;
        }

        public virtual void Description(StringBuilder builder, string spacer, string currentSpace)
        {
            string lineBreak = System.Environment.NewLine;
            // A non-empty ClassName is appended with a dot. A SEPARATOR whose ClassName is
            // "double" opens as "@SEPARATOR.double{".
            string pattern = string.IsNullOrEmpty(ClassName) ? "" : "." + ClassName;

            builder.Append(currentSpace + "@" + blockType + pattern + "{" + lineBreak);

            foreach (Block elem in children)
            {
                // Each level adds one spacer to the indent. With spacer "  " and an empty starting
                // indent, children open at two spaces and grandchildren at four.
                elem.Description(builder, spacer, currentSpace + spacer);
            }

            builder.Append(currentSpace + "}" + lineBreak);

        }


        /// <summary>
        /// ブロックの種類を返す。
        /// </summary>
        public string BlockType
        {
            get
            {
                return blockType;
            }
        }

        public string ClassName
        {
            get;
            set;
        }

        /// <summary>
        /// Cloneを作ります。
        /// </summary>
        public virtual Block Clone()
        {
            Type type = GetType();

            Block newBlock;
            try
            {
                // Creates the same runtime type through its parameterless constructor, which also
                // restores blockType and maxBlocks. Only the source position and ClassName are
                // copied explicitly.
                newBlock = Activator.CreateInstance(type) as Block;
                copyProperty(newBlock);
            }
            catch
            {
                // If the type cannot be created, for example because it has no public
                // parameterless constructor, a plain Block is used and copyProperty is skipped.
                // The clone then carries the BLOCK tag and no source position or ClassName.
                newBlock = new Block();
                
            }

            // Children are cloned recursively and added through AddChild, so the new parent's own
            // rules, such as its capacity, apply to them.
            cloneChildren(newBlock);

            return newBlock;
        }

        protected void copyProperty(Block destBlock)
        {
            destBlock.SourceFileName = SourceFileName;
            destBlock.SourceFileLineNumber = SourceFileLineNumber;
            destBlock.SourceFileColumnNumber = SourceFileColumnNumber;
            destBlock.ClassName = ClassName;
        }

        protected void cloneChildren(Block newParent)
        {
            foreach (Block elem in children)
            {
                newParent.AddChild(elem.Clone());
            }
        }
    }

    

    /// <summary>
    /// 強調ブロック
    /// </summary>
    public class EmphasisBlock : Block
    {
        /// <summary>
        /// The marker classes below change only the tag that ToString, Description and BlockType
        /// report. Their content and children behave as in Block.
        /// </summary>
        public EmphasisBlock() : base()
        {
            blockType = "EMPHASIS";
        }
    }

    /// <summary>
    /// 弱く扱うブロック
    /// </summary>
    public class WeakenBlock : Block
    {
        public WeakenBlock() : base()
        {
            blockType = "WEAKEN";
        }
    }

    /// <summary>
    /// 字形ブロック
    /// </summary>
    public class SerifBlock : Block
    {
        public SerifBlock() : base()
        {
            blockType = "SERIF";
        }
    }

    /// <summary>
    /// 抹消ブロック
    /// </summary>
    public class StrikedBlock : Block
    {
        public StrikedBlock()
            : base()
        {
            blockType = "STRIKED";
        }
    }


    public class HiddenBlock : Block
    {
        public HiddenBlock()
            : base()
        {
            blockType = "HIDDEN";
        }
    }
}

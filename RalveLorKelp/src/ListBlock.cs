namespace RalveLor.Kelp
{
    /// <summary>
    /// 箇条書きリストブロック
    /// </summary>
    public class ListBlock : Block
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListBlock()
            : base()
        {
            blockType = "LIST";
        }

        /// <summary>
        /// 新しい子を登録する。
        /// 子が自身のクラス、もしくは 継承されたクラスに属していない場合は、
        /// ListItemBlock の Child として登録する。
        /// </summary>
        public override bool AddChild(Block child)
        {
            if (child is ListItemBlock || child is ListBlock)
            {
                return base.AddChild(child);
            }
            else
            {
                ListItemBlock listChild = new ListItemBlock();
                
                // The wrapper is new and has no parent, so adding to it succeeds unless child is
                // null or already attached.
                listChild.AddChild(child);
                // A null child still adds an empty ListItemBlock.
                return base.AddChild(listChild);
            }
        }
    }
    
    /// <summary>
    /// 整列リストブロック
    /// </summary>
    public class OrderdListBlock : ListBlock
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OrderdListBlock() : base()
        {
            blockType = "ORDERDLIST";
        }
    }

    /// <summary>
    /// リスト項目用ブロック
    /// </summary>
    public class ListItemBlock : Block
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListItemBlock() : base()
        {
            blockType = "LISTITEM";
        }
    }
}

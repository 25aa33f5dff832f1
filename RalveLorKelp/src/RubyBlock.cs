/*
 * Ruby block, capped at three children, whose plain-text content is only its first child's text.
 */
namespace RalveLor.Kelp
{
    /// <summary>
    /// ルビブロック
    /// </summary>
    public class RubyBlock : Block
    {
        public RubyBlock() : base()
        {
            blockType = "RUBY";
            maxBlocks = 3;// 0番目に本文，１番目にルビ語
        }

        public override string GetContent()
        {
            if (children.Count > 0)
            {
                // Later children are left out of this string. GetContent(StringBuilder) is not
                // overridden and still appends every child.
                return children[0].GetContent();
            }
            else
            {
                return base.GetContent();
            }
        }

    }
}

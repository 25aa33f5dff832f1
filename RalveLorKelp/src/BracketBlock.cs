/*
 * Parenthesised block: both GetContent overloads wrap the children's text in "(" and ")", so an
 * empty bracket gives "()".
 */
using System.Text;

namespace RalveLor.Kelp
{
    /// <summary>
    /// "(" と ")"で囲まれたブロック
    /// </summary>
    public class BracketBlock : Block
    {

        public BracketBlock()
            : base()
        {
            blockType = "BRACKET";
        }

        public override string GetContent()
        {
            return "(" + base.GetContent() + ")";
        }

        public override StringBuilder GetContent(StringBuilder str)
        {
            if (str == null)
            {
                str = new StringBuilder();
            }

            str.Append("(");
            base.GetContent(str);
            str.Append(")");

            return str;
        }




    }
}

/*
 * Block subclass that differs only by its CLASS tag.
 */
namespace RalveLor.Kelp
{
    public class ClassBlock : Block
    {
        public ClassBlock()
            : base()
        {
            blockType = "CLASS";
        }
    }
}

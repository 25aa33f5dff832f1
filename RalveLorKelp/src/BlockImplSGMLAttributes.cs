/*
 * Defines three Block subclasses whose constructors only set the inherited blockType code to ATTR,
 * ATTRNAME or ATTRVALUE; they add no other behaviour.
 */
namespace RalveLor.Kelp {
    public class SGMLAttributeBlock : Block {
        public SGMLAttributeBlock() {
            blockType = "ATTR";
        }
    }

    public class SGMLAttributeNameBlock : Block {
        public SGMLAttributeNameBlock() {
            blockType = "ATTRNAME";
        }
    }

    public class SGMLAttributeValueBlock : Block {
        public SGMLAttributeValueBlock() {
            blockType = "ATTRVALUE";
        }
    }
}

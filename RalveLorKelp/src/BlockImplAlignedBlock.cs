/*
 * Defines three Block subclasses whose constructors only set the inherited blockType code to
 * RIGHTALIGN, LEFTALIGN or CENTERING; they add nothing else.
 */
namespace RalveLor.Kelp {
    public class RightAlignedBlock : Block {
        public RightAlignedBlock() {
            blockType = "RIGHTALIGN";
        }
    }

    public class LeftAlignedBlock : Block {
        public LeftAlignedBlock() {
            blockType = "LEFTALIGN";
        }
    }

    public class CenteringAlignedBlock : Block {
        public CenteringAlignedBlock() {
            blockType = "CENTERING";
        }
    }
}

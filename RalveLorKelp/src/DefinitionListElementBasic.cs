/*
 * Definition-list block types: a list container, a term and a description. Each is a plain Block
 * that only sets its own tag for ToString and Description.
 */
namespace RalveLor.Kelp
{
    /// <summary>
    /// 定義リストブロック
    /// </summary>
    public class DefinitionBlock : Block
    {
        public DefinitionBlock() : base()
        {
            blockType = "DEFINITION";
        }
    }

    /// <summary>
    /// 定義リスト用用語ブロック
    /// </summary>
    public class DefinitionTermBlock : Block
    {
        public DefinitionTermBlock() : base()
        {
            blockType = "DEFINITIONTERM";
        }
    }

    /// <summary>
    /// 定義リスト記述用ブロック
    /// </summary>
    public class DefinitionDescriptionBlock : Block
    {
        public DefinitionDescriptionBlock() : base()
        {
            blockType = "DEFINITIONDESCR";
        }
    }


}

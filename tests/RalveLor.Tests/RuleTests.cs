/*
 * Pins down the rules the job tests rest on. These are how the importer treats escaped and
 * unmatched marks and outline commands, which lines SeparatorChecker accepts, and how
 * TemplateReplacement resolves level tags. They also check that the XHTML exporter parameter's
 * replacement table survives XmlSerializer, and what Block.AddChild accepts or refuses. The
 * importer tests go through Sample.Import, so they also replace the shared converter's loaded
 * block.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RalveLor.BuiltInExporter;
using RalveLor.Kelp;
using RalveLor.Kelp.Container;
using RalveLor.Kelp.Interface;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the importer's marks, separators, template tags, saved
/// replacement tables and the limits of Block.AddChild.
/// </summary>
public class RuleTests
{
    [Fact]
    public void ImporterKeepsEscapedAndUnmatchedMarksAsText()
    {
        // A backslash keeps the next character as text: \{ gives {, \\ gives \, and \e gives e. A
        // | with nothing open stays, an emphasis still open closes at line end, and ruby missing
        // its ) takes the text up to } as the reading.
        Block block = Sample.Import("!Doc\n\\{a\\} b| \\\\ +open\n{r(b}c\n:t\\erm|desc\n");

        Assert.Equal("@SECTION{@HEADING{Doc}@PARAGRAPH{{a} b| \\ @EMPHASIS{open}}@PARAGRAPH{@RUBY{r@BRACKET{b}}c}"
            + "@DEFINITION{@DEFINITIONTERM{term}@DEFINITIONDESCR{desc}}}", block.ToString());
    }

    [Fact]
    public void ImporterOutlineCommandsMoveBetweenLevels()
    {
        // *** goes three levels down, filling the two missing levels with anonymous sections. >>
        // opens a subsection inside Deep, and after << and <> Next becomes a sibling of Deep. *Top
        // returns to the first level.
        Block block = Sample.Import("!Doc\n***Deep\n>>Sub\n<<\n<>Next\n*Top\n");

        Assert.Equal("@SECTION{@HEADING{Doc}@SECTION{@SECTION{@SECTION{@HEADING{Deep}@SECTION{@HEADING{Sub}}}"
            + "@SECTION{@HEADING{Next}}}}@SECTION{@HEADING{Top}}}", block.ToString());
        // The block before Top is the outer anonymous section, and a file without a ! title line
        // gets an anonymous root.
        Assert.IsType<AnonemouseSectionBlock>(block.GetLastChild().GetPreviousBlock());
        Assert.IsType<AnonemouseSectionBlock>(Sample.Import("no title line\n"));
    }

    [Fact]
    public void SeparatorCheckerNeedsAWholeLineOfOnePattern()
    {
        var checker = new SeparatorChecker();

        // Fifteen dashes are too short; a trailing other character spoils a line; a failed check
        // clears LatestIdentifiedClass.
        Assert.False(checker.Check(new string('-', 15)));
        Assert.True(checker.Check("/_/_/_/_/_/_/_/_/"));
        Assert.Equal("slashUnder", checker.LatestIdentifiedClass);
        Assert.False(checker.Check(new string('-', 16) + "x"));
        Assert.Equal("", checker.LatestIdentifiedClass);
        Assert.Equal(new string('=', 16), checker.Separator("double"));
        // An unknown class gives an empty separator rather than an error.
        Assert.Equal("", checker.Separator("unknown"));
    }

    [Fact]
    public void TemplateTagsReadTheSectionLevels()
    {
        Block root = Sample.Import("!Doc\n*One\n**Two\n***Three\n****Four\n");
        Block four = root.GetLastChild().GetLastChild().GetLastChild().GetLastChild();
        var replacement = TemplateReplacement.Instance;
        replacement.SerialNo = 5;

        // With SerialNo 5, NO gives 5 and PREV/NEXT give 4 and 6. OUTLINE(n) with n ≥ 0 counts
        // from the top (0 is Doc, 2 is Two), while a negative n counts up from Four (-3 is One, -4
        // is Doc). A plain OUTLINE gives the block's own title, and the unknown X stays as
        // written.
        Assert.Equal("5 4 6 Doc Two Four One Doc ${X}", replacement.Replace(four,
            "${NO} ${NO(PREV)} ${NO(NEXT)} ${OUTLINE(0)} ${OUTLINE(2)} ${OUTLINE} ${OUTLINE(-3)} ${OUTLINE(-4)} ${X}"));
        Assert.Equal("出力する四つ上のレベルのアウトラインタイトル",
            replacement.Replacements.First(r => r.Tag == "OUTLINE(-4)").Description);
    }

    [Fact]
    public void ReplacementTableSurvivesXmlRoundTrip()
    {
        var serializer = new XmlSerializer(typeof(StandardXHTML11ExporterParam));
        var tables = new[] {
            new SerializableDictionary<string, string> { { "CSS", "a.css" }, { "MAIL", "" } },
            new SerializableDictionary<string, string>() };
        foreach (var table in tables)
        {
            var writer = new StringWriter();
            // The first table holds an empty value and the second is empty; both must read back
            // equal, with FilenameTemplate intact.
            serializer.Serialize(writer, new StandardXHTML11ExporterParam { Replacement = table, FilenameTemplate = "p${NO}.html" });

            var back = (StandardXHTML11ExporterParam)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(table, back.Replacement);
            Assert.Equal("p${NO}.html", back.FilenameTemplate);
        }
    }

    [Fact]
    public void AddChildKeepsEachBlocksLimits()
    {
        var ruby = new RubyBlock();
        // RubyBlock takes three children and refuses a fourth.
        Assert.True(ruby.AddChild(new Block()) && ruby.AddChild(new Block()) && ruby.AddChild(new Block()));
        Assert.False(ruby.AddChild(new Block()));

        var owned = new Block();
        var owner = new Block();
        owner.AddChild(owned);
        // A block already owned by another is refused until RemoveChilde frees it.
        Assert.False(new Block().AddChild(owned));
        Assert.True(owner.RemoveChilde(owned) && new Block().AddChild(owned));

        Assert.False(new SeparatorBlock().AddChild(new Block()));

        var list = new ListBlock();
        list.AddChild(new StringNode("a"));
        // ListBlock wraps a bare string node in a ListItemBlock.
        Assert.IsType<ListItemBlock>(list.GetFirstChild());

        var node = new StringNode("ab");
        // A StringNode merges another string node into its own text and refuses any other block.
        Assert.True(node.AddChild(new StringNode("cd")));
        Assert.False(node.AddChild(new Block()));
        Assert.Equal("abcd", node.Content);
    }
}

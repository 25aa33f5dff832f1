/*
 * Drives whole jobs of the program through the main window, its dialogs and the shared
 * CrossConverter.Instance. The jobs are listing converters and plugins, saving and reopening a
 * project, importing text into a block tree, filtering, and exporting to XHTML, text, description
 * and plugin XML. The forms work on the same singleton as these tests, so parameters, the loaded
 * block and the filtered block set in one test stay for the next. That is why several tests first
 * call Sample.Import, assign a Parameter or call ResetSetting. Inputs and output directories are
 * temporary ones from Sample, and controls are reached by name through Sample.Find and
 * Sample.MenuItem.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalveLor;
using RalveLor.BuiltInExporter;
using RalveLor.BuiltInFilter;
using RalveLor.Controls;
using RalveLor.Kelp;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Interface;
using Xunit;

/// <summary>
/// One test a job of the program, through the main window and the converters it uses.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The form reads and writes this same instance, so what a form changes, such as LoadedBlock
    /// after opening a project, can be checked through this field.
    /// </summary>
    readonly CrossConverter converter = CrossConverter.Instance;

    /// <summary>
    /// Returns the registered instance of a converter type, looking among exporters first and then
    /// among filters; First throws if neither holds one, so T must name a loaded exporter or
    /// filter.
    /// </summary>
    T Converter<T>() where T : class
    {
        return converter.Exporters.OfType<T>().FirstOrDefault() ?? converter.Filters.OfType<T>().First();
    }

    [Fact]
    public void StartListsBuiltInConvertersFiltersAndPlugin()
    {
        var form = new CrossConverterForm();
        // Keeps the text after the last dot of an item's ToString, so a full name like RalveLor.X
        // becomes X.
        Func<object, string> typeName = item => item.ToString().Split('.').Last();

        Assert.Equal("黒昆布", form.Text);
        Assert.Equal(new[] { "RalveLorTextImporter" },
            Sample.Find<ComboBox>(form, "cmbImporter").Items.Cast<object>().Select(typeName));
        // The exporter order is exact; the plugin exporter comes after the built-in ones, which
        // the XML export test below relies on when it picks the last entry.
        Assert.Equal(new[] { "StandardXHTML11Exporter", "RalveLorTextExporter", "RalveLorDescriptionExporter", "XMLExporter" },
            Sample.Find<ComboBox>(form, "cmbExporter").Items.Cast<object>().Select(typeName));
        // Sorted by type name, so only the set of passive filters is checked, not their order.
        Assert.Equal(new[] { "NyoFilter", "PericaFilter", "ReplaceStrTxtFilter" },
            Sample.Find<ListBox>(form, "lstPassiveFilters").Items.Cast<object>().Select(f => f.GetType().Name).OrderBy(n => n));
        Assert.StartsWith("[XMLExporter.dll]", (string)Sample.Find<ListBox>(form, "lstPlugins").Items[0]);

        // Puts a 64-byte zero-filled native.dll beside the program's assembly; a fresh KelpPlugins
        // is still expected to count one plugin, so a file that is not a .NET assembly must not be
        // counted or make the scan throw.
        string native = Path.Combine(Path.GetDirectoryName(typeof(KelpPlugins).Assembly.Location), "native.dll");
        File.WriteAllBytes(native, new byte[64]);
        try
        {
            Assert.Equal(1, new KelpPlugins().Count);
        }
        finally
        {
            // Deleted in finally, even when the assertion fails, so later plugin scans never meet
            // the bad file.
            File.Delete(native);
        }
    }

    /// <summary>
    /// Saves a project with changed exporter and filter settings and active filters, clears those
    /// values, then reopens it through the constructor Program uses for a command-line argument.
    /// </summary>
    [Fact]
    public void SavedProjectOpensWithItsSettingsFiltersAndInput()
    {
        string input = Sample.Write("!Doc\nA。\n");
        // The tab on a rule line separates the text to find from its replacement.
        string rules = Sample.Write("A\tB\n", "ReplaceStr.txt");
        string project = Path.Combine(Sample.NewDir(), "p.xcp");
        var xhtml = Converter<StandardXHTML11Exporter>();
        var replace = Converter<ReplaceStrTxtFilter>();
        var nyo = Converter<NyoFilter>();

        var form = new CrossConverterForm();
        Sample.Find<TextBox>(form, "txtInFilename").Text = input;
        Sample.Find<TextBox>(form, "txtOutFilename").Text = "out";
        xhtml.Parameter = new StandardXHTML11ExporterParam { FileBindingLevel = 2 };
        replace.Parameter = new ReplaceStrTxtFilterParameter { ReplaceStrTxtFile = rules };
        Sample.Find<FilterSelector>(form, "filterSelector").Activate(new IKelpFilter[] { replace, nyo });
        Assert.True(form.SaveProject(project));

        // Resetting here means the checks below pass only if opening the project restores these
        // values and imports the input again.
        xhtml.Parameter = new StandardXHTML11ExporterParam();
        replace.Parameter = new ReplaceStrTxtFilterParameter();
        converter.LoadedBlock = null;

        var opened = new CrossConverterForm(project);
        Assert.Equal(2, xhtml.TypedParameter.FileBindingLevel);
        Assert.Equal("out", Sample.Find<TextBox>(opened, "txtOutFilename").Text);
        Assert.Equal(rules, replace.TypedParameter.ReplaceStrTxtFile);
        // Both the filters and their order must come back.
        Assert.Equal(new IKelpFilter[] { replace, nyo }, Sample.Find<FilterSelector>(opened, "filterSelector").ActiveFilters());
        Assert.Equal("@SECTION{@HEADING{Doc}@PARAGRAPH{A。}}", converter.LoadedBlock.ToString());
        // The outline's top node shows the input file path.
        Assert.Equal(input, Sample.Find<TreeView>(opened, "treeOutline").Nodes[0].Text);
    }

    [Fact]
    public void ImporterBuildsTheBlockTree()
    {
        // The first line before !Doc is dropped. ! gives the document heading and * a subsection;
        // 「」 gives a serif span, {base(reading)} ruby, +…| emphasis and -…| weakening. - and --
        // give nested list items, |*h|x| a table row with a header cell, :term|desc a definition,
        // and 16 dashes a separator.
        Block block = Sample.Import("ignored\n!Doc\n*One\nSay 「hi」 {漢字(かんじ)} +em| -weak|.\n-a\n--b\n|*h|x|\n:term|desc\n----------------\n*Two\n");

        Assert.Equal("@SECTION{@HEADING{Doc}@SECTION{@HEADING{One}"
            + "@PARAGRAPH{Say @SERIF{「hi」} @RUBY{漢字@BRACKET{かんじ}} @EMPHASIS{em} @WEAKEN{weak}.}"
            + "@LIST{@LISTITEM{a}@LIST{@LISTITEM{b}}}@TABLE{@TABLEROW{@TABLEHEADERCELL{h}@TABLECELL{x}}}"
            + "@DEFINITION{@DEFINITIONTERM{term}@DEFINITIONDESCR{desc}}@SEPARATOR{}}@SECTION{@HEADING{Two}}}",
            block.ToString());
        // Root's first child is the heading Doc, the next block is section One, and its last child
        // is the dash separator, whose class is single.
        Assert.Equal("single", block.GetFirstChild().GetNextBlock().GetLastChild().ClassName);
    }

    [Fact]
    public void SelectingANodeShowsItsDescriptionInTheViewer()
    {
        var form = new CrossConverterForm();
        // The form must be shown for a node selection to open the viewer.
        form.Show();
        Sample.Find<TextBox>(form, "txtInFilename").Text = Sample.Write("!Doc\nA\n");
        Sample.Find<Button>(form, "btnLoadInFile").PerformClick();
        var tree = Sample.Find<TreeView>(form, "treeOutline");

        // Under the top node, which shows the input file, the first child is the document's
        // section, so the viewer should describe that section with four spaces per level.
        tree.SelectedNode = tree.Nodes[0].Nodes[0];

        // Found by title among open forms; Last takes the newest one.
        Form viewer = Application.OpenForms.Cast<Form>().Last(f => f.Text == "ビューアー");
        string nl = Environment.NewLine;
        Assert.Equal("@SECTION{" + nl + "    @HEADING{" + nl + "        \"Doc\"" + nl + "    }" + nl
            + "    @PARAGRAPH{" + nl + "        \"A\"" + nl + "    }" + nl + "}" + nl, viewer.Controls[0].Text);
        // The viewer is placed directly under the main window.
        Assert.Equal(form.Bottom, viewer.Top);
        // Closing both keeps a stale viewer out of later OpenForms lookups.
        viewer.Close();
        form.Close();
    }

    [Fact]
    public void FiltersRunInOrderOnACopy()
    {
        // The Nyo and Perica filters act on the paragraph text: 円 becomes ペリカ and にょ is added
        // before 。.
        Sample.Import("!Doc\n100円です。\n");

        Assert.True(converter.FilterBlock(new IKelpFilter[] { Converter<NyoFilter>(), Converter<PericaFilter>() }));

        // The filtered copy changes while LoadedBlock keeps the imported text.
        Assert.Equal("@SECTION{@HEADING{Doc}@PARAGRAPH{100ペリカですにょ。}}", converter.FilterdBlock.ToString());
        Assert.Equal("@SECTION{@HEADING{Doc}@PARAGRAPH{100円です。}}", converter.LoadedBlock.ToString());
        // A filter that fails makes FilterBlock return false, even with another filter after it.
        Assert.False(converter.FilterBlock(new IKelpFilter[] { new FailingFilter(), Converter<NyoFilter>() }));
    }

    /// <summary>
    /// Reports failure for every string node through the replaceExecute hook; a new Guid gives it
    /// an id of its own.
    /// </summary>
    class FailingFilter : StandardStringNodeReplaceFilter
    {
        public FailingFilter() : base("fail", Guid.NewGuid()) { }
        protected override bool replaceExecute(StringNode node) { return false; }
    }

    [Fact]
    public void ReplaceStrTxtAppliesItsRulesInFileOrder()
    {
        // The cast holds only if GetFilterById maps this fixed Guid to the ReplaceStrTxtFilter.
        var filter = (ReplaceStrTxtFilter)converter.GetFilterById(new Guid("{FDB9FB68-76D3-4c86-BA50-3D65F833B60E}"));
        filter.Parameter = new ReplaceStrTxtFilterParameter { ReplaceStrTxtFile = Sample.Write("cat\tdog\nno tab here\ndog\tbird\n") };
        Sample.Import("!Doc\ncat, no tab here\n");

        converter.FilterBlock(new IKelpFilter[] { filter });

        // Rules run in file order, so cat becomes dog and then dog becomes bird; the line without
        // a tab is no rule, so its words stay in the text.
        Assert.Equal("@SECTION{@HEADING{Doc}@PARAGRAPH{bird, no tab here}}", converter.FilterdBlock.ToString());
    }

    [Fact]
    public void ReplaceStrTxtWithoutItsFileLeavesTextForTheNextFilter()
    {
        var filter = Converter<ReplaceStrTxtFilter>();
        // A fresh empty directory means the rules file is missing; the filter must not stop the
        // chain, so NyoFilter still adds にょ to the unchanged text.
        filter.Parameter = new ReplaceStrTxtFilterParameter { ReplaceStrTxtFile = Path.Combine(Sample.NewDir(), "ReplaceStr.txt") };
        Sample.Import("!Doc\ncat。\n");

        converter.FilterBlock(new IKelpFilter[] { filter, Converter<NyoFilter>() });

        Assert.Equal("@SECTION{@HEADING{Doc}@PARAGRAPH{catにょ。}}", converter.FilterdBlock.ToString());
    }

    [Fact]
    public void FilterSettingDialogAppliesAndRevertsTheParameter()
    {
        var filter = Converter<ReplaceStrTxtFilter>();
        var dialog = new FilterSetting(filter);
        var fileBox = Sample.Find<TextBox>(dialog, "txtFilename");

        fileBox.Text = "rules.txt";
        // Apply copies the text box into the shared filter's parameter.
        dialog.Apply();
        Assert.Equal("rules.txt", filter.TypedParameter.ReplaceStrTxtFile);

        // Revert sets the text box back to ReplaceStr.txt, and OK then writes that value to the
        // filter.
        dialog.Revert();
        Assert.Equal("ReplaceStr.txt", fileBox.Text);
        dialog.OK();
        Assert.Equal("ReplaceStr.txt", filter.TypedParameter.ReplaceStrTxtFile);
    }

    [Fact]
    public void FilterSettingDialogShowsAParameterLoadedAfterIt()
    {
        // A new filter, so settings left on the shared instance by other tests play no part.
        var filter = new ReplaceStrTxtFilter();
        var dialog = new FilterSetting(filter);
        string rules = Path.Combine(Sample.NewDir(), "rules.txt");

        // Set after the dialog is built; the text box must follow this assignment, and OK must
        // keep it rather than the value present at construction.
        filter.Parameter = new ReplaceStrTxtFilterParameter { ReplaceStrTxtFile = rules };

        Assert.Equal(rules, Sample.Find<TextBox>(dialog, "txtFilename").Text);
        dialog.OK();
        Assert.Equal(rules, filter.TypedParameter.ReplaceStrTxtFile);
    }

    [Fact]
    public void MenuFilterApplyShowsTheFilteredTree()
    {
        var form = new CrossConverterForm();
        Sample.Find<TextBox>(form, "txtInFilename").Text = Sample.Write("!Doc\nA。\n");
        Sample.Find<FilterSelector>(form, "filterSelector").Activate(Converter<NyoFilter>());

        Sample.MenuItem(form, "mnuImportImport").PerformClick();
        Sample.MenuItem(form, "mnuFilterApply").PerformClick();

        TreeNode root = Sample.Find<TreeView>(form, "treeOutline").Nodes[0];
        // After filtering, the outline shows the filtered tree, marked by an [F] prefix on its top
        // node.
        Assert.StartsWith("[F]", root.Text);
        // Nodes[0] is the section and Nodes[1] the paragraph after its heading.
        Assert.Equal("PARAGRAPH(Aにょ。)", root.Nodes[0].Nodes[1].Text);
    }

    [Fact]
    public void XhtmlExportWritesOneLinkedFilePerSection()
    {
        var exporter = Converter<StandardXHTML11Exporter>();
        // Resets the setting panel so edits from earlier tests are gone before the footer gains a
        // next-link tag and grid row 2 is set to CSS = b.css.
        exporter.GetConverterSetting().ResetSetting();
        var setting = (Control)exporter.GetConverterSetting();
        Sample.Find<TextBox>(setting, "txtFooterPrototype").Text += "${XHTMLHREF(OUTLINE(NEXT))}";
        var replacements = Sample.Find<DataGridView>(setting, "dgReplacement");
        replacements.Rows[2].SetValues("CSS", "b.css");
        // Each of the two sections under Doc goes to its own file_N.html; the & < > in the second
        // heading must come out escaped in the link text.
        Sample.Import("!Doc\n*One\nA\n*Two & <b>\nB\n");
        string dir = Sample.NewDir();

        converter.ApplyExporterParameter(exporter, dir);
        Assert.True(converter.ExportBlock(exporter));

        string first = File.ReadAllText(Path.Combine(dir, "file_1.html"));
        string second = File.ReadAllText(Path.Combine(dir, "file_2.html"));
        Assert.Contains("<title>Doc One - </title>", first);
        Assert.Contains("href=\"b.css\"", first);
        Assert.Contains("<a href=\"file_2.html\">Two &amp; &lt;b&gt;</a>", first);
        Assert.Contains("<link rel=\"next\" href=\"file_2.html\"/>", first);
        Assert.Contains("<h1 id=\"h\">Doc</h1>\r\n<div class=\"Chapter\">\r\n<h2 id=\"h_1\">One</h2>\r\n<p>A</p>\r\n</div>\r\n</div>\r\n", first);
        Assert.Contains("<a href=\"file_2.html\">| 次へ</a>", first);
        Assert.Contains("<link rel=\"prev\" href=\"file_1.html\"/>", second);
        Assert.Contains("<a href=\"file_1.html\">前へ |</a>", second);
        // The last page has no next link and no 次へ footer link.
        Assert.DoesNotContain("rel=\"next\"", second);
        Assert.DoesNotContain("次へ", second);
        // Only the two section files are written.
        Assert.Equal(2, Directory.GetFiles(dir).Length);
    }

    [Fact]
    public void TextExportReadsBackAsTheSameTree()
    {
        Block imported = Sample.Import("!Doc\n*One\nSay {漢字(かんじ)} +em| \\{x\\}-y.\n-a\n--b\n+c\n|*h|x|\n----------------\n**Sub\n");
        var exporter = Converter<RalveLorTextExporter>();
        string file = Path.Combine(Sample.NewDir(), "out.txt");

        converter.ApplyExporterParameter(exporter, file);
        Assert.True(converter.ExportBlock(exporter));

        // The text exporter's output, imported again, must give the same tree for every mark in
        // this input, escaped braces included.
        Assert.Equal(imported.ToString(), Sample.Import(File.ReadAllText(file)).ToString());
    }

    [Fact]
    public void DescriptionExportWritesTheIndentedTree()
    {
        Sample.Import("!Doc\nA\n");
        var exporter = Converter<RalveLorDescriptionExporter>();
        string file = Path.Combine(Sample.NewDir(), "out.txt");

        converter.ApplyExporterParameter(exporter, file);
        Assert.True(converter.ExportBlock(exporter));

        string nl = Environment.NewLine;
        // Same nested form as the viewer shows, but indented with tabs instead of four spaces.
        Assert.Equal("@SECTION{" + nl + "\t@HEADING{" + nl + "\t\t\"Doc\"" + nl + "\t}" + nl
            + "\t@PARAGRAPH{" + nl + "\t\t\"A\"" + nl + "\t}" + nl + "}" + nl, File.ReadAllText(file));
    }

    [Fact]
    public void PluginXmlExportWritesTheTreeWithItsStylesheet()
    {
        var form = new CrossConverterForm();
        var exporters = Sample.Find<ComboBox>(form, "cmbExporter");
        // The last exporter is the XMLExporter plugin, going by the list order checked above; its
        // XSLTFilename box sits in the plugin's panel inside panelExportSetting.
        exporters.SelectedIndex = exporters.Items.Count - 1;
        Sample.Find<ComboBox>(Sample.Find<Panel>(form, "panelExportSetting"), "XSLTFilename").Text = "view.xsl";
        string file = Path.Combine(Sample.NewDir(), "out.xml");
        Sample.Find<TextBox>(form, "txtOutFilename").Text = file;
        Sample.Find<TextBox>(form, "txtInFilename").Text = Sample.Write("!Doc\nA&B\n");

        Sample.MenuItem(form, "mnuImportImport").PerformClick();
        Sample.MenuItem(form, "mnuExportExport").PerformClick();

        // The file must carry a stylesheet line naming view.xsl, and & in the text must be written
        // as &amp;.
        Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<?xml-stylesheet type=\"text/xsl\" href=\"view.xsl\"?>"
            + "\r\n<Root type=\"SectionBlock\"><SectionHeadingBlock>Doc</SectionHeadingBlock>"
            + "\r\n\t<ParagraphBlock>A&amp;B</ParagraphBlock>\r\n</Root>", File.ReadAllText(file));
    }
}

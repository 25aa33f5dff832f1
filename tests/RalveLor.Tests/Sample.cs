using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RalveLor;
using RalveLor.Kelp;

/// <summary>
/// Temporary files and lookups shared by the tests.
/// </summary>
static class Sample
{
    public static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ralvelor-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Write(string text, string name = "in.txt")
    {
        string file = Path.Combine(NewDir(), name);
        File.WriteAllText(file, text, Encoding.UTF8);
        return file;
    }

    /// <summary>Imports the text through the built-in importer, as the import tab does.</summary>
    public static Block Import(string text)
    {
        var converter = CrossConverter.Instance;
        var importer = converter.Importers.First();
        converter.ApplyImporterParameter(importer, Write(text), "UTF-8");
        converter.ImportBlock(importer);
        return converter.LoadedBlock;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    /// <summary>An item of a menu of the main window's menu strip.</summary>
    public static ToolStripItem MenuItem(Control form, string name)
    {
        return Find<MenuStrip>(form, "mnuMain").Items.OfType<ToolStripMenuItem>()
            .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).First(item => item.Name == name);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RalveLor.Kelp.ClassBase;

namespace RalveLor.Kelp.Interface {
    /// <summary>
    /// Converter's settings combined into one control
    /// </summary>
    public interface IKelpConverterSettings {
        /// <summary>
        /// Get control
        /// </summary>
        /// <returns></returns>
        Control GetSettingControle();

        /// <summary>
        /// Applying inner parameter from controle
        /// </summary>
        bool ApplySetting();

        /// <summary>
        /// Resetting inner parameter from controle
        /// </summary>
        bool ResetSetting();

        /// <summary>
        /// Update controle from parameter.
        /// </summary>
        bool UpdateControle();
    }

    /// <summary>
    /// Kelp viewer and editor interface
    /// </summary>
    public interface IKelpEditor : IKelpViewer {
        /// <summary>
        /// Write back controle's info to the block you have shown
        /// </summary>
        /// <returns></returns>
        bool ApplyEdit();

        /// <summary>
        /// Revert editing
        /// </summary>
        /// <returns></returns>
        bool RevertEdit();

        /// <summary>
        /// Editing block and it should be written back.
        /// </summary>
        bool Edited { get; }
    }

    /// <summary>
    /// KelpExporter interface
    /// </summary>
    public interface IKelpExporter {
        /// <summary>
        /// Exporter's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Exporter's GUID
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// If this value is true, passing file path points to de destination directory.
        /// </summary>
        bool ExportToFolder { get; }

        /// <summary>
        /// Filterable extension list
        /// </summary>
        string SelecterFilter { get; }

        /// <summary>
        /// Parameter object
        /// </summary>
        ExportParameter Parameter { get; set; }

        /// <summary>
        /// Parse and write to somewhere
        /// </summary>
        /// <returns>
        /// If it succeeds, returns true, if not returns false, and throws exception sometimes
        /// </returns>
        bool Export(Block topLevelBlock);

        /// <summary>
        /// Setting control
        /// </summary>
        /// <returns></returns>
        IKelpConverterSettings GetConverterSetting();

        /// <summary>
        /// Being notified progression
        /// </summary>
        event ProgressNotifyDelegate OnProgressChange;
    }

    /// <summary>
    /// Filter plugin
    /// </summary>
    public interface IKelpFilter {
        /// <summary>
        /// Filter's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Filter's GUID
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// Parameter object
        /// </summary>
        FilterParameter Parameter { get; set; }

        /// <summary>
        /// Filter!
        /// </summary>
        /// <returns></returns>
        bool Filter(Block topLevelBlock);

        /// <summary>
        /// Setting control
        /// </summary>
        /// <returns></returns>
        IKelpConverterSettings GetConverterSetting();

        /// <summary>
        /// Being notified progression
        /// </summary>
        event ProgressNotifyDelegate OnProgressChange;
    }

    /// <summary>
    /// Kelp parser Plugin interface
    /// </summary>
    public interface IKelpImporter {
        /// <summary>
        /// Importer's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Importer's GUID
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// Filterable extension list
        /// </summary>
        string SelecterFilter { get; }

        /// <summary>
        /// Parameter object
        /// </summary>
        ImportParameter Parameter { get; set; }

        /// <summary>
        /// Parse whole file ( Heavy )
        /// </summary>
        /// <returns>
        /// Parsed block included blocks
        /// </returns>
        Block Parse();

        /// <summary>
        /// Returns the importer's settings panel, used the same way as for exporters and filters.
        /// </summary>
        IKelpConverterSettings GetConverterSetting();
        /// <summary>
        /// Raised as parsing moves forward, with progress, a visibility flag and a message.
        /// </summary>
        event ProgressNotifyDelegate OnProgressChange;
    }

    /// <summary>
    /// Indicate that this importer can do partial parse
    /// </summary>
    public interface IKelpPartialImporter {
        /// <summary>
        /// test whether the block type is parseable.
        /// </summary>
        /// <param name="code">block type or importer type ID</param>
        /// <returns>If it returns true, the block type is parseable.</returns>
        bool IsPartialImportable(string code);

        /// <summary>
        /// Parse block's body.
        /// </summary>
        /// <param name="lines">All the lines of a file</param>
        /// <param name="startLine">Block start line</param>
        /// <param name="endLine">Block end line</param>
        /// <param name="caller">Parser which called this method</param>
        /// <returns>Parsed block included blocks</returns>
        Block PartialParse(string[] lines, int startLine, int endLine, IKelpImporter caller);
    }

    /// <summary>
    /// Plugin interface
    /// </summary>
    public interface IKelpPlugin {
        /// <summary>
        /// Plugin description
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Plugin version
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Plugin copyright
        /// </summary>
        string Copyright { get; }

        /// <summary>
        /// land of parser
        /// </summary>
        IList<IKelpImporter> Importers {
            get;
        }

        /// <summary>
        /// land of Exporter
        /// </summary>
        IList<IKelpExporter> Exporters {
            get;
        }

        /// <summary>
        /// Filters
        /// </summary>
        IList<IKelpFilter> Filters {
            get;
        }
    }

    /// <summary>
    /// Progress delegate
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="visibility"></param>
    /// <param name="message"></param>
    public delegate void ProgressNotifyDelegate(float progress,bool visibility, string message);

    /// <summary>
    /// Kelp Viewer interface
    /// </summary>
    public interface IKelpViewer {
        /// <summary>
        /// Viewer's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Viewer's GUID
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// Passing block and viewing it
        /// </summary>
        /// <param name="block"></param>
        bool ShowBlock(RalveLor.Kelp.Block block);

        /// <summary>
        /// Returns control to integrate into application
        /// </summary>
        System.Windows.Forms.Control GetControl();

        /// <summary>
        /// Returns a form holding the control
        /// </summary>
        System.Windows.Forms.Form GetForm();

        /// <summary>
        /// Control prepared
        /// </summary>
        bool ControlPrepared { get; }

        /// <summary>
        /// Form prepared
        /// </summary>
        bool FormPrepared { get; }

    }
}

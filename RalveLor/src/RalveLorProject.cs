/*
 * Saves a project as one text file of four XML documents, each followed by a separator: converter
 * IDs, import parameters, export parameters, then the filter project. Load splits the file on the
 * same separator, finds converters by ID through CrossConverter.Instance, and deserializes their
 * parameters using the live converter's parameter type. It then relinks the filters. Both methods
 * print any caught exception's message to the console and return false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Interface;

namespace RalveLor
{
	public class RalveLorProject
	{
		/// <summary>
		/// Because every section is followed by this line, a saved file splits into five pieces,
		/// the last one empty. Load reads pieces 0 to 3.
		/// </summary>
		const string separator = "\x3C!-- MULTIFILE-XML-SEPARATOR -->\r\n";
		
		public RalveLorProject()
		{
			this.FilterProject = new RalveLorFilterProject();
		}
		
		public IKelpImporter ActiveImporter { get; set; }
		public IKelpExporter ActiveExporter { get; set; }
		/// <summary>
		/// Only Load sets these; Save reads parameters straight from the active importer and
		/// exporter instead.
		/// </summary>
		[XmlIgnore] public ImportParameter ImportParam { get; private set; }
		[XmlIgnore] public ExportParameter ExportParam { get; private set; }
		public RalveLorFilterProject FilterProject { get; set; }
		
		/// <summary>
		/// プロジェクトを保存する
		/// </summary>
		public bool Save( string filename )
		{
			var sb = new StringBuilder();
			try
			{
				var projSave = new RalveLorProjectValue();
				// Both converters must be set; a null one throws inside the try, so Save returns
				// false.
				projSave.Importer = this.ActiveImporter.ID;
				projSave.Exporter = this.ActiveExporter.ID;
				
				var importParam = this.ActiveImporter.Parameter;
				var exportParam = this.ActiveExporter.Parameter;
				
				// The writer appends into sb, so serializer output and separators interleave in
				// order.
				StringWriter sw = new StringWriter(sb);
				
				var serializer = new XmlSerializer(projSave.GetType());
				serializer.Serialize(sw, projSave);
				sb.Append(RalveLorProject.separator);
				
				// Serializing by runtime type writes subclass fields; Load reads them back using
				// the matching importer's parameter type.
				serializer = new XmlSerializer(importParam.GetType());
				serializer.Serialize(sw, importParam);
				sb.Append(RalveLorProject.separator);
				
				serializer = new XmlSerializer(exportParam.GetType());
				serializer.Serialize(sw, exportParam);
				sb.Append(RalveLorProject.separator);
				
				serializer = new XmlSerializer(this.FilterProject.GetType());
				serializer.Serialize(sw, this.FilterProject);
				sb.Append(RalveLorProject.separator);
				
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			
			// The write is outside the try, so file errors propagate instead of returning false.
			File.WriteAllText( filename, sb.ToString() );
			return true;
		}
		
		/// <summary>
		/// プロジェクトの読み込み
		/// </summary>
		public bool Load( string filename )
		{
			if( false == File.Exists(filename) )
			{
				return false;
			}
			
			var cont = File.ReadAllText( filename );
			// With StringSplitOptions.None, empty pieces are kept in position. A file with fewer
			// than four pieces throws on indexing, which is caught and returns false.
			var strs = cont.Split(new string[]{ RalveLorProject.separator }, System.StringSplitOptions.None );

			try
			{	
				var projSave = this.deserializeObject( typeof(RalveLorProjectValue), strs[0] ) as RalveLorProjectValue;
				
				var imp = CrossConverter.Instance.GetImporterById( projSave.Importer );
				// An unknown importer ID leaves ActiveImporter and ImportParam as they were, yet
				// Load still returns true.
				if( imp != null )
				{
					this.ActiveImporter = imp;
					this.ImportParam = this.deserializeObject( imp.Parameter.GetType(), strs[1] ) as ImportParameter;
				}
				
				var exp = CrossConverter.Instance.GetExporterById( projSave.Exporter );
				if( exp != null )
				{
					this.ActiveExporter = exp;
					this.ExportParam = this.deserializeObject( exp.Parameter.GetType(), strs[2] ) as ExportParameter;
				}
				
				var proj = this.deserializeObject( typeof(RalveLorFilterProject) , strs[3] ) as RalveLorFilterProject;
				// This only relinks descriptors to live filters; stored parameters reach the
				// filters only through UpdateAllParameter.
				proj.FindAllFilterObject( CrossConverter.Instance.Filters );
				this.FilterProject = proj;
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			
			return true;
		}
		
		public object deserializeObject( Type paramType, string serialized )
		{
			var serializer = new XmlSerializer(paramType);
			    
			var document = new XmlDocument();
			// With no resolver, external DTDs and entities named in the text are not fetched.
			document.XmlResolver = null;
			document.PreserveWhitespace = true;   // 空白青海を保存する
			document.LoadXml( serialized);

			// Reading from the root element hands the serializer just the serialized object.
			var reader = new XmlNodeReader( document.DocumentElement );
			return serializer.Deserialize( reader );
		}
		
		// フィルタ保存用の構造体
		[Serializable]
		public class RalveLorProjectValue
		{
			public Guid Importer { get; set; }
			public Guid Exporter { get; set; }
		}
	}
}

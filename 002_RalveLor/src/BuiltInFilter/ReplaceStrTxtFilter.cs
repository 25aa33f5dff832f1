using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RalveLor.Kelp;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Interface;

namespace RalveLor.BuiltInFilter
{
	/// <summary>
	/// ReplaceStr.txtのフィルタ。ひたすらに単純な置き換えをする
	/// </summary>
	public class ReplaceStrTxtFilter : StringNodeReplaceFilter<ReplaceStrTxtFilterParameter>
	{
		private ReplaceStrTxtFilterSettings settings = null;	
		
		/// <summary>
		/// The GUID identifies this filter in saved projects; the default parameter points to
		/// ReplaceStr.txt by a relative name.
		/// </summary>
		public ReplaceStrTxtFilter()
			: base( "ReplaceStr.txtフィルター", new Guid("{FDB9FB68-76D3-4c86-BA50-3D65F833B60E}"),
			       new ReplaceStrTxtFilterParameter() )
		{
			
		}
		
		public override IKelpConverterSettings GetConverterSetting ()
		{
			if( this.settings == null )
			{
				// One settings panel is built on first request and reused, so its edits persist
				// between openings.
				this.settings = new ReplaceStrTxtFilterSettings(this);
			}
			
			return this.settings;
		}
	}
	
	/// <summary>
	/// ReplaceStr.txtの設定を示す構造体
	/// </summary>
	public class ReplaceStrTxtFilterParameter : FilterParameter
	{
		public ReplaceStrTxtFilterParameter()
		{
			// The default name is relative, so it resolves against the current directory at use.
			this.ReplaceStrTxtFile = "ReplaceStr.txt";
		}
		
		public string ReplaceStrTxtFile { get; set; }
	}
}

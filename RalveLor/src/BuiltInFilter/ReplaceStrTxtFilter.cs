/*
 * Reads tab-separated replacement rules from a configurable file in preprocess, then applies them
 * in file order to the content of each string node. The settings panel is created lazily by
 * GetConverterSetting, and ParameterUpdated refreshes it when the parameter is replaced.
 */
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
		/// <summary>
		/// This stays null until GetConverterSetting first runs, so ParameterUpdated has no panel
		/// to refresh before then.
		/// </summary>
		private ReplaceStrTxtFilterSettings settings = null;	
		
		public ReplaceStrTxtFilter()
			: base( "ReplaceStr.txtフィルター", new Guid("{FDB9FB68-76D3-4c86-BA50-3D65F833B60E}"),
			       new ReplaceStrTxtFilterParameter() )
		{
			
		}
		
		public override IKelpConverterSettings GetConverterSetting ()
		{
			if( this.settings == null )
			{
				this.settings = new ReplaceStrTxtFilterSettings(this);
			}
			
			return this.settings;
		}

		/// <summary>
		/// パラメータが差し替えられたら設定パネルの表示も更新する
		/// </summary>
		protected override void ParameterUpdated()
		{
			if( this.settings != null )
			{
				this.settings.UpdateControle();
			}
		}

		/// <summary>
		/// 置き換え規則の一覧（ファイルに書かれた順）
		/// </summary>
		protected List<KeyValuePair<string, string>> rules;

		protected override bool preprocess()
		{
			// ReplaceStr.txtは一行に一規則、置き換える文字列とタブと置き換え後の文字列。
			// タブの無い行と、置き換える文字列が空の行は規則ではない。ファイルが無いときは何も置き換えない。
			rules = new List<KeyValuePair<string, string>>();
			if( File.Exists( this.TypedParameter.ReplaceStrTxtFile ) )
			{
				foreach( string line in File.ReadAllLines( this.TypedParameter.ReplaceStrTxtFile, Encoding.UTF8 ) )
				{
					int tab = line.IndexOf( '\t' );
					// A check of tab > 0 rejects both a line with no tab (-1) and a line starting
					// with a tab (an empty key, which string.Replace would reject). For
					// "abc\tx\ty", the key is "abc" and the value is "x\ty", so only the first tab
					// splits.
					if( tab > 0 )
					{
						rules.Add( new KeyValuePair<string, string>( line.Substring( 0, tab ), line.Substring( tab + 1 ) ) );
					}
				}
			}
			return base.preprocess();
		}

		protected override bool replaceExecute( StringNode node )
		{
			// The rules list is filled by preprocess, which must run first. Rules apply in
			// sequence, so later rules see earlier output: with a→b then b→c, "a" becomes "c".
			foreach( var rule in rules )
			{
				node.Content = node.Content.Replace( rule.Key, rule.Value );
			}
			return true;
		}
	}
	
	/// <summary>
	/// ReplaceStr.txtの設定を示す構造体
	/// </summary>
	public class ReplaceStrTxtFilterParameter : FilterParameter
	{
		public ReplaceStrTxtFilterParameter()
		{
			// This is a relative path, so File.Exists resolves it against the process working
			// directory.
			this.ReplaceStrTxtFile = "ReplaceStr.txt";
		}
		
		public string ReplaceStrTxtFile { get; set; }
	}
}

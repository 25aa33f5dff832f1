/*
 * Scans the DLLs in the executing assembly's folder when constructed. It instantiates every
 * public, non-abstract class implementing IKelpPlugin and enumerates them in discovery order.
 * Files that are not managed assemblies, or whose types fail to load, are skipped silently. Any
 * other exception, including one from a plugin constructor, propagates out of the constructor.
 */
using System;
using System.IO;
using System.Reflection;
using RalveLor.Kelp.Interface;
using System.Collections;
using System.Collections.Generic;

namespace RalveLor
{
	/// <summary>
	/// カレントフォルダにあるdllからプラグインを抽出する
	/// </summary>
	public class KelpPlugins : IEnumerable<IKelpPlugin>
	{
		private List<IKelpPlugin> plugins;
		
		public KelpPlugins()
		{
			this.plugins = new List<IKelpPlugin>();
			
			// カレントディレクトリにあるdllすべてに対して
			var dir = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			// The folder searched is the one holding the executing assembly, not the process
			// working directory.
			var files = Directory.GetFiles(dir, "*.dll");
			
			string pluginInterfaceName = typeof(IKelpPlugin).FullName;
			foreach( var file in files )
			{
				// ネイティブのdllや、依存先の欠けたdllは読み飛ばす
				try
				{
					// ファイルを開いて
					var asm = Assembly.LoadFrom(file);
				
					// すべての型を探索し
					foreach( var type in asm.GetTypes() )
					{
						// IKelpPluginインターフェースを継承してるクラスがあったら
						if( type.IsClass && type.IsPublic && false == type.IsAbstract && type.GetInterface( pluginInterfaceName ) != null )
						{
							// インスタンスを作る
							var plg = System.Activator.CreateInstance( type ) as IKelpPlugin;
							// CreateInstance uses the parameterless constructor, so a plugin class
							// without one throws here and aborts the whole scan.
							this.plugins.Add( plg );
						}
					}
				}
				catch( BadImageFormatException )
				{
				}
				catch( ReflectionTypeLoadException )
				{
				}
			}
		}
		
		/// <summary>
		/// プラグインの数
		/// </summary>
		public int Count 
		{ 
			get { return this.plugins.Count; } 
		}
		
		public IEnumerator<IKelpPlugin> GetEnumerator()
		{
			foreach( var inf in this.plugins )
			{
				yield return inf;
			}
		}
		
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			foreach( var inf in this.plugins )
			{
				yield return inf;
			}
		}
	}
}

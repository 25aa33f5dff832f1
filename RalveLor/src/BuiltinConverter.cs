/*
 * Fills caller-supplied lists with the built-in importers, filters and exporters, adding them in
 * the order written here. Each call constructs new instances and appends them without checking for
 * existing entries.
 */
using System.Collections.Generic;
using RalveLor.Kelp.Interface;
using RalveLor.BuiltInImporter;
using RalveLor.BuiltInFilter;
using RalveLor.BuiltInExporter;

namespace RalveLor
{
	/// <summary>
	/// 標準で搭載される変換器の構築を行うためのヘルパークラス
	/// </summary>
	public static class BuiltInConverter
	{
		/// <summary>
		/// 標準で搭載されるインポート用の変換器をリストに追加
		/// </summary>
		public static void RegistorImporters( IList<IKelpImporter> list )
		{
			list.Add( new RalveLorTextImporter() );     // 標準テキストインポータ
		}
		
		/// <summary>
		/// 標準で搭載される変換その用の変換器をリストに追加
		/// </summary>
		public static void RegistorFilters( IList<IKelpFilter> list )
		{
			// Calling this twice on the same list adds a second instance of each filter.
			list.Add( new NyoFilter() );    // にょフィルタ
			list.Add( new PericaFilter() );  // ペリカフィルタ
			list.Add( new ReplaceStrTxtFilter() );  // ReplaceStr.txtフィルタ
		}
		
		/// <summary>
		/// 標準で搭載されるエクスポート用の変換器をリストに追加
		/// </summary>
		public static void RegistorExporters( IList<IKelpExporter> list )
		{
			list.Add( new StandardXHTML11Exporter() );    // 標準のXHTMLエクスポータ
			list.Add( new RalveLorTextExporter() );       // 標準テキストエクスポータ
			list.Add( new RalveLorDescriptionExporter() );  // テキストエクスポータ
		}
	}
}

/*
 * Rewrites each string node by putting にょ before every 。, so 「はい。」 becomes 「はいにょ。」, and always
 * reports success.
 */
using System;
using RalveLor.Kelp;
using RalveLor.Kelp.Interface;
using RalveLor.Kelp.ClassBase;

namespace RalveLor.BuiltInFilter
{
	/// <summary>
	/// 。の後ににょを付けるフィルター
	/// </summary>
	public class NyoFilter : StandardStringNodeReplaceFilter
	{
		public NyoFilter()
			: base( "にょ。", new Guid("{EF3F220D-2CF4-4f5c-BE71-6234E0F5DFB8}") )
		{}
		
		protected override bool replaceExecute( StringNode node )
		{
			// ノードの中の。を、にょ。に変換
			node.Content = node.Content.Replace( "。", "にょ。" );
			
			return true;
		}
	}
}

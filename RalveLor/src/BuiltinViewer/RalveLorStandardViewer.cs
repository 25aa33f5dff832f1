/*
 * Shows a block as indented text from its recursive Description output in a lazily created
 * control. ShowBlock returns false and does nothing while the block is null or GetControl has not
 * yet created the control.
 */
using System;
using System.Text;
using System.Windows.Forms;
using RalveLor.Kelp;
using RalveLor.Kelp.Interface;
using RalveLor.Kelp.ClassBase;

namespace RalveLor.BuiltinViewer
{
	/// <summary>
	/// 標準ビューワー
	/// </summary>
	public class RalveLorStandardViewer : BasicViewer
	{
		public RalveLorStandardViewer()
			: base( "ビューアー", new Guid("{24CA0678-FD62-4956-ABF1-DAE0479016FD}") )
		{
			
		}
		
		public override bool ShowBlock(Block block)
		{
			// ディスプレイコントロールが適切ならば
			if( this.ctrl != null && block != null )
			{
				var res = new StringBuilder();
				
				// インデントをつけて再帰的に結果を取得
				block.Description( res, "    ", "" );
				
				this.ctrl.Text = res.ToString();
				
				return true;
			}
			
			return false;
		}
		
		public override Control GetControl()
		{
			if( this.ctrl == null )
			{
				this.ctrl = new RalveLorStandardViewerControl();
			}
			
			return this.ctrl;
		}
	}
}

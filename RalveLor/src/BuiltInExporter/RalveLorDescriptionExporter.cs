/*
 * Writes the whole block tree as text into the target file. The top-level block's Description call
 * fills a StringBuilder, given a tab and an empty string. The result is written in one step.
 * Progress is reported as complete on success.
 */
using System;
using System.IO;
using System.Text;
using RalveLor.Kelp;
using RalveLor.Kelp.ClassBase;
using RalveLor.Kelp.Interface;

namespace RalveLor.BuiltInExporter
{
	/// <summary>
	///   黒昆布内部形式書き下し機能です</summary>
	public class RalveLorDescriptionExporter : StandardParameterExporter
	{
		/// <summary>
		///   黒昆布内部形式書き下し機能の初期化を行います</summary>
		public RalveLorDescriptionExporter() : base("黒昆布内部形式書き下し", new Guid("{C0E0B534-D53D-40eb-A7FE-0F4A3DE1CC60}"), false, "黒昆布内部形式書き下し(*.txt)|*.txt") { }

		/// <summary>
		///   エクスポート処理を行います</summary>
		/// <param name="topLevelBlock">エクスポートに紐付けられたトップレベルブロック</param>
		/// <returns>エクスポートの成否</returns>
		protected override bool export(Block topLevelBlock)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				topLevelBlock.Description(sb, "\t", "");
				File.WriteAllText(this.Parameter.Target, sb.ToString());
			}
			catch (Exception ex)
			{
				ProgressChange(0.0f, false, ex.Message);
				return false;
			}

			ProgressChange(1.0f, false, StatusMessage.Instance.ExportProceed);
			return true;
		}
		protected override bool postprocess()
		{
			return true;
		}
	}
}

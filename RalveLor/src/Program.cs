/*
 * Runs the main window, passing the first command-line argument as a project file when present;
 * later arguments are ignored.
 */
using System;
using System.Windows.Forms;

namespace RalveLor
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// 引数にプロジェクトファイルが渡された場合は、それを読み込んで起動します。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length > 0)
			{
				Application.Run(new CrossConverterForm(args[0]));
			}
			else
			{
				Application.Run(new CrossConverterForm());
			}
		}
	}
}

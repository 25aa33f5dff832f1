/*
 * A single shared instance that gathers every importer, exporter and filter once at construction:
 * built-in ones first, then each plugin's, in plugin order. It also holds the conversion state,
 * the imported block tree and a filtered copy of it. The expected flow is ApplyImporterParameter,
 * ImportBlock, optionally FilterBlock, then ApplyExporterParameter and ExportBlock. Filtering runs
 * on a clone, so the imported tree stays unchanged and can be filtered again. Importing or setting
 * a new tree drops the filtered copy, and ExportBlock falls back to the unfiltered tree when no
 * copy exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RalveLor.Kelp;
using RalveLor.Kelp.Interface;

namespace RalveLor
{
	public class CrossConverter
	{
		#region シングルトン化

		/// <summary>
		/// 静的インスタンス。
		/// </summary>
		static readonly CrossConverter instance = new CrossConverter();

		/// <summary>
		/// このクラスの唯一のインスタンス
		/// </summary>
		public static CrossConverter Instance {
			get { return instance; }
		}

		/// <summary>
		/// シングルトン生成用のプライベートコンストラクタ。
		/// </summary>
		private CrossConverter()
		{
			// The plugin set is created first because each listup method enumerates it.
			plugins = new KelpPlugins();
			listupImporters();
			listupExporters();
			listupFilters();
		}

		#endregion



		
		// ==================================================================================
		// メンバ変数
		// ==================================================================================

		/// <summary>
		/// プラグインを取得する。
		/// </summary>
		private KelpPlugins plugins;
		public IEnumerable<IKelpPlugin> Plugins { get { return this.plugins; } }

		/// <summary>
		/// 読み込んでいるインポータのリスト。
		/// </summary>
		private List<IKelpImporter> importers;
		public IEnumerable<IKelpImporter> Importers { get { return this.importers; } }

		/// <summary>
		/// 読み込んでいるエクスポータのリスト。
		/// </summary>
		private List<IKelpExporter> exporters;
		public IEnumerable<IKelpExporter> Exporters { get { return this.exporters; } }

		/// <summary>
		/// 読み込んでいるフィルタのリスト。
		/// </summary>
		private List<IKelpFilter> filters;
		public IEnumerable<IKelpFilter> Filters { get { return this.filters; } }


		/// <summary>
		/// 指定したIDに対応するインポータを返す。
		/// </summary>
		/// <param name="id">取得するインポータのID</param>
		/// <returns>識別IDの一致するインポータ。見つからない場合はnull。</returns>
		public IKelpImporter GetImporterById(Guid id)
		{
			// Linear search returning the first match; the exporter and filter lookups below work
			// the same way.
			foreach (IKelpImporter importer in importers) {
				if (importer.ID == id) return importer;
			}
			return null;
		}

		/// <summary>
		/// 指定したIDに対応するエクスポータを返す。
		/// </summary>
		/// <param name="id">取得するエクスポータのID</param>
		/// <returns>識別IDの一致するエクスポータ。見つからない場合はnull。</returns>
		public IKelpExporter GetExporterById(Guid id)
		{
			foreach (IKelpExporter exporter in exporters) {
				if (exporter.ID == id) return exporter;
			}
			return null;
		}

		/// <summary>
		/// 指定したIDに対応するフィルタを返す。
		/// </summary>
		/// <param name="id">取得するフィルタのID</param>
		/// <returns>識別IDの一致するフィルタ。見つからない場合はnull。</returns>
		public IKelpFilter GetFilterById(Guid id)
		{
			foreach (IKelpFilter filter in filters) {
				if (filter.ID == id) return filter;
			}
			return null;
		}


		/// <summary>
		/// 対象となるインポートの階層化されたトップ階層のブロックを取得/設定する。
		/// </summary>
		private Block nonFilterdBlock;
		public Block LoadedBlock {
			get { return nonFilterdBlock; }
			set {
				nonFilterdBlock = value;
				// Dropping the filtered copy keeps ExportBlock from sending output that was
				// filtered from an earlier tree.
				filterdBlock = null;
			}
		}

		/// <summary>
		/// フィルタされたブロックを取得する。
		/// </summary>
		private Block filterdBlock;
		public Block FilterdBlock { get { return this.filterdBlock; } }


		/// <summary>
		/// インポータのインポートパラメータを割り当てる。
		/// </summary>
		/// <param name="importer">適用先のインポータ</param>
		/// <param name="target">ターゲットのパス</param>
		public void ApplyImporterParameter(IKelpImporter importer, string target, string encoding)
		{
			if (importer != null) {
				// Pending settings are applied before the target is set. A null importer is
				// silently ignored.
				if (importer.GetConverterSetting() != null) {
					importer.GetConverterSetting().ApplySetting();
				}

				importer.Parameter.Target = target;
				importer.Parameter.Encoding = encoding;
			}
		}

		/// <summary>
		/// エクスポータのエクスポートパラメータを割り当てる。
		/// </summary>
		/// <param name="exporter">適用先のエクスポータ</param>
		/// <param name="target">ターゲットのパス</param>
		public void ApplyExporterParameter(IKelpExporter exporter, string target)
		{
			if (exporter != null) {
				if (exporter.GetConverterSetting() != null) {
					exporter.GetConverterSetting().ApplySetting();
				}

				exporter.Parameter.Target = target;
			}
		}


		/// <summary>
		/// 指定したインポータからブロックをインポートする。
		/// </summary>
		/// <returns>インポート可否</returns>
		public bool ImportBlock(IKelpImporter importer)
		{
			// A null importer leaves the previous tree in place, so the result can still be true
			// from an earlier import.
			if (importer != null) {
				nonFilterdBlock = importer.Parse();
				filterdBlock = null;
			}
			return (nonFilterdBlock != null);
		}

		/// <summary>
		/// インポートされたブロックをフィルタリングし直す。
		/// </summary>
		/// <param name="filters">フィルタ一覧</param>
		/// <returns>フィルタのエラーが直ったかどうか</returns>
		public bool FilterBlock(IEnumerable<IKelpFilter> filters)
		{
			//--------------------------------------------------------
			// フィルタ関連重要メモ
			//
			// 今後の拡張で、フィルタがパラメータを必要とするように
			// なった場合は、フィルタを１つしか保持できないような
			// 設計にはしないこと。
			// ---------------------------------------------------------
			bool res = true;
			if (filters != null && nonFilterdBlock != null) {
				// Each call starts from a fresh clone, so filters never build on an earlier
				// filtering run.
				filterdBlock = nonFilterdBlock.Clone();
				foreach (IKelpFilter filter in filters) {
					// The non-short-circuit &= runs every filter even after one fails. Results
					// true, false, true give false.
					res &= filter.Filter(filterdBlock);
				}
			}
			else {
				// With no filter list or no imported tree, the filtered copy is cleared and the
				// call reports false.
				filterdBlock = null;
				res = false;
			}
			return res;
		}

		/// <summary>
		/// 指定したエクスポータにブロックをエクスポートする。
		/// </summary>
		/// <returns>エクスポート可否</returns>
		public bool ExportBlock(IKelpExporter exporter)
		{
			bool res = false;
			// フィルタがかかっていない場合はそのまま流す
			if (filterdBlock == null) filterdBlock = nonFilterdBlock;
			if (exporter != null && filterdBlock != null) {
				res = exporter.Export(filterdBlock);
			}
			return res;
		}


		/// <summary>
		/// 全てのインポータを参照に登録する。
		/// </summary>
		private void listupImporters()
		{
			importers = new List<IKelpImporter>();

			// インポータのリストアップ。
			BuiltInConverter.RegistorImporters(importers);
			// Plugin importers follow the built-in ones, so a lookup by ID returns a built-in
			// first when IDs collide.
			foreach (IKelpPlugin plugin in plugins) {
				foreach (IKelpImporter importer in plugin.Importers) {
					importers.Add(importer);
				}
			}
		}

		/// <summary>
		/// 全てのエクスポータを参照に登録する。
		/// </summary>
		private void listupExporters()
		{
			exporters = new List<IKelpExporter>();

			// エクスポータのリストアップ。
			BuiltInConverter.RegistorExporters(exporters);
			foreach (IKelpPlugin plugin in plugins) {
				foreach (IKelpExporter exporter in plugin.Exporters) {
					exporters.Add(exporter);
				}
			}
		}

		/// <summary>
		/// 全てのフィルタを参照に登録する。
		/// </summary>
		private void listupFilters()
		{
			filters = new List<IKelpFilter>();

			// フィルタのリストアップ。
			BuiltInConverter.RegistorFilters(filters);
			foreach (IKelpPlugin plugin in plugins) {
				foreach (IKelpFilter filter in plugin.Filters) {
					filters.Add(filter);
				}
			}
		}
	}
}

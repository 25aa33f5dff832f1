using System;
using System.Collections.Generic;

using RalveLor.Kelp.Interface;

namespace XMLExporter
{
	public class PluginDescripter : IKelpPlugin
	{

		private List<IKelpExporter> exporters;
		public PluginDescripter()
		{
			exporters = new List<IKelpExporter>();
			// Exactly one exporter instance is created per descriptor, and Exporters always
			// returns this same list.
			exporters.Add(new XMLExporter());
		}

		public string Description
		{
			get { return "ブロックをそのままXML化して保存する。"; }
		}

		public string Version
		{
			get { return "1.00"; }
		}

		public string Copyright
		{
			get { return "Tellalix."; }
		}

		public IList<IKelpImporter> Importers
		{
			// A new empty list is returned on each call, since this plugin supplies no importers.
			// Filters does the same.
			get { return new List<IKelpImporter>(); }
		}

		public IList<IKelpExporter> Exporters
		{
			get { return exporters; }
		}

		public IList<IKelpFilter> Filters
		{
			get { return new List<IKelpFilter>(); }
		}
	}
}

/*
 * Keeps an ordered list of descriptors, each pairing a filter GUID and parameter with a live
 * filter reference that is not serialized. SetActiveFilters rebuilds the list from live filters,
 * and UpdateAllParameterDescripter copies live parameters in before saving. After deserialization,
 * FindAllFilterObject relinks descriptors by GUID and UpdateAllParameter pushes stored parameters
 * into the filters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RalveLor.Kelp.Interface;

namespace RalveLor
{
	[Serializable]
	public class RalveLorFilterProject
	{
		List<FilterProjectDescripter> descripters = null;
		
		public RalveLorFilterProject()
		{
			this.descripters = new List<FilterProjectDescripter>();
		}
		
		public void SetActiveFilter( IKelpFilter filter )
		{
			var desc = new FilterProjectDescripter();
			desc.filterObj = filter;
			desc.Filter = filter.ID;
			desc.Parameter = filter.Parameter;
			
			this.descripters.Add(desc);
		}
		
		public void SetActiveFilters( IEnumerable<IKelpFilter> filters )
		{
			// This discards the old list, unlike SetActiveFilter, which only appends.
			this.descripters = new List<FilterProjectDescripter>();
			
			foreach( var f in filters )
			{
				this.SetActiveFilter(f);
			}
		}
		
		/// <summary>
		/// 全ての設定値を記録
		/// </summary>
		public void UpdateAllParameterDescripter()
		{
			foreach( var dsc in this.descripters )
			{
				if( dsc.filterObj != null )
				{
					dsc.Parameter = dsc.filterObj.Parameter;
				}
			}
		}
		
		/// <summary>
		/// 全ての保持している設定値を反映
		/// </summary>
		public void UpdateAllParameter()
		{
			foreach( var dsc in this.descripters )
			{
				if( dsc.filterObj != null )
				{
					dsc.filterObj.Parameter = dsc.Parameter;
				}
			}
		}
		
		/// <summary>
		/// パラメータを持つフィルタのインスタンスを探し出す
		/// </summary>
		public void FindAllFilterObject( IEnumerable<IKelpFilter> filters )
		{
			foreach( var dsc in this.descripters )
			{
				// Clearing first means a descriptor whose GUID matches no filter ends up null, and
				// the update methods then skip it. The first filter with a matching ID wins.
				dsc.filterObj = null;
				foreach( var flt in filters )
				{
					if( dsc.Filter == flt.ID )
					{
						dsc.filterObj = flt;				
						break;
					}
				}
			}
		}
		
		
		/// <summary>
		/// 実際のフィルタの一覧を返す
		/// </summary>
		public IEnumerable<IKelpFilter> ActiveFilters
		{
			get { 
				// A new list is built on each read, and it keeps null entries for unresolved
				// descriptors.
				var list = new List<IKelpFilter>();
				foreach( var fpd in this.descripters )
				{
					list.Add(fpd.filterObj);
				}
				return list;
			}
		}
		
		public IEnumerable<FilterProjectDescripter> ActiveFiltersDescripter
		{
			get {
				return this.descripters;
			}
		}
		
		// シリアライズ用のプロパティ
		public List<FilterProjectDescripter> Descripter
		{
			// XmlSerializer reads and writes the list through this public property.
			get { return this.descripters; }
			set { this.descripters = value; }
		}
	}
	
	// 識別子とパラメータのペア
	[Serializable]
	[XmlInclude(typeof(RalveLor.BuiltInFilter.ReplaceStrTxtFilterParameter))]
	public class FilterProjectDescripter
	{
		/// <summary>
		/// The parameter is typed as the base class. The XmlInclude on this class lets the
		/// serializer write and read ReplaceStrTxtFilterParameter here.
		/// </summary>
		public Guid Filter { get; set; }
		public FilterParameter Parameter { get; set; }
		
		/// <summary>
		/// This reference is kept out of the XML, so after loading it stays null until
		/// FindAllFilterObject sets it.
		/// </summary>
		[XmlIgnore] public IKelpFilter filterObj;
	}
}

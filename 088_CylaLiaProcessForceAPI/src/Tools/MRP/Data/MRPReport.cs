/*
 * Holds an MRP run's output as periods, result rows and initial-quantity entries, with three
 * cached period references kept out of the JSON. Lookups search the initial-quantity list by item,
 * revision and warehouse. The period getters cache their first hit, so Periods should be filled
 * before they are called.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
	public class MRPReport
	{
		[JsonIgnore]
		private MRPPeriod _pastDuePeriod;

		[JsonIgnore]
		private MRPPeriod _historyPeriod;

		[JsonIgnore]
		private MRPPeriod _lastPeriod;

		public bool IsRunByCompany { get; set; }

		public MRPReport()
		{
			Periods = new List<MRPPeriod>();
			Rows = new List<MRPResultRow>();
			InitialQuantityItems = new List<InitialQuantityItem>();
		}

		public List<MRPPeriod> Periods { get; set; }

		public List<MRPResultRow> Rows { get; set; }

		public List<InitialQuantityItem> InitialQuantityItems { get; set; }

		/// <summary>
		/// Without a warehouse, this returns the first entry for the item and revision in any
		/// warehouse, or null.
		/// </summary>
		public InitialQuantityItem GetInitialStockInformation(string itemCode, string revision, string whsCode = null)
		{
			if (whsCode != null)
			{
				return InitialQuantityItems.Find((InitialQuantityItem initialStockInfo) => initialStockInfo.ItemCode == itemCode && initialStockInfo.Revision == revision && initialStockInfo.WhsCode == whsCode);
			}
			return InitialQuantityItems.Find((InitialQuantityItem initialStockInfo) => initialStockInfo.ItemCode == itemCode && initialStockInfo.Revision == revision);
		}

		/// <summary>
		/// Takes the largest InitialQuantity for the item in that warehouse. If there is none, it
		/// falls back to the largest across all warehouses, ignoring revision.
		/// </summary>
		public InitialQuantityItem GetMaxInitialStockInformation(string itemCode, string whsCode)
		{
			return (from i in InitialQuantityItems.FindAll((InitialQuantityItem initialStockInfo) => initialStockInfo.ItemCode == itemCode && initialStockInfo.WhsCode == whsCode)
				orderby i.InitialQuantity descending
				select i).FirstOrDefault() ?? (from i in InitialQuantityItems.FindAll((InitialQuantityItem initialStockInfo) => initialStockInfo.ItemCode == itemCode)
				orderby i.InitialQuantity descending
				select i).FirstOrDefault();
		}

		/// <summary>
		/// A null result is not cached, so the search repeats on each call.
		/// </summary>
		public MRPPeriod GetPastDuePeriod()
		{
			if (_pastDuePeriod == null)
			{
				_pastDuePeriod = Periods.Find((MRPPeriod period) => period.IsPast());
			}
			return _pastDuePeriod;
		}

		public MRPPeriod GetHistoryPeriod()
		{
			if (_historyPeriod == null)
			{
				_historyPeriod = Periods.Find((MRPPeriod period) => period.IsHistory());
			}
			return _historyPeriod;
		}

		/// <summary>
		/// An empty Periods list makes the index -1 and throws.
		/// </summary>
		public MRPPeriod GetLastPeriod()
		{
			if (_lastPeriod == null)
			{
				_lastPeriod = Periods[Periods.Count - 1];
			}
			return _lastPeriod;
		}
	}
}

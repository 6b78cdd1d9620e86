/*
 * Holds a bulk-change scenario as one root record keyed by Code. Scalar fields carry name, status,
 * scope, last-execution data and the U_F-prefixed settings. Ten [Contained] lists carry child
 * rows: the first five hold filter rows for items, properties, routings, operations and resources.
 * The last five hold the BOMs, Items, Routings, Operations and Resources rows, each row keyed by
 * its own U_LineNum. Clone returns a shallow copy whose lists are the same instances as the
 * original's.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeScenario : AppEngineUdo, ICloneable
	{
		[Key]
		public string Code { get; set; }

		public string Name { get; set; }

		public int? UserSign { get; set; }

		public int? U_LastExecutedBy { get; set; }

		public DateTime? U_LastExecutedDate { get; set; }

		public Enums.BulkChangeScope? U_ChangeScope { get; set; }

		public Enums.BulkChangeScenarioStatus? U_Status { get; set; }

		public string U_FItemCodeFrom { get; set; }

		public string U_FItemCodeTo { get; set; }

		public string U_FItmsGrpCod { get; set; }

		public Enums.BulkChangeRevisionStatus? U_FRevStatus { get; set; }

		public Enums.BulkChangeYesNoType? U_FRevDefault { get; set; }

		public Enums.BulkChangeYesNoType? U_FRevMrpDefault { get; set; }
		
		public Enums.YesNoType? U_FIgnoreProperties { get; set; }
		
		public Enums.YesNoType? U_FPropExactlyMatch { get; set; }
		
		public Enums.YesNoType? U_FPropLinkAnd { get; set; }
		
		public Enums.YesNoType? U_FTPPRtgAnd { get; set; }

		public Enums.YesNoType? U_FTPPOprAnd { get; set; }
		
		public Enums.BulkChangeRevisionStatus? U_FTItmRevStatus { get; set; }

		public Enums.BulkChangeRevisionStatus? U_FTCpRevStatus { get; set; }

		public Enums.BulkChangeRevisionStatus? U_FTScRevStatus { get; set; }
		
		public Enums.YesNoType? U_FTItemsAnd { get; set; }

		public Enums.YesNoType? U_FTCoproductsAnd { get; set; }
		
		public Enums.YesNoType? U_FTItemsProdProcesAnd { get; set; }

		/// <summary>
		/// [Contained] marks each list as a contained navigation property in the OData model. Its
		/// rows are reached through the owning scenario rather than as a separate entity set.
		/// </summary>
		[Contained]
		public List<BulkChangeScenarioFilterItems> FilterItems { get; set; }

		[Contained]
		public List<BulkChangeScenarioFilterProperties> FilterProperties { get; set; }

		[Contained]
		public List<BulkChangeScenarioFilterProdProcRoutings> FilterRoutings { get; set; }

		[Contained]
		public List<BulkChangeScenarioFilterProdProcOperations> FilterOperations { get; set; }

		[Contained]
		public List<BulkChangeScenarioFilterProdProcResources> FilterResources { get; set; }
		[Contained]
		public List<BulkChangeBOMs> BOMs { get; set; }
		[Contained]
		public List<BulkChangeItems> Items { get; set; }
		[Contained]
		public List<BulkChangeRoutings> Routings { get; set; }
		[Contained]
		public List<BulkChangeOperations> Operations { get; set; }
		[Contained]
		public List<BulkChangeResources> Resources { get; set; }


		object ICloneable.Clone()
		{
			return (BulkChangeScenario)this.MemberwiseClone();
		}
		/// <summary>
		/// Shallow copy: every List property still points at the original list. If the original's
		/// Items holds 3 rows and a row is added through the clone, both report 4.
		/// </summary>
		public BulkChangeScenario Clone()
		{
			return (BulkChangeScenario)this.MemberwiseClone();
		}
	}
}

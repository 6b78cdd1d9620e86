/*
 * Describes internal vendor lead-time rows nested under IScanarioItems rows. Each row names a card
 * code and address, a U_CustILeadTime flag and an int lead time, and the type enumerates its own
 * rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
  [AppEngineUDOChildBeanAttribute(Parent = nameof(IScanarioItems), ObjectCode = "CT_PF_SCE32")]
  public interface IScenarioItemsInternalVendorLeadTimes : IUDOChildBean, IEnumerable<IScenarioItemsInternalVendorLeadTimes>
  {

	[AppEnginePropertyIgnore]
	new string Code { get; }

	[AppEnginePropertyIgnore]
	new int LineId { get; }

	[AppEnginePropertyIgnore]
	new string Object { get; }
	
	[AppEnginePropertyIgnore]
	new int LogInst { get; }

	/// <summary>
	/// Item code and revision link each row to its parent item row through the parent's same-named
	/// fields, with Priority 1 and 2 set on them.
	/// </summary>
	[AppEngineProperty(Priority = 1, ParentKey = nameof(IScanarioItems.U_ItemCode))]
	string U_ItemCode { get; set; }
	
	[AppEngineProperty(Priority = 2, ParentKey = nameof(IScanarioItems.U_Revision))]
	string U_Revision { get; set; }
	string U_CardCode { get; set; }
	string U_Address { get; set; }

	[DefaultValue(YesNoType.No)]
	YesNoType U_CustILeadTime { get; set; } 
	int U_ILeadTime { get; set; } 
  }
}

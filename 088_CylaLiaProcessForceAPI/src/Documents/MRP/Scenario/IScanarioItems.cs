/*
 * Describes a scenario's per-item rows, keyed by U_ItemCode and U_Revision, which the internal
 * vendor lead-time rows name as their parent keys. Each U_Cust flag is directly followed by the
 * value field it names, and U_Selected marks the item. The type enumerates itself, so one object
 * also serves as the collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
  [AppEngineUDOChildBeanAttribute]
  public interface IScanarioItems : IUDOChildBean, IEnumerable<IScanarioItems>
  {
	/// <summary>
	/// These are getter-only through new, so these inherited keys cannot be set through this
	/// interface.
	/// </summary>
	[AppEnginePropertyIgnore]
	new string Code { get; }

	[AppEnginePropertyIgnore]
	new int LineId { get; }

	[AppEnginePropertyIgnore]
	new string Object { get; }
	[AppEnginePropertyIgnore]
	new int LogInst { get; }
	
	string U_ItemCode { get; set; }
	
	string U_Revision { get; set; }
	
	/// <summary>
	/// DefaultValue only declares No as the default; it does not by itself assign the property.
	/// </summary>
	[DefaultValue(YesNoType.No)]
	YesNoType U_Selected { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustPrcrMethod { get; set; }
	
	string U_ProcurementMethod { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustComponentWH { get; set; }
	
	string U_ComponentWH { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustOrderMultiple { get; set; }
	
	double U_OrderMultiple { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustMinOrderQty { get; set; }
	double U_MinOrderQty { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustMaxOrderQty { get; set; }
	
	double U_MaxOrderQty { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustLeadTime { get; set; }
	
	int U_LeadTime { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustILeadTime { get; set; }
	
	string U_ILeadTime { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustILeadTimeScope { get; set; }
	
	string U_ILeadTimeScope { get; set; }
	
	/// <summary>
	/// Unlike the value fields around it, this one has no U_Cust flag before it.
	/// </summary>
	MRPVendorSelectionStrategy U_VendorSelectionStrategy { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustCardCode { get; set; }
	
	string U_CardCode { get; set; }
	
	[DefaultValue(YesNoType.No)]
	YesNoType U_CustOrderInterval { get; set; }
	int U_OrderInterval { get; set; }
  }
}

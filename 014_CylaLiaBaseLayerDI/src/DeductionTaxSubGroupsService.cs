/*
 * Adds, updates, reads and lists deduction tax subgroups. AddDeductionTaxSubGroup returns a params
 * object, GetDeductionTaxSubGroup takes one and returns the full subgroup, and
 * GetDeductionTaxSubGroupList returns a params collection. There is no delete operation.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxSubGroupsService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (DeductionTaxSubGroupsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		DeductionTaxSubGroupParams AddDeductionTaxSubGroup (DeductionTaxSubGroup pIDeductionTaxSubGroup);
		void UpdateDeductionTaxSubGroup (DeductionTaxSubGroup pIDeductionTaxSubGroup);
		DeductionTaxSubGroup GetDeductionTaxSubGroup (DeductionTaxSubGroupParams pIDeductionTaxSubGroupParams);
		DeductionTaxSubGroupsParams GetDeductionTaxSubGroupList ();
	}

	/// <summary>
	/// Deduction Tax Subgroups interface types
	/// </summary>
	public enum DeductionTaxSubGroupsServiceDataInterfaces
	{
		/// <summary>
		/// Values continue implicitly from 0, so dtsgsDeductionTaxSubGroupsParams is 1 and
		/// dtsgsDeductionTaxSubGroupParams is 2.
		/// </summary>
		dtsgsDeductionTaxSubGroup = 0, 
		dtsgsDeductionTaxSubGroupsParams, 
		dtsgsDeductionTaxSubGroupParams
	}
}

/*
 * Declares a service with only Get, Update and GetList. Because it has no Add or Delete, this
 * interface cannot create or remove criteria, only read and change them.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DeterminationCriteriasService : IDisposable, IBaseSap	{			object GetDataInterface(DeterminationCriteriasServiceDataInterfaces enumMSDI);
	object GetDataInterfaceFromXMLFile(string bstrFileName);
	object GetDataInterfaceFromXMLString(string bstrXMLString);
	DeterminationCriteria Get(DeterminationCriteriaParams pIDeterminationCriteriaParams);
	void Update(DeterminationCriteria pIDeterminationCriteria);
	DeterminationCriteriaParamsCollection GetList();
}

	/// <summary>
	/// Argument to GetDataInterface. Values 0 to 2 name the criterion, key collection and key
	/// interfaces.
	/// </summary>
	public enum DeterminationCriteriasServiceDataInterfaces
	{ 
		dcsDeterminationCriteria = 0,
		dcsDeterminationCriteriaParamsCollection = 1,
		dcsDeterminationCriteriaParams = 2
	}
}

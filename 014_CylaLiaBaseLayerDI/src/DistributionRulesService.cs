/*
 * Declares the distribution rule service. Add takes a full rule and returns its key, Get and
 * Delete take the key, Update takes the full rule, and the list call returns all keys. Its method
 * names carry the DistributionRule suffix.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DistributionRulesService : IDisposable, IBaseSap	{			object GetDataInterface(DistributionRulesServiceDataInterfaces enumMSDI);
	object GetDataInterfaceFromXMLFile(string bstrFileName);
	object GetDataInterfaceFromXMLString(string bstrXMLString);
	DistributionRuleParams AddDistributionRule(DistributionRule pIDistributionRule);
	void UpdateDistributionRule(DistributionRule pIDistributionRule);
	void DeleteDistributionRule(DistributionRuleParams pIDistributionRuleParams);
	DistributionRule GetDistributionRule(DistributionRuleParams pIDistributionRuleParams);
	DistributionRulesParams GetDistributionRuleList();
}

	/// <summary>
	/// Argument to GetDataInterface. Values 0 to 2 name the rule, key collection and key
	/// interfaces.
	/// </summary>
	public enum DistributionRulesServiceDataInterfaces
	{ 
		drsDistributionRule = 0,
		drsDistributionRulesParams = 1,
		drsDistributionRuleParams = 2
	}
}

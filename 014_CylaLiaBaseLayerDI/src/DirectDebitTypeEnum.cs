/*
 * Three direct debit types, stored as integer values 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DirectDebitTypeEnum{ 
	
		ddtCORE = 0,
		ddtB2B = 1,
		ddtCOR1 = 2 
	} 
}

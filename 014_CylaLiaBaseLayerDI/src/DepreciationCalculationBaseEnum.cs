/*
 * Chooses the base for a depreciation level: acquisition value or net book value.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DepreciationCalculationBaseEnum{ 
	
		dcbAcquisitionValue = 0,
		dcbNetBookValue = 1 
	} 
}

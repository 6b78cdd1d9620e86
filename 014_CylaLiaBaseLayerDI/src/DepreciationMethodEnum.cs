/*
 * Lists the depreciation methods a DepreciationType can use, numbered 0 to 8, where 0 means no
 * depreciation.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DepreciationMethodEnum{ 
	
		dmNoDepreciation = 0,
		dmStraightLine = 1,
		dmStraightLinePeriodControl = 2,
		dmDecliningBalance = 3,
		dmMultilevel = 4,
		dmImmediateWriteOff = 5,
		dmSpecialDepreciation = 6,
		dmManualDepreciation = 7,
		dmAccelerated = 8 
	} 
}

/*
 * Names two interest calculation methods with explicit values 0 and 1, which stay fixed if the
 * members are reordered.
 */
namespace CylaLia.BaseLayer.DI
{
	
	public enum CalculateInterestMethodEnum : int
	{
		
		cimOnRemainingAmount = 0,
		
		cimOnOriginalSum = 1,
	}
}

/*
 * Three period-control options valued 0 to 2, with rpcProRataTemporis first.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum RetirementPeriodControlEnum
	{
		rpcProRataTemporis,
		rpcHalfYearConvention,
		rpcOnlyAfterEndOfUsefulLife
	}
}

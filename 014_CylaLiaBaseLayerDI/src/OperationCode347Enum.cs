/*
 * Six operation codes, numbered 0 to 5 in declared order.
 */
namespace CylaLia.BaseLayer.DI {
	public enum OperationCode347Enum {
		ocGoodsOrServiciesAcquisitions,
		ocPublicEntitiesAcquisitions,
		ocTravelAgenciesPurchases,
		ocSalesOrServicesRevenues,
		ocPublicSubsidies,
		ocTravelAgenciesSales
	}
}

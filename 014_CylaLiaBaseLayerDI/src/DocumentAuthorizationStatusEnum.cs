/*
 * Authorization status of a document: 0 for without, then pending, approved, rejected, two
 * generated states and cancelled.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DocumentAuthorizationStatusEnum{ 
	
		dasWithout = 0,
		dasPending = 1,
		dasApproved = 2,
		dasRejected = 3,
		dasGenerated = 4,
		dasGeneratedbyAuthorizer = 5,
		dasCancelled = 6 
	} 
}

/*
 * Three counter roles, numbered 0 to 2 in declared order.
 */
namespace CylaLia.BaseLayer.DI {
	public enum MultipleCounterRoleEnum {
		mcrTeamCounter,
		mcrIndividualCounter,
		mcrPermanentCounter
	}
}

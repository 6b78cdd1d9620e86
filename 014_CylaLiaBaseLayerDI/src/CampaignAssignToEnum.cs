/*
 * Gives CampaignBusinessPartner.AssignTo its two choices, user 0 and employee 1, with the values
 * fixed explicitly.
 */
namespace CylaLia.BaseLayer.DI
{
	
	public enum CampaignAssignToEnum : int
	{
		
		catUser = 0,
		
		catEmployee = 1,
	}
}

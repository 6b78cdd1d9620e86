/*
 * Roll-up error categories with explicit values 0 to 3.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp
{
    public enum ErrorType
    {
        StandardItemRollUp = 0,
        SemiGoodRollUp = 1,
        FinishedGoodRollUp = 2,
        CostedBomCalculation = 3        
    }
}

/*
 * Outcomes of a cost roll-over. The default value 0 is Unknown and Success is 1; each other member
 * names a precondition or step.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    public enum RollOverResult
    {
        Unknown                                     = 0,
        Success                                     = 1,
        DynamicCostingOptionIsNotEnabled            = 2,
        DirectDataAccessIsNotInitialized            = 3,
        DirectDataAccessIsNotEnabled                = 4,        
        AlreadyOpenedTransactionExist               = 5,
        /// <summary>
        /// Value 6 exists only here and not in RollUpResult, so the numbers from 7 up differ
        /// between the two enums; NoWarehousesAreDefined is 7 here and 8 there.
        /// </summary>
        SourceAndDestinationCostCategoriesMustBeDifferent = 6,
        NoWarehousesAreDefined                      = 7,
        RollOverConfigurationSavingFailure          = 8,
        RollOverExecutionFailure                    = 9,
        RollOverRevaluationFailure                  = 10
    }
}

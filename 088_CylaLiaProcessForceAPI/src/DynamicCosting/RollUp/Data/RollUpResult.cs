/*
 * Outcomes of a cost roll-up. The default value 0 is Unknown and Success is 1, while the values 2
 * to 16 each name a precondition or a step.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public enum RollUpResult
    {
        Unknown                                 = 0,
        Success                                 = 1,
        DynamicCostingOptionIsNotEnabled        = 2,
        DirectDataAccessIsNotInitialized        = 3,
        DirectDataAccessIsNotEnabled            = 4,        
        AlreadyOpenedTransactionExist           = 5,
        /// <summary>
        /// Values 6 to 8 name missing items, cost categories or warehouses, and 9 to 16 name later
        /// steps. The first six members match RollOverResult by name and number.
        /// </summary>
        NoItemsAreDefined                       = 6,
        NoCostCategoriesAreDefined              = 7,
        NoWarehousesAreDefined                  = 8,
        TemporaryTableCreationFailure           = 9,
        ItemsExtractionFailure                  = 10,
        BillOfMaterialsExtractionFailure        = 11,
        BillOfMaterialsStructureExtractionFailure = 12,        
        RollUpInitializationFailure             = 13,
        RollUpCalculationFailure                = 14,
        RollUpDataSavingFailure                 = 15,
        DataLayerConnectionInitializationFailure = 16
    }
}

/*
 * Expense operation kind: professional services, renting assets, others, with none last at 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoExpenseOperationTypeEnum
    {
        bo_ExpOpType_ProfessionalServices = 0,
        bo_ExpOpType_RentingAssets = 1,
        bo_ExpOpType_Others = 2,
        bo_ExpOpType_None = 3,
    }
}

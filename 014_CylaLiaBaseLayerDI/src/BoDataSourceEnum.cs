/*
 * Value source: free text, system variable, database, formula, 0 to 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDataSourceEnum
    {
        rldsFreeText = 0,
        rldsSystemVariable = 1,
        rldsDatabase = 2,
        rldsFormula = 3,
    }
}

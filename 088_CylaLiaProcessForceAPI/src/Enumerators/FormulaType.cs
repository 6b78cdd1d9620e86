/*
 * Formula kinds with explicit values 0 to 3 and no EnumType attribute.
 */
namespace CylaLia.ProcessForce.API.Enumerators
{
    public enum FormulaType
    {
        ItemsFormula = 0,
        CoProductFormula = 1,
        ScrapFormula = 2,
        PhantomFormula = 3
    }

}

/*
 * Item tree kinds; 0 means not a tree, then assembly, sales, production, template, ingredient.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoItemTreeTypes
    {
        iNotATree = 0,
        iAssemblyTree = 1,
        iSalesTree = 2,
        iProductionTree = 3,
        iTemplateTree = 4,
        iIngredient = 5,
    }
}

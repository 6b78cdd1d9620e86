/*
 * Four item types numbered 0 to 3: items, labor, travel and fixed assets.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    public enum ItemTypeEnum
    {

        itItems = 0, 
        itLabor = 1, 
        itTravel = 2, 
        itFixedAssets = 3
    }//enum
}//namespace

using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Numbering starts at 1, not 0. A default-initialised ItemClassEnum therefore holds 0, which
    /// matches neither itcService nor itcMaterial.
    /// </summary>
    public enum ItemClassEnum
    {

        itcService = 1, 
        itcMaterial = 2
    }//enum
}//namespace

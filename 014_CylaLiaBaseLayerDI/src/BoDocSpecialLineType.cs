/*
 * Special line kind: text 0 or subtotal 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocSpecialLineType
    {
        dslt_Text = 0,
        dslt_Subtotal = 1,
    }
}

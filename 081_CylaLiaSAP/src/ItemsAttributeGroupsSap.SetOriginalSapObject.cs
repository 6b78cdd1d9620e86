/*
 * Replaces the wrapped attribute-groups object with the supplied one.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, BaseLayer.DI.ItemsAttributeGroups
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // Casting to dynamic makes later member calls bind at runtime.
            this.itemsattributegroups = (dynamic)newObject;
        }
    }
}

/*
 * Six numeric attribute properties pass reads and writes straight through to the wrapped
 * itemsattributegroups object, with no conversion, range check or local copy.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ItemsAttributeGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsAttributeGroups, IBaseSap
    {
        /// <summary>
        /// Nothing is cached, so a read always reflects the wrapped object's current value, and two
        /// reads can differ if it changes in between.
        /// </summary>
        public double Attribute52 { get => itemsattributegroups.Attribute52; set => itemsattributegroups.Attribute52 = value; }
        public double Attribute53 { get => itemsattributegroups.Attribute53; set => itemsattributegroups.Attribute53 = value; }
        public double Attribute54 { get => itemsattributegroups.Attribute54; set => itemsattributegroups.Attribute54 = value; }
        public double Attribute55 { get => itemsattributegroups.Attribute55; set => itemsattributegroups.Attribute55 = value; }
        public double Attribute56 { get => itemsattributegroups.Attribute56; set => itemsattributegroups.Attribute56 = value; }
        public double Attribute57 { get => itemsattributegroups.Attribute57; set => itemsattributegroups.Attribute57 = value; }
    }
}

/*
 * Exposes sales-unit height, length, width and weight values and their integer unit codes as
 * properties that read and write straight through to the wrapped items object, with no conversion
 * or caching here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, Items
    {
        public double SalesUnitHeight1 { get => items.SalesUnitHeight1; set => items.SalesUnitHeight1 = value; }
        /// <summary>
        /// Unit codes pass through unchecked, and each is set apart from its double measure.
        /// </summary>
        public int SalesLengthUnit1 { get => items.SalesLengthUnit1; set => items.SalesLengthUnit1 = value; }
        public double SalesUnitLength1 { get => items.SalesUnitLength1; set => items.SalesUnitLength1 = value; }
        public int SalesWeightUnit1 { get => items.SalesWeightUnit1; set => items.SalesWeightUnit1 = value; }
        public double SalesUnitWeight1 { get => items.SalesUnitWeight1; set => items.SalesUnitWeight1 = value; }
        public int SalesWidthUnit1 { get => items.SalesWidthUnit1; set => items.SalesWidthUnit1 = value; }
    }
}

/*
 * One chart embedded in a variant. It holds a Guid, a ChartType string, an IsShowLegend flag typed
 * BoYesNoEnum, and strings for two category axes, a time axis, color, shape and bubble width.
 * Three getter-only collections hold its values and sizes. It supports XML read and write.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientVariantEmbeddedChart : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        string ChartType
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum IsShowLegend
        {
            get;
            set;
        }
        
        string CategoryAxis1
        {
            get;
            set;
        }
        
        string CategoryAxis2
        {
            get;
            set;
        }
        
        string TimeAxis
        {
            get;
            set;
        }
        
        string Color
        {
            get;
            set;
        }
        
        string Shape
        {
            get;
            set;
        }
        
        /// <summary>
        /// BubbleWidth is a string rather than a number, so no numeric range is enforced by this
        /// interface.
        /// </summary>
        string BubbleWidth
        {
            get;
            set;
        }
        
        /// <summary>
        /// The Value1, Value2 and Size collections are separate getter-only objects, so each one is
        /// edited through its own methods and cannot be replaced.
        /// </summary>
        CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1Collection WebClientVariantEmbeddedChartValue1Collection
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue2Collection WebClientVariantEmbeddedChartValue2Collection
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSizeCollection WebClientVariantEmbeddedChartSizeCollection
        {
            get;
        }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}

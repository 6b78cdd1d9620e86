/*
 * Exposes KPI values three through eight of a KPI item line by passing each get and set straight
 * through to the wrapped kpi_itemline object, with no conversion, validation or caching, so each
 * read returns that object's current value.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer.DI;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using SAP.Wrapper;

    internal partial class KPI_ItemLineSap : BaseCOMBridge, BaseLayer.DI.KPI_ItemLine
    {
        /// <summary>
        /// All six properties share one pattern, so adding another value slot means writing the
        /// same getter and setter pair against the matching kpi_itemline property.
        /// </summary>
        public double KPIValue3
        {
            get { return kpi_itemline.KPIValue3; }
            set { kpi_itemline.KPIValue3 = value; }
        }
        public double KPIValue4
        {
            get { return kpi_itemline.KPIValue4; }
            set { kpi_itemline.KPIValue4 = value; }
        }
        public double KPIValue5
        {
            get { return kpi_itemline.KPIValue5; }
            set { kpi_itemline.KPIValue5 = value; }
        }
        public double KPIValue6
        {
            get { return kpi_itemline.KPIValue6; }
            set { kpi_itemline.KPIValue6 = value; }
        }
        public double KPIValue7
        {
            get { return kpi_itemline.KPIValue7; }
            set { kpi_itemline.KPIValue7 = value; }
        }
        public double KPIValue8
        {
            get { return kpi_itemline.KPIValue8; }
            set { kpi_itemline.KPIValue8 = value; }
        }
    }
}

/*
 * Exposes KPI values 15 through 20 of an item line as double properties, each passing reads and
 * writes straight to the matching member of the kpi_itemline object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    internal partial class KPI_ItemLineSap : BaseCOMBridge, KPI_ItemLine
    {
        #region Properties
        /// <summary>
        /// No conversion, range check or caching happens here, so each getter reflects the current
        /// state of kpi_itemline rather than a copy kept by this class.
        /// </summary>
        public double KPIValue15
        {
            get { return kpi_itemline.KPIValue15; }
            set { kpi_itemline.KPIValue15 = value; }
        }

        public double KPIValue16
        {
            get { return kpi_itemline.KPIValue16; }
            set { kpi_itemline.KPIValue16 = value; }
        }

        public double KPIValue17
        {
            get { return kpi_itemline.KPIValue17; }
            set { kpi_itemline.KPIValue17 = value; }
        }

        public double KPIValue18
        {
            get { return kpi_itemline.KPIValue18; }
            set { kpi_itemline.KPIValue18 = value; }
        }

        public double KPIValue19
        {
            get { return kpi_itemline.KPIValue19; }
            set { kpi_itemline.KPIValue19 = value; }
        }

        public double KPIValue20
        {
            get { return kpi_itemline.KPIValue20; }
            set { kpi_itemline.KPIValue20 = value; }
        }
        #endregion
    }
}

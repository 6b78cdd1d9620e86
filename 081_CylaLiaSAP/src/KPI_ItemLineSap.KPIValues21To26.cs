/*
 * Exposes KPI values 21 to 26 of an item line as double properties that forward each read and
 * write to the same-named member of the kpi_itemline field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
    internal partial class KPI_ItemLineSap : BaseCOMBridge, KPI_ItemLine {

        /// <summary>
        /// This class keeps no copy of the value; every get or set goes to kpi_itemline at the
        /// moment it is called.
        /// </summary>
        public double KPIValue21 { get { return kpi_itemline.KPIValue21; } set { kpi_itemline.KPIValue21 = value; } }
        public double KPIValue22 { get { return kpi_itemline.KPIValue22; } set { kpi_itemline.KPIValue22 = value; } }
        public double KPIValue23 { get { return kpi_itemline.KPIValue23; } set { kpi_itemline.KPIValue23 = value; } }
        public double KPIValue24 { get { return kpi_itemline.KPIValue24; } set { kpi_itemline.KPIValue24 = value; } }
        public double KPIValue25 { get { return kpi_itemline.KPIValue25; } set { kpi_itemline.KPIValue25 = value; } }
        public double KPIValue26 { get { return kpi_itemline.KPIValue26; } set { kpi_itemline.KPIValue26 = value; } }
    }
}

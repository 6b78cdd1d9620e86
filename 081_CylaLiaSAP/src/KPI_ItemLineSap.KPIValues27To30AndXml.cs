/*
 * Forwards KPI values 27 to 30 and the XML export of this item line to the wrapped kpi_itemline
 * object, so reads and writes pass straight through with no checks or conversion.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;

    internal partial class KPI_ItemLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.KPI_ItemLine, IDisposable, IBaseSap
    {
        /// <summary>
        /// Getter and setter pass the double unchanged to kpi_itemline; KPIValue28 to KPIValue30
        /// below follow the same pattern.
        /// </summary>
        public double KPIValue27
        {
            get
            {
                return kpi_itemline.KPIValue27;
            }
            set
            {
                kpi_itemline.KPIValue27 = value;
            }
        }

        public double KPIValue28
        {
            get
            {
                return kpi_itemline.KPIValue28;
            }
            set
            {
                kpi_itemline.KPIValue28 = value;
            }
        }

        public double KPIValue29
        {
            get
            {
                return kpi_itemline.KPIValue29;
            }
            set
            {
                kpi_itemline.KPIValue29 = value;
            }
        }

        public double KPIValue30
        {
            get
            {
                return kpi_itemline.KPIValue30;
            }
            set
            {
                kpi_itemline.KPIValue30 = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            kpi_itemline.ToXMLFile(bstrFileName);
            // Runs after the wrapped object has written the file, passing OriginalSapObject and
            // the method name to Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the wrapped object's string directly; unlike ToXMLFile, no Execute call
            // follows here.
            return kpi_itemline.ToXMLString();
        }
    }
}

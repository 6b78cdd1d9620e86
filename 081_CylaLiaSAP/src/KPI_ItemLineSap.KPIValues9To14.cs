/*
 * Exposes KPI values nine through fourteen of an item line by passing each property's reads and
 * writes straight through to the kpi_itemline field, so this wrapper keeps no copy of these
 * values.
 */
using CylaLia.BaseLayer;
using SAPbobsCOM;

using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class KPI_ItemLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.KPI_ItemLine, IBaseSap
    {
        /// <summary>
        /// A read returns whatever kpi_itemline holds at that moment, so a value changed on it
        /// elsewhere shows up here at once.
        /// </summary>
        public double KPIValue9
        {
            get
            {
                return kpi_itemline.KPIValue9;
            }
            set
            {
                kpi_itemline.KPIValue9 = value;
            }
        }

        public double KPIValue10
        {
            get
            {
                return kpi_itemline.KPIValue10;
            }
            set
            {
                kpi_itemline.KPIValue10 = value;
            }
        }

        public double KPIValue11
        {
            get
            {
                return kpi_itemline.KPIValue11;
            }
            set
            {
                kpi_itemline.KPIValue11 = value;
            }
        }

        public double KPIValue12
        {
            get
            {
                return kpi_itemline.KPIValue12;
            }
            set
            {
                kpi_itemline.KPIValue12 = value;
            }
        }

        public double KPIValue13
        {
            get
            {
                return kpi_itemline.KPIValue13;
            }
            set
            {
                kpi_itemline.KPIValue13 = value;
            }
        }

        /// <summary>
        /// The setter hands the value over unchanged: this wrapper does no range check, rounding or
        /// conversion for any of the six values.
        /// </summary>
        public double KPIValue14
        {
            get
            {
                return kpi_itemline.KPIValue14;
            }
            set
            {
                kpi_itemline.KPIValue14 = value;
            }
        }
    }
}

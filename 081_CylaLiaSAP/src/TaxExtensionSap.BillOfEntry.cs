/*
 * Exposes the bill-of-entry numbers and dates, port code, import/export type and document entry of
 * the wrapped taxextension object as pass-through properties; nothing is stored locally, so every
 * read and write goes straight to that object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class TaxExtensionSap : SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.TaxExtension, IBaseSap

    {
        public string BillOfEntryNo { get { return taxextension.BillOfEntryNo; }
            set
            {
                taxextension.BillOfEntryNo = value;
            }
        }
        public DateTime BillOfEntryDate { get { return taxextension.BillOfEntryDate; }
            set
            {
                taxextension.BillOfEntryDate = value;
            }
        }

        public string OriginalBillOfEntryNo { get { return taxextension.OriginalBillOfEntryNo; }
            set
            {
                taxextension.OriginalBillOfEntryNo = value;
            }
        }

        public DateTime OriginalBillOfEntryDate { get { return taxextension.OriginalBillOfEntryDate; }
            set
            {
                taxextension.OriginalBillOfEntryDate = value;
            }
        }

        /// <summary>
        /// The two enum types differ, so the getter converts the SAPbobsCOM value into the
        /// unqualified ImportOrExportTypeEnum, and the setter converts it back before assigning,
        /// both through Wrapper.ConvertEnum.
        /// </summary>
        public ImportOrExportTypeEnum ImportOrExportType { get { return Wrapper.Wrapper.ConvertEnum<ImportOrExportTypeEnum>( taxextension.ImportOrExportType); } 
            set {
                taxextension.ImportOrExportType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ImportOrExportTypeEnum>(value);
            }
        }

        public string PortCode { get { return taxextension.PortCode; }
            set
            {
                taxextension.PortCode = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers can read the entry number from taxextension but cannot
        /// assign it through this class.
        /// </summary>
        public int DocEntry
        {
            get { return taxextension.DocEntry; }
        }
    }
}

/*
 * Exposes the wrapped report layout item's footer-repetition flag and its XML serialization,
 * forwarding each member to the SAPbobsCOM object held in reportlayoutitem. Yes/no values are
 * translated between the two enum types by Wrapper.ConvertEnum in both directions. The file export
 * and the three XML loaders also pass OriginalSapObject and the operation's name to Execute, while
 * ToXMLString and GetXMLSchema return the COM result directly.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem, IDisposable, IBaseSap
    {
        public BoYesNoEnum DisplayRepetitiveAreaFooterOnAllPages 
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayoutitem.DisplayRepetitiveAreaFooterOnAllPages);
            }
            set
            {
                // The incoming value is converted to the SAPbobsCOM enum before assignment, since
                // the COM property takes that type.
                reportlayoutitem.DisplayRepetitiveAreaFooterOnAllPages = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            reportlayoutitem.ToXMLFile( bstrFileName );
            // Execute runs only after the COM call returns, so it is skipped if that call throws.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return reportlayoutitem.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return reportlayoutitem.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            reportlayoutitem.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            reportlayoutitem.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
    }
}

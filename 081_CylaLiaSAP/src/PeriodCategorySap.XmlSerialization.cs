/*
 * Forwards XML serialization calls and one property to the wrapped periodcategory object, so reads
 * and writes act on that object's state.
 */
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap: BaseCom.BaseCOMBridge, BaseLayer.DI.PeriodCategory
    {
        public string APCashDiscountInterim { get => periodcategory.APCashDiscountInterim;
            set => periodcategory.APCashDiscountInterim = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            periodcategory.ToXMLFile(bstrFileName);
            // Runs only after the wrapped export returns, passing the method name to Execute with
            // OriginalSapObject.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // No Execute call follows here, unlike the file and import methods.
            return periodcategory.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return periodcategory.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            periodcategory.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            periodcategory.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


    }
}

/*
 * Credit card record keyed by an int through GetByKey, with a get-only CreditCardCode, Add and
 * Update returning int, and XML output; it has no Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditCards : IDisposable, IBaseSap
    {

        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int CreditCardCode { get; }
        String CreditCardName { get; set; }
        String GLAccount { get; set; }
        String Telephone { get; set; }
        String CompanyID { get; set; }
        String CountryCode { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCardCode);
        int Add();
        int Update();
    }
}

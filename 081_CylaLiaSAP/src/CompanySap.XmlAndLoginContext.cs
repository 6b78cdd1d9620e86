/*
 * Passes the Company interface's XML-object queries, schema lookup and login-context calls to the
 * wrapped company object, converting the object-type values between the wrapper's BoObjectTypes
 * and the SAPbobsCOM enum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class CompanySap : BaseCOMBridge, Company, System.IDisposable, IBaseSap
    {
        public BoObjectTypes GetXMLobjectType(string FileName, int Index)
        {

            return Wrapper.Wrapper.ConvertEnum<BoObjectTypes>(company.GetXMLobjectType(FileName, Index));
        }

        public int GetXMLelementCount(string FileName)
        {


            return company.GetXMLelementCount(FileName);
        }

        public string GetBusinessObjectXmlSchema(BoObjectTypes Object)
        {
            return company.GetBusinessObjectXmlSchema(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(Object));
        }

        public string GetContextCookie()
        {
            return company.GetContextCookie();
        }

        public int SetSboLoginContext(string conStr)
        {
            return company.SetSboLoginContext(conStr);
        }

        public string GetLastErrorDescription()
        {
            // If company is null, or its call returns null, the stored _lastErrorDescription is
            // returned, so an error text can still be read without a live company object.
            return company?.GetLastErrorDescription() ?? _lastErrorDescription;
        }
    }
}

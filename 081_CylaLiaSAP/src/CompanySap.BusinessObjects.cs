/*
 * Forwards connection properties and business-object creation to the inner SAPbobsCOM company,
 * wrapping each returned COM object with this instance so callers get CylaLia layer types;
 * disconnecting goes through SapCompanyManager.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class CompanySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Company
    {
        #region Public Method

        public string SLDServer { get { return company.SLDServer; } set { company.SLDServer = value; } }

        public string SecurityCode { get { return company.SecurityCode; } set { company.SecurityCode = value; } }

        public object GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes Object)
        {
            // The layer's enum is converted to the matching SAPbobsCOM enum before the COM call.
            return Wrapper.Wrapper.GetWrapper(company.GetBusinessObject((SAPbobsCOM.BoObjectTypes)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(Object)), this);
        }

        public object GetBusinessObjectFromXML(string FileName, int Index)
        {
            // Wrapped as in GetBusinessObject, with FileName and Index passed through unchanged.
            return Wrapper.Wrapper.GetWrapper(company.GetBusinessObjectFromXML(FileName, Index), this);
        }

        public void Disconnect()
        {
            // Handled by SapCompanyManager, not by the inner company directly.
            SapCompanyManager.Disconnect(this);
        }

        #endregion Public Method
    }
}

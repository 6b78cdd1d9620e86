/*
 * Exposes the ordering party, certificate, expiration date, insurance number and sales-order
 * confirmation of the wrapped admininfo object as properties, each reading or writing that object
 * on every access.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;


namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo, IDisposable, IBaseSap

    {
        #region Properties
        public string OrderingParty { get => this.admininfo.OrderingParty; set => this.admininfo.OrderingParty = value; }
        public string CertificateNo { get => this.admininfo.CertificateNo; set => this.admininfo.CertificateNo = value; }
        public DateTime ExpirationDate { get => this.admininfo.ExpirationDate; set => this.admininfo.ExpirationDate = value; }
        public string NationalInsuranceNo { get => this.admininfo.NationalInsuranceNo; set => this.admininfo.NationalInsuranceNo = value; }
        /// <summary>
        /// Wrapper.ConvertEnum maps the value both ways, between the SAPbobsCOM.BoYesNoEnum held by
        /// admininfo and the BoYesNoEnum this property exposes.
        /// </summary>
        public BoYesNoEnum SalesOrderConfirmed { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.admininfo.SalesOrderConfirmed); set => this.admininfo.SalesOrderConfirmed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        #endregion
    }
}

/*
 * Exposes part of a payment document through the base layer's Payments interface by forwarding
 * each property to the underlying SAPbobsCOM payments object. Scalar values pass straight through,
 * and enum values are translated between the SAPbobsCOM and base layer enum types with
 * ConvertEnum. Child collections are wrapped on first access, cached in a field and recorded in
 * the shared disposables list, so later reads return the same wrapper instance.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class PaymentsSap
        : BaseCOMBridge,
        CylaLia.BaseLayer.DI.Payments
    {
        /// <summary>
        /// Reads and writes go straight to the COM object with no conversion or checking, so
        /// whatever string is assigned here is passed on unchanged.
        /// </summary>
        public string ControlAccount
        {
            get { return payments.ControlAccount; }
            set
            {
                payments.ControlAccount = value;
            }
        }
        /// <summary>
        /// Get-only: the foreign-currency difference is read from the COM object on each access and
        /// cannot be set through this interface.
        /// </summary>
        public double UnderOverpaymentdiffFC { get { return payments.UnderOverpaymentdiffFC; } }
        public CylaLia.BaseLayer.DI.CashFlowAssignments PrimaryFormItems
        {
            get
            {
                // The null check makes the wrapper lazy: the first get builds and registers it,
                // and later gets return the cached object, so the descriptor is added only while
                // the field is still null.
                if (primaryformitems == null)
                {
                    primaryformitems = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashFlowAssignments>(payments.PrimaryFormItems, this);
                    // The descriptor pairs the wrapper with a lambda that reads
                    // payments.PrimaryFormItems at the time it is called, not the value captured
                    // now, plus the property name as a string; the same pattern repeats for every
                    // wrapped collection below.
                    disposables.Add(new DisposeDecriptor() { BaseObject = primaryformitems, GetOriginSAPValueMethod = () => { return payments.PrimaryFormItems; }, NameProperty = "PrimaryFormItems" });
                }
                return primaryformitems;
            }
        }
        public CylaLia.BaseLayer.DI.Payments_ApprovalRequests Payments_ApprovalRequests
        {
            get
            {
                if (payments_approvalrequests == null)
                {
                    payments_approvalrequests = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Payments_ApprovalRequests>(payments.Payments_ApprovalRequests, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = payments_approvalrequests, GetOriginSAPValueMethod = () => { return payments.Payments_ApprovalRequests; }, NameProperty = "Payments_ApprovalRequests" });
                }
                return payments_approvalrequests;
            }
        }
        /// <summary>
        /// Get-only, and converted to the base layer enum on every read rather than cached.
        /// </summary>
        public CylaLia.BaseLayer.DI.PaymentsAuthorizationStatusEnum AuthorizationStatus { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.PaymentsAuthorizationStatusEnum>(payments.AuthorizationStatus); } }
        /// <summary>
        /// The branch ID is passed through as a plain int in both directions.
        /// </summary>
        public int BPLID
        {
            get { return payments.BPLID; }
            set
            {
                payments.BPLID = value;
            }
        }
        public string BPLName { get { return payments.BPLName; } }
        public string VATRegNum { get { return payments.VATRegNum; } }
        public CylaLia.BaseLayer.DI.WithholdingTaxDataWTX WithholdingTaxDataWTX
        {
            get
            {
                if (withholdingtaxdatawtx == null)
                {
                    withholdingtaxdatawtx = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxDataWTX>(payments.WithholdingTaxDataWTX, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = withholdingtaxdatawtx, GetOriginSAPValueMethod = () => { return payments.WithholdingTaxDataWTX; }, NameProperty = "WithholdingTaxDataWTX" });
                }
                return withholdingtaxdatawtx;
            }
        }
        public CylaLia.BaseLayer.DI.WithholdingTaxCertificates WithholdingTaxCertificates
        {
            get
            {
                if (withholdingtaxcertificates == null)
                {
                    withholdingtaxcertificates = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxCertificates>(payments.WithholdingTaxCertificates, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = withholdingtaxcertificates, GetOriginSAPValueMethod = () => { return payments.WithholdingTaxCertificates; }, NameProperty = "WithholdingTaxCertificates" });
                }
                return withholdingtaxcertificates;
            }
        }
        public int BlanketAgreement
        {
            get { return payments.BlanketAgreement; }
            set
            {
                payments.BlanketAgreement = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum PaymentByWTCertif
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments.PaymentByWTCertif); }
            set
            {
                // The setter converts the base layer value back to the SAPbobsCOM enum, mirroring
                // the getter, so both directions depend on ConvertEnum matching the two enum
                // types.
                payments.PaymentByWTCertif = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public CylaLia.BaseLayer.DI.ElectronicProtocols ElectronicProtocols
        {
            get
            {
                if (electronicprotocols == null)
                {
                    // Same lazy wrap-and-register pattern; this PaymentsSap instance is passed to
                    // GetWrapper alongside the COM child.
                    electronicprotocols = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicProtocols>(payments.ElectronicProtocols, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = electronicprotocols, GetOriginSAPValueMethod = () => { return payments.ElectronicProtocols; }, NameProperty = "ElectronicProtocols" });
                }
                return electronicprotocols;
            }
        }
    }
}

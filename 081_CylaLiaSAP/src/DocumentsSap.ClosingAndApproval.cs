/*
 * Exposes closing, approval, landed-cost and discount fields of the wrapped SAP documents COM
 * object as DocumentsSap properties. Enum values pass through Wrapper.Wrapper.ConvertEnum in both
 * directions, so callers use the wrapper's enums while the COM object gets SAPbobsCOM enums. Plain
 * values pass straight through, and the approval-request collection is wrapped once, then cached.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using System;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, Documents
    {
        public BoYesNoEnum ApplyCurrentVATRatesForDownPaymentsToDraw { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.ApplyCurrentVATRatesForDownPaymentsToDraw); set => documents.ApplyCurrentVATRatesForDownPaymentsToDraw = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public ClosingOptionEnum ClosingOption { get => Wrapper.Wrapper.ConvertEnum<ClosingOptionEnum>(documents.ClosingOption); set => documents.ClosingOption = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ClosingOptionEnum>(value); }
        public DateTime SpecifiedClosingDate { get => documents.SpecifiedClosingDate; set => documents.SpecifiedClosingDate = value; }
        public BoYesNoEnum OpenForLandedCosts { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.OpenForLandedCosts); set => documents.OpenForLandedCosts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// The first read wraps the COM collection, caches it in document_approvalrequests and
        /// registers a descriptor in disposables, whose delegate re-reads the live COM property.
        /// Later reads return the cached wrapper without registering again.
        /// </summary>
        public Document_ApprovalRequests Document_ApprovalRequests  { get { if (document_approvalrequests == null) { document_approvalrequests = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Document_ApprovalRequests>(documents.Document_ApprovalRequests, this));  disposables.Add(new DisposeDecriptor() { BaseObject = document_approvalrequests, GetOriginSAPValueMethod = () => { return documents.Document_ApprovalRequests; }, NameProperty = "Document_ApprovalRequests" }); } return document_approvalrequests; }}
        /// <summary>
        /// Read-only: the status is only read from the COM object and converted.
        /// </summary>
        public DocumentAuthorizationStatusEnum AuthorizationStatus => Wrapper.Wrapper.ConvertEnum<DocumentAuthorizationStatusEnum>(documents.AuthorizationStatus);
        public double TotalDiscountFC => documents.TotalDiscountFC;
        public double TotalDiscountSC => documents.TotalDiscountSC;
        public BoYesNoEnum RelevantToGTS { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.RelevantToGTS); set => documents.RelevantToGTS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}

/*
 * Reads and writes a business partner's EDI IDs, residence number type, Intrastat extension,
 * federal tax ID and relationship start date straight on the wrapped SAP object. Enums are
 * translated between SAP and base-layer types, and the Intrastat extension is wrapped once, then
 * reused.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using System;

    internal partial class BusinessPartnersSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public string EDISenderID { get => this.businesspartners.EDISenderID; set => this.businesspartners.EDISenderID = value; }
        public string EDIRecipientID { get => this.businesspartners.EDIRecipientID; set => this.businesspartners.EDIRecipientID = value; }
        /// <summary>
        /// Wrapper.ConvertEnum maps both ways: the getter returns the base-layer enum and the
        /// setter stores the SAP enum.
        /// </summary>
        public CylaLia.BaseLayer.DI.ResidenceNumberTypeEnum ResidenNumber { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResidenceNumberTypeEnum>(this.businesspartners.ResidenNumber); set => this.businesspartners.ResidenNumber = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResidenceNumberTypeEnum>(value); }
        /// <summary>
        /// The wrapper is built on first read and cached in the field. Its descriptor in
        /// disposables holds the property name and a callback that rereads the SAP
        /// IntrastatExtension.
        /// </summary>
        public CylaLia.BaseLayer.DI.BPIntrastatExtension IntrastatExtension { get { if (this.intrastatextension == null) { this.intrastatextension = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPIntrastatExtension>(this.businesspartners.IntrastatExtension, this); this.disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = this.intrastatextension, GetOriginSAPValueMethod = () => { return this.businesspartners.IntrastatExtension; }, NameProperty = nameof(this.IntrastatExtension) }); }; return this.intrastatextension; } }

        public string UnifiedFederalTaxID { get => this.businesspartners.UnifiedFederalTaxID; set => this.businesspartners.UnifiedFederalTaxID = value; }
        /// <summary>
        /// Passed through unchanged, with no conversion or validation.
        /// </summary>
        public System.DateTime RelationshipDateFrom { get => this.businesspartners.RelationshipDateFrom; set => this.businesspartners.RelationshipDateFrom = value; }
    }
}

/*
 * Exposes properties of the wrapped documents object through the DI.Documents interface, with each
 * getter and setter forwarding straight to that object, so reads and writes keep no local state.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using DI = CylaLia.BaseLayer.DI;

    internal partial class DocumentsSap : BaseCOMBridge, DI.Documents
    {
        public int Receiver { get => this.documents.Receiver; set => this.documents.Receiver = value; }

        public int BlanketAgreementNumber { get => this.documents.BlanketAgreementNumber; set => this.documents.BlanketAgreementNumber = value; }

        /// <summary>
        /// The layer's interface and SAPbobsCOM declare separate BoYesNoEnum types, so the getter
        /// and setter each convert through Wrapper.ConvertEnum in opposite directions.
        /// </summary>
        public DI.BoYesNoEnum IsAlteration { get => Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(this.documents.IsAlteration); set => this.documents.IsAlteration = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public DateTime AssetValueDate { get => this.documents.AssetValueDate; set => this.documents.AssetValueDate = value; }
        public string Requester { get => this.documents.Requester; set => this.documents.Requester = value; }
        public string RequesterName { get => this.documents.RequesterName; set => this.documents.RequesterName = value; }
    }
}

/*
 * Exposes five business-partner properties by passing each read and write straight through to the
 * wrapped businesspartners object, so no value is kept in this class. Four properties pass values
 * unchanged, while TypeOfOperation converts between two enum types on each access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public DateTime RelationshipDateTill
        {
            get => this.businesspartners.RelationshipDateTill;
            set => this.businesspartners.RelationshipDateTill = value;
        }
        public string RelationshipCode
        {
            get => this.businesspartners.RelationshipCode;
            set => this.businesspartners.RelationshipCode = value;
        }
        public int AttachmentEntry
        {
            get => this.businesspartners.AttachmentEntry;
            set => this.businesspartners.AttachmentEntry = value;
        }
        public TypeOfOperationEnum TypeOfOperation
        {
            // The getter boxes the wrapped object's SAPbobsCOM value and converts it to this
            // layer's TypeOfOperationEnum through Wrapper.ConvertEnum, and the setter converts the
            // other way.
            get => Wrapper.Wrapper.ConvertEnum<TypeOfOperationEnum>((object)this.businesspartners.TypeOfOperation);
            set => this.businesspartners.TypeOfOperation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TypeOfOperationEnum>((object)value);
        }
        public int OwnerCode
        {
            get => this.businesspartners.OwnerCode;
            set => this.businesspartners.OwnerCode = value;
        }
    }
}

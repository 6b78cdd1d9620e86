/*
 * Exposes several properties of the underlying SAPbobsCOM document through this wrapper's own
 * types. Plain values pass straight through, and enum values are converted between the wrapper's
 * enum and SAP's enum in both directions. UserFields is built lazily on first read and registered
 * in the shared disposables collection.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        public BoYesNoEnum ShowSCN
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.documents.ShowSCN);
            set => this.documents.ShowSCN = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public int Series
        {
            get => this.documents.Series;
            set => this.documents.Series = value;
        }

        public DateTime TaxDate
        {
            get => this.documents.TaxDate;
            set => this.documents.TaxDate = value;
        }

        public BoYesNoEnum PartialSupply
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.documents.PartialSupply);
            set => this.documents.PartialSupply = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public UserFields UserFields
        {
            get
            {
                // The wrapper is created and cached on first access, so later reads return the
                // same instance and only one descriptor is ever added.
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.documents.UserFields, this);
                    // The lambda reads documents.UserFields each time it is invoked, not the value
                    // present now.
                    disposables.Add(
                        new DisposeDecriptor()
                        {
                            BaseObject = this.userfields,
                            GetOriginSAPValueMethod = () => documents.UserFields,
                            NameProperty = "UserFields",
                        }
                        );
                }
                return this.userfields;
            }
        }
        
        public BoObjectTypes DocObjectCode
        {
            get => Wrapper.Wrapper.ConvertEnum<BoObjectTypes>(documents.DocObjectCode);
            set => this.documents.DocObjectCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(value);
        }
    }
}

/*
 * Exposes the VAT, down-payment and child-collection members of a wrapped SAP Business One
 * document by forwarding each property to the underlying documents COM object. Enum values cross
 * the boundary through ConvertEnum in both directions, mapping this layer's enums to and from the
 * SAPbobsCOM ones. Child collections are wrapped on first access, cached in fields and recorded in
 * disposables, each with a lambda that re-reads the raw COM collection.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        public BoYesNoEnum UseCorrectionVATGroup
        {
            get
            {
                // Converts the SAPbobsCOM value to this layer's BoYesNoEnum; the setter converts
                // the other way.
                return documents.UseCorrectionVATGroup.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                documents.UseCorrectionVATGroup = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        /// <summary>
        /// There is no setter, so callers can only read the discount.
        /// </summary>
        public double TotalDiscount
        {
            get
            {
                return documents.TotalDiscount;
            }
        }

        public double VatPercent
        {
            get
            {
                return documents.VatPercent;
            }
            set
            {
                documents.VatPercent = value;
            }
        }

        public DocumentPackages Packages
        {
            get
            {
                // Because of this null check, each collection is wrapped and registered once per
                // instance, and later reads return the cached wrapper.
                if (packages == null)
                {
                    packages = (DocumentPackages)documents.Packages.GetWrapper(this);
                    // The descriptor pairs the wrapper with a lambda that returns the live
                    // documents.Packages and with the name Packages, so the raw COM collection can
                    // be reached beside its wrapper.
                    disposables.Add(new DisposeDecriptor() { BaseObject = packages, GetOriginSAPValueMethod = () => { return documents.Packages; }, NameProperty = "Packages" });

                }
                return packages;
            }
        }

        public Document_Installments Installments
        {
            get
            {
                if (installments == null)
                {
                    installments = (Document_Installments)documents.Installments.GetWrapper(this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = installments, GetOriginSAPValueMethod = () => { return documents.Installments; }, NameProperty = "Installments" });

                }
                return installments;
            }
        }

        public Document_SpecialLines SpecialLines
        {
            get
            {
                if (speciallines == null)
                {
                    speciallines = (Document_SpecialLines)documents.SpecialLines.GetWrapper(this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = speciallines, GetOriginSAPValueMethod = () => { return documents.SpecialLines; }, NameProperty = "SpecialLines" });

                }
                return speciallines;
            }
        }

        /// <summary>
        /// Amount and percentage pass through unchanged, and nothing here keeps them consistent
        /// with each other or with DownPaymentType.
        /// </summary>
        public double DownPaymentAmount
        {
            get
            {
                return documents.DownPaymentAmount;
            }

            set
            {
                documents.DownPaymentAmount = value;
            }
        }

        public double DownPaymentPercentage
        {
            get
            {
                return documents.DownPaymentPercentage;
            }

            set
            {
                documents.DownPaymentPercentage = value;
            }
        }

        public DownPaymentTypeEnum DownPaymentType
        {
            get
            {
                return documents.DownPaymentType.ConvertEnum<DownPaymentTypeEnum>();
            }

            set
            {
                documents.DownPaymentType = value.ConvertEnum<SAPbobsCOM.DownPaymentTypeEnum>();
            }
        }
    }


}

/*
 * Wraps one SAPbobsCOM blanket agreement detail line behind the CylaLia interface, with each
 * property and method forwarding to the held COM object. Enum properties convert in both
 * directions through Wrapper.ConvertEnum, and the user fields collection is wrapped on first use
 * and added to the disposables list. The XML file and XML string import methods and ToXMLFile call
 * the COM object first and then Execute with the original object and the method's name. DisposeImp
 * releases the COM object, and Get/SetOriginalSapObject read or replace it.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    [Log]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreements_DetailsLine))]
    internal class BlanketAgreements_DetailsLineSap : BaseCOMBridge, BlanketAgreements_DetailsLine
    {
        private string token;
        private Fields userfields;

        public SAPbobsCOM.BlanketAgreements_DetailsLine OriginalSapObject
        {
            get => this.blanketagreements_detailsline;
            private set => this.blanketagreements_detailsline = value;
        }

        /// <summary>
        /// The COM object every member reads or writes. It is null after DisposeImp, so any later
        /// property or method call throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.BlanketAgreements_DetailsLine blanketagreements_detailsline;

        public BlanketAgreements_DetailsLineSap(SAPbobsCOM.BlanketAgreements_DetailsLine __blanketagreements_detailsline)
        {
            this.blanketagreements_detailsline = __blanketagreements_detailsline;
        }

        public string Token { get => token; set => token = value; }
        public int AgreementNo => blanketagreements_detailsline.AgreementNo;
        public int AgreementRowNumber => blanketagreements_detailsline.AgreementRowNumber;
        public int AgreementEffectiveRowNumber => blanketagreements_detailsline.AgreementEffectiveRowNumber;
        /// <summary>
        /// The getter maps the SAP enum to the local BlanketAgreementDatePeriodsEnum, and the
        /// setter maps the local value back before assigning it to the COM object.
        /// </summary>
        public BlanketAgreementDatePeriodsEnum Frequency { get => Wrapper.Wrapper.ConvertEnum<BlanketAgreementDatePeriodsEnum>(blanketagreements_detailsline.Frequency); set => blanketagreements_detailsline.Frequency = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BlanketAgreementDatePeriodsEnum>(value); }

        public System.DateTime From { get => blanketagreements_detailsline.From; set => blanketagreements_detailsline.From = value; }
        public System.DateTime To { get => blanketagreements_detailsline.To; set => blanketagreements_detailsline.To = value; }
        public string ReleaseInformation { get => blanketagreements_detailsline.ReleaseInformation; set => blanketagreements_detailsline.ReleaseInformation = value; }
        public double Quantity { get => blanketagreements_detailsline.Quantity; set => blanketagreements_detailsline.Quantity = value; }
        public string Warehouse { get => blanketagreements_detailsline.Warehouse; set => blanketagreements_detailsline.Warehouse = value; }
        public string FreeText { get => blanketagreements_detailsline.FreeText; set => blanketagreements_detailsline.FreeText = value; }
        public BoYesNoEnum ConsumeSalesForecast { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(blanketagreements_detailsline.ConsumeSalesForecast); set => blanketagreements_detailsline.ConsumeSalesForecast = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public Fields UserFields
        {
            get
            {
                // The wrapper is built once per instance, so the descriptor is registered only on
                // the first access and later reads return the same cached wrapper.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(blanketagreements_detailsline.UserFields, this);
                    // GetOriginSAPValueMethod reads UserFields from the field at the time it is
                    // called, not from the object present when the descriptor was created.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => blanketagreements_detailsline.UserFields,
                        NameProperty = "UserFields"
                    }); ;
                }
                return userfields;
            }
        }

        public double PlannedAmountLC { get => blanketagreements_detailsline.PlannedAmountLC; set => blanketagreements_detailsline.PlannedAmountLC = value; }
        public double PlannedAmountFC { get => blanketagreements_detailsline.PlannedAmountFC; set => blanketagreements_detailsline.PlannedAmountFC = value; }

        public void ToXMLFile(string bstrFileName)
        {
            blanketagreements_detailsline.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the COM result directly, with no Execute call, unlike the file and string
            // import methods.
            return blanketagreements_detailsline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return blanketagreements_detailsline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            blanketagreements_detailsline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            blanketagreements_detailsline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release happens before the reference is cleared, so the wrapper holds no
            // reference to a released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return blanketagreements_detailsline;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted to the COM interface type at run time, so an object
            // of another type fails here. The cached userfields wrapper is left as it is.
            this.blanketagreements_detailsline = newObject;
        }
    }
}

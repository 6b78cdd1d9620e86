/*
 * Exposes a COM country record from the SAP DI API through the internal Country interface,
 * forwarding each property get and set straight to the wrapped object. Enum properties are
 * translated between the local enums and the SAPbobsCOM enums with Wrapper.ConvertEnum. The
 * wrapped object sits in one field that OriginalSapObject, GetOriginalSapObject and
 * SetOriginalSapObject expose, so the base class can read, replace or release it. User fields are
 * wrapped on first read and registered in the inherited disposables list. The XML loaders and
 * ToXMLFile call Execute after the COM call; DisposeImp releases the COM object and clears the
 * field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Country))]
    internal class CountrySap : BaseCOMBridge, Country
    {
        /// <summary>
        /// Every forwarding property reads and writes through this one reference, so replacing it
        /// with SetOriginalSapObject redirects all of them at once.
        /// </summary>
        private SAPbobsCOM.Country country;

        public SAPbobsCOM.Country OriginalSapObject
        {
            get
            {
                return this.country;
            }

            // Private so that only this class can clear the reference, which DisposeImp does after
            // releasing the COM object.
            private set
            {
                country = value;
            }
        }

        /// <summary>
        /// Held only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;

        /// <summary>
        /// The argument is not checked, so a null here only surfaces as a NullReferenceException on
        /// the first property access.
        /// </summary>
        public CountrySap(SAPbobsCOM.Country __country)
        {
            this.country = __country;
        }

        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public string Code
        {
            get
            {
                return this.country.Code;
            }

            set
            {
                this.country.Code = value;
            }
        }

        public string Name
        {
            get
            {
                return this.country.Name;
            }

            set
            {
                this.country.Name = value;
            }
        }

        public string CodeForReports
        {
            get
            {
                return this.country.CodeForReports;
            }

            set
            {
                this.country.CodeForReports = value;
            }
        }

        public int AddressFormat
        {
            get
            {
                return this.country.AddressFormat;
            }

            set
            {
                this.country.AddressFormat = value;
            }
        }

        /// <summary>
        /// Get converts the SAP value to the local BoYesNoEnum and set converts back, so a write
        /// followed by a read passes through ConvertEnum in both directions.
        /// </summary>
        public BoYesNoEnum EU
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.country.EU);
            }

            set
            {
                this.country.EU = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int NumberOfDigitsForTaxID
        {
            get
            {
                return this.country.NumberOfDigitsForTaxID;
            }

            set
            {
                this.country.NumberOfDigitsForTaxID = value;
            }
        }

        public int BankCodeDigits
        {
            get
            {
                return this.country.BankCodeDigits;
            }

            set
            {
                this.country.BankCodeDigits = value;
            }
        }

        public int BankBranchDigits
        {
            get
            {
                return this.country.BankBranchDigits;
            }

            set
            {
                this.country.BankBranchDigits = value;
            }
        }

        public int BankAccountDigits
        {
            get
            {
                return this.country.BankAccountDigits;
            }

            set
            {
                this.country.BankAccountDigits = value;
            }
        }

        public int BankControlKeyDigits
        {
            get
            {
                return this.country.BankControlKeyDigits;
            }

            set
            {
                this.country.BankControlKeyDigits = value;
            }
        }

        /// <summary>
        /// Same two-way conversion as the yes/no properties, but between the local and SAPbobsCOM
        /// DomesticBankAccountValidationEnum types.
        /// </summary>
        public DomesticBankAccountValidationEnum DomesticAccountValidation
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<DomesticBankAccountValidationEnum>(this.country.DomesticAccountValidation);
            }

            set
            {
                this.country.DomesticAccountValidation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DomesticBankAccountValidationEnum>(value);
            }
        }

        public BoYesNoEnum IbanValidation
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.country.IbanValidation);
            }

            set
            {
                this.country.IbanValidation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Blacklisted
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.country.Blacklisted);
            }

            set
            {
                this.country.Blacklisted = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string UICCountryCode
        {
            get
            {
                return this.country.UICCountryCode;
            }

            set
            {
                this.country.UICCountryCode = value;
            }
        }

        public BoYesNoEnum EAEU
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.country.EAEU);
            }

            set
            {
                this.country.EAEU = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        private CylaLia.BaseLayer.DI.Fields userfields;

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // Built once on first read and then cached, so repeated reads return the same
                // wrapper instead of creating a new one each time.
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(this.country.UserFields, this);
                    // The descriptor keeps the wrapper, the property name and a delegate; because
                    // the lambda reads the country field when it is invoked, it returns the
                    // UserFields of whatever object is current at that moment, including one set
                    // later by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return country.UserFields; },
                        NameProperty = nameof(UserFields) 
                    });
                }

                return this.userfields;
            }
        }

        /// <summary>
        /// The COM call runs first, so if it throws, Execute is never reached for this call.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            this.country.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and string loaders, the two string-returning methods hand back the COM
        /// result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            string returnValue = this.country.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue = this.country.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.country.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.country.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The release goes through OriginalSapObject, and the private setter then nulls the field,
        /// so any later property access dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object returnValue = this.country;
            return returnValue;
        }

        /// <summary>
        /// Assigning through dynamic defers the type check to run time; an object that cannot be
        /// converted to SAPbobsCOM.Country raises a runtime binder exception here rather than a
        /// compile error.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.country = (dynamic)newObject;
        }
    }
}

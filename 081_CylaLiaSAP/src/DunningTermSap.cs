/*
 * Adapts an SAP Business One DI API DunningTerm COM object to the CylaLia DunningTerm interface by
 * forwarding every member to one wrapped object. Scalar properties read and write the COM object
 * directly. Enum properties convert between the two libraries' enum types in both directions. The
 * lines collection is wrapped lazily on first read and registered with the base class's
 * disposables list. XML calls go to the COM object, and the file and string imports and the file
 * export then report to the base Execute. DisposeImp releases the COM object and clears the
 * reference, so the wrapper is unusable afterwards.
 */
using System;
using System.Linq;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute records SAPbobsCOM.DunningTerm as the wrapped type, matching the type the
    /// constructor accepts and the field stores.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.DunningTerm))]
    class DunningTermSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DunningTerm
    {
        /// <summary>
        /// The single reference to the COM object; every property, the XML methods,
        /// GetOriginalSapObject and SetOriginalSapObject all go through it, so replacing it
        /// redirects all later calls.
        /// </summary>
        private SAPbobsCOM.DunningTerm dunningterm;
        /// <summary>
        /// Declared with new to hide the base member of the same name with a typed version backed
        /// by the same field; the private setter exists so DisposeImp can clear the reference.
        /// </summary>
        public new SAPbobsCOM.DunningTerm OriginalSapObject
        {
            get
            {
                return dunningterm;
            }

            private set 
            {
                dunningterm = value; 
            }
        }

        /// <summary>
        /// Backed by strToken, declared further down; nothing else in this class reads or writes
        /// that field.
        /// </summary>
        public string Token { get { return strToken; } set { strToken = value; } }
        /// <summary>
        /// The argument is stored without a null check, so a null object only fails later, with a
        /// NullReferenceException on the first member access.
        /// </summary>
        public DunningTermSap(SAPbobsCOM.DunningTerm _dunningterm)
        {
            dunningterm = _dunningterm;
        }
        public string Code
        {
            get
            {
                return dunningterm.Code;
            }
            set
            {
                dunningterm.Code = value;
            }
        }

        public string Name
        {
            get
            {
                return dunningterm.Name;
            }
            set
            {
                dunningterm.Name = value;
            }
        }

        /// <summary>
        /// Nothing is cached here or in the other enum properties; each get converts the COM
        /// object's current value through Wrapper.ConvertEnum, and each set converts the CylaLia
        /// value back before writing.
        /// </summary>
        public CylaLia.BaseLayer.DI.GroupingMethodEnum GroupingMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.GroupingMethodEnum>(dunningterm.GroupingMethod);
            }
            set
            {
                dunningterm.GroupingMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GroupingMethodEnum>(value);
            }
        }

        /// <summary>
        /// Plain pass-through with no range checks in this class, so whatever value is assigned
        /// reaches the COM object unchanged, and any rejection comes from there.
        /// </summary>
        public int DaysInYear
        {
            get
            {
                return dunningterm.DaysInYear;
            }
            set
            {
                dunningterm.DaysInYear = value;
            }
        }

        public int DaysInMonth
        {
            get
            {
                return dunningterm.DaysInMonth;
            }
            set
            {
                dunningterm.DaysInMonth = value;
            }
        }

        public CylaLia.BaseLayer.DI.CalculateInterestMethodEnum CalculateInterestMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CalculateInterestMethodEnum>(dunningterm.CalculateInterestMethod);
            }
            set
            {
                dunningterm.CalculateInterestMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CalculateInterestMethodEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.ExchangeRateSelectEnum ExchangeRateSelect
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ExchangeRateSelectEnum>(dunningterm.ExchangeRateSelect);
            }
            set
            {
                dunningterm.ExchangeRateSelect = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExchangeRateSelectEnum>(value);
            }
        }

        public double YearlyInterestRate
        {
            get
            {
                return dunningterm.YearlyInterestRate;
            }
            set
            {
                dunningterm.YearlyInterestRate = value;
            }
        }

        public double LetterFee
        {
            get
            {
                return dunningterm.LetterFee;
            }
            set
            {
                dunningterm.LetterFee = value;
            }
        }

        public string LetterFeeCurrency
        {
            get
            {
                return dunningterm.LetterFeeCurrency;
            }
            set
            {
                dunningterm.LetterFeeCurrency = value;
            }
        }

        public double MinimumBalance
        {
            get
            {
                return dunningterm.MinimumBalance;
            }
            set
            {
                dunningterm.MinimumBalance = value;
            }
        }

        public string MinimumBalanceCurrency
        {
            get
            {
                return dunningterm.MinimumBalanceCurrency;
            }
            set
            {
                dunningterm.MinimumBalanceCurrency = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum IncludeInterest
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(dunningterm.IncludeInterest);
            }
            set
            {
                dunningterm.IncludeInterest = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ApplyHighestLetterTemplate
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(dunningterm.ApplyHighestLetterTemplate);
            }
            set
            {
                dunningterm.ApplyHighestLetterTemplate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// Cache for the wrapped lines collection; it stays null until DunningTermLines is first
        /// read.
        /// </summary>
        private CylaLia.BaseLayer.DI.DunningTermLines dunningtermlines;
        public CylaLia.BaseLayer.DI.DunningTermLines DunningTermLines
        {
            get
            {
                // The wrapper is built only on the first read, so repeated reads return the same
                // instance and add only one disposables entry.
                if (dunningtermlines == null)
                {
                    // The current SAP lines object is wrapped with this instance passed as the
                    // parent.
                    dunningtermlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DunningTermLines>(dunningterm.DunningTermLines, this);
                    // The descriptor's delegate reads dunningterm at call time rather than
                    // capturing the object now, so after SetOriginalSapObject it yields the lines
                    // of the new COM object.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = dunningtermlines,
                        GetOriginSAPValueMethod = () => dunningterm.DunningTermLines,
                        NameProperty = "DunningTermLines"
                    });
                }
                return dunningtermlines;
            }
        }

        public CylaLia.BaseLayer.DI.AutomaticPostingEnum AutomaticPosting
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AutomaticPostingEnum>(dunningterm.AutomaticPosting);
            }
            set
            {
                dunningterm.AutomaticPosting = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AutomaticPostingEnum>(value);
            }
        }

        public string InterestAccount
        {
            get
            {
                return dunningterm.InterestAccount;
            }
            set
            {
                dunningterm.InterestAccount = value;
            }
        }

        public string FeeAccount
        {
            get
            {
                return dunningterm.FeeAccount;
            }
            set
            {
                dunningterm.FeeAccount = value;
            }
        }

        public CylaLia.BaseLayer.DI.BaseDateSelectEnum BaseDateSelect
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BaseDateSelectEnum>(dunningterm.BaseDateSelect);
            }
            set
            {
                dunningterm.BaseDateSelect = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BaseDateSelectEnum>(value);
            }
        }

        /// <summary>Exports the current business object to an .xml file.</summary>
        ///<param name="bstrFileName">
        ///        <para>The full path to the file to be created.</para>
        ///      </param>
        public void ToXMLFile(string bstrFileName)
        {
            // The export runs first and then Execute receives the COM object and the method name;
            // ToXMLString and GetXMLSchema only return the COM result and do not call Execute.
            dunningterm.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        ///<summary>Exports an object to an .xml string.</summary>
        ///<returns>
        ///        <para>
        ///          <c>.xml</c> content as string.</para>
        ///      </returns>
        public string ToXMLString()
        {
            return dunningterm.ToXMLString();
        }

        ///<summary>Exports XMLschema file definition.</summary>
        ///<returns>
        ///        <para>.xsd definition (XML Schema Definition) as string.</para>
        ///      </returns>
        public string GetXMLSchema()
        {
            return dunningterm.GetXMLSchema();
        }

        /// <summary>Imports an object from an .xml file into an DI-API object.</summary>
        ///<param name="bstrFileName">
        ///        <para>The full path to the file to be imported.</para>
        ///      </param>
        public void FromXMLFile(string bstrFileName)
        {
           // The import loads values into the existing COM object, which the property getters then
           // read directly; Execute is called afterwards with the object and the name
           // "FromXMLFile".
           dunningterm.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        ///<summary>Imports an .xml string into a DI-API object.</summary>
        ///<param name="bstrXML">
        ///        <para>The string representing an .xml to be converted to a DI APi object.</para>
        ///      </param>
        public void FromXMLString(string bstrXML)
        {
            // Same sequence as FromXMLFile, with the XML supplied as a string instead of a file
            // path.
            dunningterm.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");            
        }
        public override void DisposeImp()
        {

            // The COM object is released before the reference is cleared through the private
            // setter; after this, any property access meets a null field and throws.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the same reference that OriginalSapObject exposes, typed as object for the
        /// base-class contract.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return dunningterm;
        }

        private string strToken;

        /// <summary>
        /// The dynamic cast defers the conversion to run time, so an object that cannot be
        /// converted to SAPbobsCOM.DunningTerm throws at this assignment and leaves the field
        /// unchanged.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            dunningterm = (dynamic)newObject;
        }
    }
}

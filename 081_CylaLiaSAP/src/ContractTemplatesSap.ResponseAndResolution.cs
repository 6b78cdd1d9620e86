/*
 * Exposes contract template fields by forwarding each property to the SAP contract template object
 * held in contracttemplates. Plain values pass through unchanged, and enum values are converted
 * between this layer's enums and the SAP enums in both directions. The UserFields and Browser
 * sub-objects are wrapped on first read, cached, and recorded in disposables.
 */
using CylaLia.BaseLayer.DI;
using IBaseSap = CylaLia.BaseLayer.IBaseSap;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPX = SAPbobsCOM;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    internal partial class ContractTemplatesSap : BaseCOMBridge, ContractTemplates, IBaseSap
    {
        public string Remarks
        {
            get { return contracttemplates.Remarks; }
            set { contracttemplates.Remarks = value; }
        }

        public UserFields UserFields
        {
            get
            {
                // The wrapper is built only on the first read, and later reads return the cached
                // instance, so callers share one wrapper per template object.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPX.UserFields>(contracttemplates.UserFields, this);
                    // The descriptor stores the wrapper together with a delegate that reads
                    // contracttemplates.UserFields again and the property's name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => contracttemplates.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public DataBrowser Browser
        {
            get
            {
                // Browser uses the same lazy, cached and registered pattern as UserFields.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPX.DataBrowser>(contracttemplates.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => contracttemplates.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public BoYesNoEnum IncludeHolidays
        {
            // Reads convert the SAP enum to this layer's enum, and writes convert it back, so each
            // side only sees its own enum type.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.IncludeHolidays); }
            set { contracttemplates.IncludeHolidays = Wrapper.Wrapper.ConvertEnum<SAPX.BoYesNoEnum>(value); }
        }

        public BoResponseUnit ResponseUnit
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoResponseUnit>(contracttemplates.ResponseUnit); }
            set { contracttemplates.ResponseUnit = Wrapper.Wrapper.ConvertEnum<SAPX.BoResponseUnit>(value); }
        }

        public int ResolutionTime
        {
            get { return contracttemplates.ResolutionTime; }
            set { contracttemplates.ResolutionTime = value; }
        }

        public int AttachmentEntry
        {
            get { return contracttemplates.AttachmentEntry; }
            set { contracttemplates.AttachmentEntry = value; }
        }
    }
}

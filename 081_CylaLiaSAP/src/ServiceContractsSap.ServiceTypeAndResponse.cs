/*
 * Forwards service-contract fields of this wrapper to the underlying servicecontracts object,
 * reading and writing them through on every access. Enum properties are mapped between base-layer
 * enums and SAPbobsCOM enums by Wrapper.ConvertEnum in both directions. Browser and Lines are
 * wrapped on first access, cached in fields shared with the rest of the partial class, and
 * recorded in disposables.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ServiceContractsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceContracts
    {
        public string Remarks
        {
            get
            {
                return servicecontracts.Remarks;
            }
            set
            {
                servicecontracts.Remarks = value;
            }
        }

        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built only while the field is null, so later reads return the
                // same cached instance instead of wrapping servicecontracts.Browser again.
                if (browser==null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(servicecontracts.Browser,this);
                    // The descriptor carries the property name and a delegate that rereads
                    // servicecontracts.Browser, so it can reach the current SAP object, not only
                    // the one captured here.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = browser, NameProperty = "Browser", GetOriginSAPValueMethod = () => { return servicecontracts.Browser; } });
                }
                return browser;
            }
        }

        public BaseLayer.DI.ServiceContract_Lines Lines
        {
            get
            {
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceContract_Lines> (servicecontracts.Lines, this);
                    // Same lazy pattern as Browser; the delegate rereads servicecontracts.Lines.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = lines, NameProperty = "Lines", GetOriginSAPValueMethod = () => { return servicecontracts.Lines; } });
                }
                return lines;
            }
        }

        public BaseLayer.DI.BoYesNoEnum IncludeHolidays
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(servicecontracts.IncludeHolidays);
            }
            set
            {
                // The setter converts the other way, from base-layer value to SAPbobsCOM enum,
                // before assigning.
                servicecontracts.IncludeHolidays = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoServiceTypes ServiceType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoServiceTypes>(servicecontracts.ServiceType);
            }
            set
            {
                servicecontracts.ServiceType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoServiceTypes>(value);
            }
        }

        public BaseLayer.DI.BoResponseUnit ResponseUnit
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoResponseUnit>(servicecontracts.ResponseUnit);
            }
            set
            {
                servicecontracts.ResponseUnit =  Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoResponseUnit>(value);
            }
        }

        public int ResponseTime
        {
            get
            {
                return servicecontracts.ResponseTime;
            }
            set
            {
                // The value is stored as given, with no check against ResponseUnit.
                servicecontracts.ResponseTime = value;
            }
        }
    }
}

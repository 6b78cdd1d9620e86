/*
 * Wraps an SAP Business One COM WTDEffectiveDate object. Date and rate properties and the XML
 * calls are forwarded straight to that object. The value-range collection and user fields are
 * wrapped on first access, then cached, and each is registered in disposables. The base class can
 * read or replace the COM object through the override methods, and DisposeImp releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Internal class used for mapping WTDEffectiveDate interface with original SAP object
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDEffectiveDate))]
    internal class WTDEffectiveDateSap : BaseCOMBridge, WTDEffectiveDate
    {
        /// <summary>
        /// Passed to every Log attribute here. Only setters, the constructor and methods carry the
        /// attribute, so property getters are not logged.
        /// </summary>
        private const string LogLevel = "detailed";
        private SAPbobsCOM.WTDEffectiveDate wtdeffectivedate;
        /// <summary>
        /// Backs Token. It is held only in this wrapper and never written to the COM object.
        /// </summary>
        private string toz;
        /// <summary>
        /// Null until the WTDValueRangeCollection getter first runs, then reused for the wrapper's
        /// lifetime.
        /// </summary>
        private WTDValueRangeCollection wtdvaluerangecollection;
        private Fields userfields;

        
        /// <summary>
        /// Original COM object getter/setter
        /// </summary>
        public SAPbobsCOM.WTDEffectiveDate OriginalSapObject
        {
            get { return wtdeffectivedate; }
            [Log(LogLevel)]
            private set { wtdeffectivedate = value; }
        }

        /// <summary>
        /// set SAP.WTDEffectiveDate object for accessing original compnonents as well
        /// </summary>
        [Log(LogLevel)]
        public WTDEffectiveDateSap(SAPbobsCOM.WTDEffectiveDate __wtdeffectivedate)
        {
            // The argument is not null-checked. Every forwarding member dereferences this field,
            // so a null argument only fails on first use.
            this.wtdeffectivedate = __wtdeffectivedate;
        }
        
        public string Token
        {
            get
            {
                return toz;
            }
            [Log(LogLevel)]
            set
            {
                 toz = value;
            }
        }
        
        public int LineNumber
        {
            get
            {
                // LineNumber has no setter here, so the line number comes only from the COM
                // object.
                return wtdeffectivedate.LineNumber;
            }
        }
        
        public System.DateTime Effectivefrom
        {
            get
            {
                return wtdeffectivedate.Effectivefrom;
            }
            [Log(LogLevel)]
            set
            {
                 wtdeffectivedate.Effectivefrom = value;
            }
        }
        
        public double Rate
        {
            get
            {
                return wtdeffectivedate.Rate;
            }
            [Log(LogLevel)]
            set
            {
                 wtdeffectivedate.Rate = value;
            }
        }
        
        public WTDValueRangeCollection WTDValueRangeCollection
        {
            get
            {
                // Because of this check, the first read wraps and registers the child, and later
                // reads return the same instance. Each child therefore gets at most one disposal
                // descriptor.
                if (wtdvaluerangecollection == null)
                {
                    wtdvaluerangecollection = (WTDValueRangeCollection)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDValueRangeCollection>(wtdeffectivedate.WTDValueRangeCollection, this);
                    // The descriptor pairs the cached wrapper with a lambda that re-reads the COM
                    // property on demand, plus the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = wtdvaluerangecollection, GetOriginSAPValueMethod = () => { return wtdeffectivedate.WTDValueRangeCollection; }, NameProperty = "WTDValueRangeCollection" });
                }
                return wtdvaluerangecollection;
            }
        }
        
        // returns Fields wrapper
        public Fields UserFields
        {
            get
            {
                // Follows the same lazy wrap, cache and register pattern as
                // WTDValueRangeCollection.
                if (userfields == null)
                {
                    userfields = (Fields)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(wtdeffectivedate.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return wtdeffectivedate.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        } // end of UserFields
        
        /// <summary>
        /// For inner use only
        /// </summary>
        [Log(LogLevel)]
        public void ToXMLFile(string bstrFileName)
        {
            wtdeffectivedate.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and receives the COM object and the method name.
            // ToXMLString and GetXMLSchema only return the COM result and do not call Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        
        /// <summary>
        /// For inner use only
        /// </summary>
        [Log(LogLevel)]
        public string ToXMLString() {
            var res =  wtdeffectivedate.ToXMLString();
            return res;
        }
        
        /// <summary>
        /// For inner use only
        /// </summary>
        [Log(LogLevel)]
        public string GetXMLSchema() {
            var res =  wtdeffectivedate.GetXMLSchema();
            return res;
        }
        
        /// <summary>
        /// For inner use only
        /// </summary>
        [Log(LogLevel)]
        public void FromXMLFile(string bstrFileName)
        {
            wtdeffectivedate.FromXMLFile(bstrFileName);
            // As with ToXMLFile, the COM call happens first and Execute follows with the method
            // name.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        
        /// <summary>
        /// For inner use only
        /// </summary>
        [Log(LogLevel)]
        public void FromXMLString(string bstrXML)
        {
            wtdeffectivedate.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
 
        // release the COM object
        /// <summary>
        /// Internal use
        /// </summary>
        [Log(LogLevel)]
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release means any later forwarding call throws
            // NullReferenceException instead of touching a released COM object.
            OriginalSapObject = null;
        }

        /// <summary>
        /// Internal use
        /// </summary>
        [Log(LogLevel)]
        public override object GetOriginalSapObject()
        {
            return wtdeffectivedate;
        }

        /// <summary>
        /// Internal use
        /// </summary>
        [Log(LogLevel)]
        public override void SetOriginalSapObject(object newObject)
        {
          // The dynamic cast moves the type check to runtime. An object that is not a
          // WTDEffectiveDate fails at this assignment rather than at compile time.
          wtdeffectivedate = (dynamic)newObject;
        }
}
}

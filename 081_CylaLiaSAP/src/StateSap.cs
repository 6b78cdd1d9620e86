/*
 * Wraps an SAP Business One State COM object behind the CylaLia State interface, passing property
 * reads and writes straight to the wrapped object. The yes/no enum is converted between the two
 * libraries' types in each direction. The XML load and save methods call the COM method first and
 * then hand the object and method name to the inherited Execute. Disposal releases the COM object
 * and clears the reference.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.State))]
    [Log]
    class StateSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.State, IDisposable, CylaLia.BaseLayer.IBaseSap

    {
        /// <summary>
        /// Every forwarding member reads through this field, so after DisposeImp sets it to null
        /// those members throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.State state;
        public SAPbobsCOM.State OriginalSapObject
        {
            get
            {
                return state;
            }
            private set
            {
                state = value;
            }
        }

        public StateSap(SAPbobsCOM.State __state)
        {
            state = __state;
           
        }
        /// <summary>
        /// Kept only on this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public string Code
        {
            get
            {
                return state.Code;
            }
            set
            {
                state.Code = value;
            }
        }

        public string Country
        {
            get
            {
                return state.Country;
            }
            set
            {
                state.Country = value;
            }
        }

        public string Name
        {
            get
            {
                return state.Name;
            }
            set
            {
                state.Name = value;
            }
        }

        public string GSTCode
        {
            get
            {
                return state.GSTCode;
            }
            set
            {
                state.GSTCode = value;
            }
        }
        

        /// <summary>
        /// ConvertEnum maps between CylaLia's and SAPbobsCOM's BoYesNoEnum on both get and set.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsUnionTerritory
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(state.IsUnionTerritory);
            }
            set
            {
                state.IsUnionTerritory = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            state.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so an exception from ToXMLFile skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return state.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return state.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            state.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            state.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The COM object is released before the reference is cleared, so the release call still
        /// receives the live object.
        /// </summary>
        public override void DisposeImp()
        {    
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return state;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so a non-State object fails here
            // rather than at compile time.
            this.state = (dynamic)newObject;
        }
    }
}

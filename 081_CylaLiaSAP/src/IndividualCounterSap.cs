/*
 * Adapts a SAPbobsCOM IndividualCounter COM object to the CylaLia IndividualCounter interface by
 * forwarding each property and XML method to the wrapped object. CounterType is translated in both
 * directions through Wrapper.ConvertEnum between the two enum types. ToXMLFile, FromXMLFile and
 * FromXMLString report to the base class's Execute with the method name after the COM call;
 * ToXMLString and GetXMLSchema do not. The wrapped object can be replaced through
 * SetOriginalSapObject and is released by DisposeImp.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.IndividualCounter))]
    class IndividualCounterSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IndividualCounter
    {
        /// <summary>
        /// Every member reads or writes through this reference, so it must be non-null while the
        /// wrapper is in use.
        /// </summary>
        SAPbobsCOM.IndividualCounter individualcounter;
        /// <summary>
        /// Held only by this wrapper and never passed to the COM object.
        /// </summary>
        string token;


        public IndividualCounterSap(SAPbobsCOM.IndividualCounter __individualcounter)
        {
            individualcounter = __individualcounter;
        }
        public SAPbobsCOM.IndividualCounter OriginalSapObject
        {
            get { return individualcounter; }
            // Private so that DisposeImp can clear the reference without exposing a setter.
            private set { individualcounter = value; }

        }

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
        public int DocumentEntry
        {
            get
            {
                return individualcounter.DocumentEntry;
            }
        }

        public int CounterID
        {
            get
            {
                return individualcounter.CounterID;
            }

            set
            {
                individualcounter.CounterID = value;
            }
        }

        public CylaLia.BaseLayer.DI.CounterTypeEnum CounterType
        {
            get
            {
                // Converts the SAPbobsCOM enum into the CylaLia enum; the setter below performs
                // the reverse conversion.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CounterTypeEnum>(individualcounter.CounterType);
            }

            set
            {
                individualcounter.CounterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value);
            }
        }

        public string CounterName
        {
            get
            {
                return individualcounter.CounterName;
            }
        }

        public int CounterNumber
        {
            get
            {
                return individualcounter.CounterNumber;
            }

            set
            {
                individualcounter.CounterNumber = value;
            }
        }

        public int CounterVisualOrder
        {
            get
            {
                return individualcounter.CounterVisualOrder;
            }
        }



        public void ToXMLFile(string bstrFileName)
        {
            individualcounter.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, and receives the same object that
            // individualcounter holds.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return individualcounter.ToXMLString();
        }


        public string GetXMLSchema()
        {
            return individualcounter.GetXMLSchema();
        }


        public void FromXMLFile(string bstrFileName)
        {
            individualcounter.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            individualcounter.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Once the field is set to null here, any later property or method call dereferences null
        /// and throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return individualcounter;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning through dynamic defers the conversion to run time, so an object that is
            // not an IndividualCounter fails here rather than at compile time.
            individualcounter = (dynamic)newObject;
        }
    }
}

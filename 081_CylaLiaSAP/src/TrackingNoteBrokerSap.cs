namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using System;

    /// <summary>
    /// Wraps SAP Business One's Tracking Note Broker object
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNoteBroker))]
    internal class TrackingNoteBrokerSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TrackingNoteBroker, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every member reads and writes the COM object through this field, so after DisposeImp
        /// clears it any further call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TrackingNoteBroker trackingnotebroker;
        /// <summary>
        /// Backing store for Token; kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string rxq;
        public SAPbobsCOM.TrackingNoteBroker OriginalSapObject
        {
            get
            {
                return trackingnotebroker;
            }

            private set
            {
                trackingnotebroker = value;
            }
        }

        public TrackingNoteBrokerSap(SAPbobsCOM.TrackingNoteBroker __trackingnotebroker)
        {
            trackingnotebroker = __trackingnotebroker;
        }


        /// <summary>
        /// Get the Token Response from SAP Business One's Tracking Number Wizard
        /// </summary>
        public string Token
        {
            get
            {
                return rxq;
            }

            set
            {
                rxq = value;
            }
        }


        /// <summary>
        /// Gets the Tracking Number.
        /// </summary>
        public int TrackingNoteNumber
        {
            get
            {
                int ret;
                ret = trackingnotebroker.TrackingNoteNumber;

                return ret;
            }
        }


        /// <summary>
        /// Gets the Tracking Number's Index in the UDT array.
        /// </summary>
        public int TrackingNoteLineNumber
        {
            get
            {
                int ret;
                ret = trackingnotebroker.TrackingNoteLineNumber;

                return ret;
            }
        }


        /// <summary>
        /// Sets the Business Partner in the Tracking Number Wizard
        /// </summary>
        public string BPCode
        {
            get
            {
                string ret;
                ret = trackingnotebroker.BPCode;

                return ret;
            }

            set
            {
                trackingnotebroker.BPCode = value;
            }
        }


        /// <summary>
        /// Sets the Agreement Number in the Tracking Number Wizard
        /// </summary>
        public int AgreementNumber
        {
            get
            {
                int ret;
                ret = trackingnotebroker.AgreementNumber;

                return ret;
            }

            set
            {
                trackingnotebroker.AgreementNumber = value;
            }
        }


        /// <summary>
        /// Saves an XMLDocument as a file
        /// </summary>
        /// <param name="bstrFileName">XML File Path</param>
        public void ToXMLFile(string bstrFileName)
        {
            trackingnotebroker.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and is handed the wrapped object, so the result it
            // checks belongs to the file write that just happened.
            Execute(OriginalSapObject, "ToXMLFile");
        }


        /// <summary>
        /// Returns an XMLDocument as string
        /// </summary>
        /// <returns>XmlDocument</returns>
        public string ToXMLString()
        {
            string ret;
            // No Execute call follows here, unlike the file and load methods, so this read is
            // returned without that result check.
            ret = trackingnotebroker.ToXMLString();
            return ret;
        }


        /// <summary>
        /// Returns the loaded XSD File;
        /// </summary>
        /// <returns>XSD</returns>
        public string GetXMLSchema()
        {
            string ret;
            ret = trackingnotebroker.GetXMLSchema();
            return ret;
        }


        public void FromXMLFile(string bstrFileName)
        {
            trackingnotebroker.FromXMLFile(bstrFileName);
            // Loading replaces the broker's state; Execute checks that load before the caller
            // reads any property.
            Execute(OriginalSapObject, "FromXMLFile");
        }


        public void FromXMLString(string bstrXML)
        {
            trackingnotebroker.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Release the COM object before clearing the field, since ReleaseCOMObject needs the
            // live reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field goes through the private setter, the same field
            // GetOriginalSapObject returns, so that returns null afterwards.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)trackingnotebroker;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a TrackingNoteBroker
            // fails here rather than at compile time.
            trackingnotebroker = (dynamic)newObject;
        }
    }
}

using SAPbobsCOM;

namespace CylaLia.SAP
{
    using BaseLayer.DI;
    using Common;
    using BaseCom;
    using CylaLia.SAP.Wrapper;

    /// <summary>
    /// Maps this wrapper to the DI type it wraps, so wrapper code can pair the two types.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityRecipient))]
    internal class ActivityRecipientSap : BaseCOMBridge, ActivityRecipient
    {
        private SAPbobsCOM.ActivityRecipient activityrecipient;

        public SAPbobsCOM.ActivityRecipient OriginalSapObject
        {
            get
            {
                return this.activityrecipient;
            }

            private set
            {
                this.activityrecipient = value;
            }
        }

        public ActivityRecipientSap(SAPbobsCOM.ActivityRecipient __activityrecipient)
        {
            this.activityrecipient = __activityrecipient;
        }

        /// <summary>
        /// Held only on this wrapper and never passed to the DI object.
        /// </summary>
        public string Token { get; set; }

        public int LineNumber
        {
            get
            {
                return this.activityrecipient.LineNumber;
            }
        }

        public RecipientTypeEnum RecipientType
        {
            get
            {
                // The DI enum and the local enum are separate types, so values are converted in
                // both directions rather than cast.
                return Wrapper.Wrapper.ConvertEnum<RecipientTypeEnum>(this.activityrecipient.RecipientType);
            }

            set
            {
                this.activityrecipient.RecipientType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecipientTypeEnum>(value);
            }
        }

        public string RecipientCode
        {
            get
            {
                return this.activityrecipient.RecipientCode;
            }

            set
            {
                this.activityrecipient.RecipientCode = value;
            }
        }

        /// <summary>
        /// Exports the metadata to an XML file
        /// </summary>
        /// <param name="bstrFileName">the file name</param>
        /// <returns>void</returns>
        public void ToXMLFile(string bstrFileName)
        {
            this.activityrecipient.ToXMLFile(bstrFileName);
            // Execute runs after the DI call returns, so it sees the state that call left on the
            // wrapped object; keep this order if more steps are added.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Exports the metadata to an XML string
        /// </summary>
        /// <returns>string</returns>
        public string ToXMLString()
        {
            // Unlike the file and string imports, this export is not followed by Execute.
            var returnValue = this.activityrecipient.ToXMLString();

            return returnValue;
        }

        /// <summary>
        /// Retrieves the XMLSchema for exporting to an Xml file or a string
        /// </summary>
        /// <returns>string</returns>
        public string GetXMLSchema()
        {
            var returnValue = this.activityrecipient.GetXMLSchema();

            return returnValue;
        }

        /// <summary>
        /// Imports the metadata from an XML file
        /// </summary>
        /// <param name="bstrFileName">The file name</param>
        /// <returns>void</returns>
        public void FromXMLFile(string bstrFileName)
        {
            this.activityrecipient.FromXMLFile(bstrFileName);
            // Runs only after the import call returns; a throw from FromXMLFile skips it.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// Imports the metadata from an XML string
        /// </summary>
        /// <param name="bstrXML">the source Xml string</param>
        /// <returns>void</returns>
        public void FromXMLString(string bstrXML)
        {
            this.activityrecipient.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the DI and local objects dependent on this instance.
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM reference before the field is cleared; afterwards every member that
            // reads the field would dereference null.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the DI object
        /// </summary>
        /// <returns>object</returns>
        public override object GetOriginalSapObject()
        {
            return this.activityrecipient;
        }

        /// <summary>
        /// Sets the DI object
        /// </summary>
        /// <param name="newObject"></param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // SAPbobsCOM.ActivityRecipient fails here with a runtime binder exception rather than
            // at compile time.
            this.activityrecipient = (dynamic)newObject;
        }
    }
}

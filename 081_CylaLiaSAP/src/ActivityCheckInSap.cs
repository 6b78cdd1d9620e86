/*
 * Wraps a SAPbobsCOM.ActivityCheckIn COM object behind the CylaLia ActivityCheckIn interface. Most
 * properties read from or write straight to the wrapped object, while Token is kept only in this
 * wrapper. After ToXMLFile, FromXMLFile and FromXMLString do their work, they pass the wrapped
 * object and the operation name to the inherited Execute. DisposeImp releases the COM object and
 * clears the reference, so no member may be used after disposal.
 */
namespace CylaLia.SAP
{
    using global::SAPbobsCOM;
    using global::CylaLia.SAP.BaseCom;
    using global::CylaLia.BaseLayer.DI;
    using global::CylaLia.SAP.Wrapper;
    using global::CylaLia.SAP.Common;
    
    [WrapsAttribute(WrapperType = typeof(SAPbobsCOM.ActivityCheckIn))]
    class ActivityCheckInSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.ActivityCheckIn
    {
        /// <summary>
        /// Every member reads through this reference, so once DisposeImp sets it to null, any
        /// further property or XML call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ActivityCheckIn activitycheckin;
        /// <summary>
        /// Held only in the wrapper and never copied to the COM object.
        /// </summary>
        private string token;
        
        /// <summary>
        /// Stores the argument without a null check, so a null only shows up on the first member
        /// access.
        /// </summary>
        public ActivityCheckInSap(SAPbobsCOM.ActivityCheckIn __activitycheckin)
        {
            this.activitycheckin = __activitycheckin;
        }
        
        /// <summary>
        /// The private setter exists so DisposeImp can clear the reference through the property.
        /// </summary>
        public SAPbobsCOM.ActivityCheckIn OriginalSapObject
        {
            get
            {
                return this.activitycheckin;
            }
            private set
            {
                this.activitycheckin = value;
            }
        }
        
        /// <summary>
        /// LineNumber, Date, Time, HandledBy and HandledByEmployee expose no setter here, so
        /// callers can only read them.
        /// </summary>
        public int LineNumber
        {
            get
            {
                return this.activitycheckin.LineNumber;
            }
        }
        
        public System.DateTime Date
        {
            get
            {
                return this.activitycheckin.Date;
            }
        }
        
        public System.DateTime Time
        {
            get
            {
                return this.activitycheckin.Time;
            }
        }
        
        /// <summary>
        /// Location, Latitude and Longitude write through immediately, with no local copy.
        /// </summary>
        public string Location
        {
            get
            {
                return this.activitycheckin.Location;
            }
            set
            {
                this.activitycheckin.Location = value;
            }
        }
        
        public string Latitude
        {
            get
            {
                return this.activitycheckin.Latitude;
            }
            set
            {
                this.activitycheckin.Latitude = value;
            }
        }
        
        public string Longitude
        {
            get
            {
                return this.activitycheckin.Longitude;
            }
            set
            {
                this.activitycheckin.Longitude = value;
            }
        }
        
        public int HandledBy
        {
            get
            {
                return this.activitycheckin.HandledBy;
            }
        }
        
        public int HandledByEmployee
        {
            get
            {
                return this.activitycheckin.HandledByEmployee;
            }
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
        
        /// <summary>
        /// Execute runs only after the file has been written, and ToXMLString and GetXMLSchema skip
        /// it entirely.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            this.activitycheckin.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        
        public string ToXMLString()
        {
            return this.activitycheckin.ToXMLString();
        }
        
        public string GetXMLSchema()
        {
            return this.activitycheckin.GetXMLSchema();
        }
        
        /// <summary>
        /// Loads into the existing wrapped object rather than creating a new one.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            this.activitycheckin.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML)
        {
            this.activitycheckin.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }
        
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            return this.activitycheckin;
        }
        
        /// <summary>
        /// The dynamic cast fails at runtime for any object that is not an ActivityCheckIn, and the
        /// object it replaces is not released here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.activitycheckin = ((SAPbobsCOM.ActivityCheckIn)((dynamic)newObject));
        }
    }
}

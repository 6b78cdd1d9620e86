/*
 * Wraps a SAPbobsCOM WebClientPreference COM object behind the BaseLayer.DI.WebClientPreference
 * interface. Guid, UserID, TableName, ColumnName and DefaultValue read and write straight through
 * to the wrapped object, while Token lives only in this wrapper. The XML file and string loaders
 * and the file exporter call the COM method first, then hand the object and method name to the
 * inherited Execute. DisposeImp releases the COM object, and the base-class overrides let callers
 * read or swap the wrapped instance.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using Common = CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientPreference))]
    class WebClientPreferenceSap : BaseCOMBridge, BaseLayer.DI.WebClientPreference
    {

         /// <summary>
         /// Public read access to the wrapped COM object; the private setter lets DisposeImp clear
         /// it.
         /// </summary>
         public SAPbobsCOM.WebClientPreference OriginalSapObject
         {
             get
             {
                 return webclientpreference;
             }
             private set
             {
                 webclientpreference = value;
             }
         }

        private SAPbobsCOM.WebClientPreference webclientpreference;
        /// <summary>
        /// Stored only here and never copied into the COM object.
        /// </summary>
        private string token;

        public WebClientPreferenceSap(SAPbobsCOM.WebClientPreference __webclientpreference)
        {
            webclientpreference = __webclientpreference;
        }


        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }

        public string Guid
        {
            get { return OriginalSapObject.Guid; }
            set { OriginalSapObject.Guid = value ;}
        }

        public int UserID
        {
            get { return OriginalSapObject.UserID; }
            set { OriginalSapObject.UserID = value ;}
        }

        public string TableName
        {
            get { return OriginalSapObject.TableName; }
            set { OriginalSapObject.TableName = value ;}
        }

        public string ColumnName
        {
            get { return OriginalSapObject.ColumnName; }
            set { OriginalSapObject.ColumnName = value ;}
        }

        public string DefaultValue
        {
            get { return OriginalSapObject.DefaultValue; }
            set { OriginalSapObject.DefaultValue = value ;}
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing; ToXMLString and
            // GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Once this runs, the reference is null, so any later property or method access throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }

        public override object GetOriginalSapObject()
        { return OriginalSapObject; }

        /// <summary>
        /// The dynamic cast is checked at run time, so an object of the wrong type fails here
        /// instead of at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        { webclientpreference = (dynamic)newObject; }


    }
}

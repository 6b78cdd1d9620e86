/*
 * Adapts an SAP Business One DI API ActivityRecipientListParams COM object to the
 * ActivityRecipientListParams interface by forwarding property reads and XML persistence calls to
 * the wrapped object. The object is supplied to the constructor, exposed through OriginalSapObject
 * and the Get/SetOriginalSapObject overrides, and released by DisposeImp. The file and string
 * loaders and ToXMLFile also call Execute with their own name after the COM call returns. Token is
 * kept only in this wrapper and is never passed to the COM object.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Associates this class with the SAPbobsCOM type it wraps.
    /// </summary>
    [Wraps( WrapperType=typeof(SAPbobsCOM.ActivityRecipientListParams))]

    class ActivityRecipientListParamsSap : BaseCOMBridge, ActivityRecipientListParams
    {
        private SAPbobsCOM.ActivityRecipientListParams activityrecipientlistparams;
        /// <summary>
        /// Held only here; no member passes it to the wrapped COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.ActivityRecipientListParams OriginalSapObject
        {
            get { return activityrecipientlistparams; }
            private set
            {
                activityrecipientlistparams=value;
            }
        }

        /// <summary>
        /// Every SAP-backed member below reads or writes through the object stored here.
        /// </summary>
        public ActivityRecipientListParamsSap(SAPbobsCOM.ActivityRecipientListParams __activityrecipientlistparams )
        {
            activityrecipientlistparams=__activityrecipientlistparams;
        }
        #region Implementation
		#region ActivityRecipientListParams

        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Code is the only SAP-backed property with a setter, and it writes straight to the COM
        /// object.
        /// </summary>
        public int Code
        {
            get { return activityrecipientlistparams.Code; }
            set
            {
                activityrecipientlistparams.Code = value;
            }
        }


        /// <summary>
        /// Name, Active and IsMultiple are read-only here.
        /// </summary>
        public string Name
        {
            get { return activityrecipientlistparams.Name; }
        }


        public BoYesNoEnum Active
        {
            // Maps the SAPbobsCOM enum value onto the local BoYesNoEnum type.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activityrecipientlistparams.Active); }
        }


        public BoYesNoEnum IsMultiple
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activityrecipientlistparams.IsMultiple); }
        }

		#endregion

		#region BaseObjectParams


            /// <summary>
            /// Allows  persistence of ActivityRecipientListParams object params in XML file.
            /// </summary>
            public void ToXMLFile(string bstrFileName)
            {
                activityrecipientlistparams.ToXMLFile(bstrFileName);
                // Execute is passed the wrapped object and the method name after the COM call
                // completes; ToXMLString and GetXMLSchema return their results without calling it.
                Execute(OriginalSapObject, "ToXMLFile");
            }

            /// <summary>
            /// Allows  persistence of ActivityRecipientListParams object params as string xml format.
            /// </summary>
            public string ToXMLString()
            {
                string _ret= activityrecipientlistparams.ToXMLString(); ;
                return _ret;
            }

            /// <summary>
            /// Returns ActivityRecipientListParams XML schema.
            /// </summary>
            public string GetXMLSchema()
            {
                string _ret= activityrecipientlistparams.GetXMLSchema(); ;
                return _ret;
            }

            /// <summary>
            /// Fills ActivityRecipientListParams properties with values from given XML file (created by method ToXMLFile).
            /// </summary>
            public void FromXMLFile(string bstrFileName)
            {
                activityrecipientlistparams.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
            }

            /// <summary>
            /// Fills ActivityRecipientListParams properties with values from given XML message.
            /// </summary>
            public void FromXMLString(string bstrXML)
            {
                activityrecipientlistparams.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
		#endregion

		#region SAP Utils

        public override void DisposeImp()
        {
            // After the release the field is set to null, so any later member that reads it throws
            // a NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
		#endregion

		#region BaseRequestSAP

        public override object GetOriginalSapObject()
        {
            object _ret = activityrecipientlistparams;
            return _ret;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null argument of another type makes this cast throw an InvalidCastException,
            // while null is stored as is.
            this.activityrecipientlistparams = (SAPbobsCOM.ActivityRecipientListParams)newObject;
        }
		#endregion
        #endregion

    }
}

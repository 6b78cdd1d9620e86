/*
 * Wraps a SAP Business One DI API column-preferences parameter object behind the CylaLia
 * ColumnsPreferencesParams interface. User, FormID and each XML method forward to the one held COM
 * object. After the file writer and both loaders finish their COM call, they pass that object and
 * the method's name to the inherited Execute. DisposeImp hands the object to
 * Memory.ReleaseCOMObject and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP

{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ColumnsPreferencesParams))]
    class ColumnsPreferencesParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ColumnsPreferencesParams
    {
        /// <summary>
        /// Every property and method reads this field directly, so it must be non-null before any
        /// of them is used.
        /// </summary>
        private SAPbobsCOM.ColumnsPreferencesParams columnspreferencesparams;
        public SAPbobsCOM.ColumnsPreferencesParams OriginalSapObject
        {
            get
            {
                return columnspreferencesparams;
            }
            private set
            {
                columnspreferencesparams = value;
            }
        }

        public ColumnsPreferencesParamsSap(SAPbobsCOM.ColumnsPreferencesParams __columnspreferencesparams)
        {
            columnspreferencesparams = __columnspreferencesparams;
        }

        /// <summary>
        /// Kept only in the wrapper and never passed to the COM object.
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

        public int User
        {
            get
            {
                return columnspreferencesparams.User;
            }
            set
            {
                columnspreferencesparams.User = value;
            }
        }

        public string FormID
        {
            get
            {
                return columnspreferencesparams.FormID;
            }
            set
            {
                columnspreferencesparams.FormID = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            columnspreferencesparams.ToXMLFile(bstrFileName);
// Runs only after the COM call returns, so if that call throws, Execute is not reached.
Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            return columnspreferencesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return columnspreferencesparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            columnspreferencesparams.FromXMLFile(bstrFileName);
Execute(OriginalSapObject, "FromXMLFile");

        }

        public void FromXMLString(string bstrXML)
        {
            columnspreferencesparams.FromXMLString(bstrXML);
Execute(OriginalSapObject, "FromXMLString");

        }
        public override void DisposeImp()
        {
    CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once this is null, further property or method calls throw NullReferenceException.
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {
            return columnspreferencesparams;
        }

        /// <summary>
        /// The dynamic value is converted to SAPbobsCOM.ColumnsPreferencesParams at run time, so
        /// any other type fails here rather than on later use.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            columnspreferencesparams = newObject;
        }
    }
}

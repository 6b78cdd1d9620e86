/*
 * Wraps a SAPbobsCOM DocumentChangeMenuName COM object behind the CylaLia.BaseLayer.DI interface.
 * Each property reads and writes straight through to the wrapped object, so nothing is cached
 * here. The inherited base class reaches the wrapped object through GetOriginalSapObject and
 * SetOriginalSapObject, and DisposeImp releases it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DocumentChangeMenuName))]
    class DocumentChangeMenuNameSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DocumentChangeMenuName
    {
        /// <summary>
        /// The one wrapped COM instance. Every member reads it through OriginalSapObject, so it
        /// must be non-null until DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.DocumentChangeMenuName documentchangemenuname;
        private string token;
        public SAPbobsCOM.DocumentChangeMenuName OriginalSapObject
        {
            get
            {
                return documentchangemenuname;
            }

            private set
            {
                documentchangemenuname = value;
            }
        }
        /// <summary>
        /// Takes the existing COM object as given and creates nothing new, so the caller's object
        /// and this wrapper share one instance.
        /// </summary>
        public DocumentChangeMenuNameSap(SAPbobsCOM.DocumentChangeMenuName __documentchangemenuname)
        {
            documentchangemenuname = __documentchangemenuname;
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
        public string DocumentSubType
        {
            get
            {
                return OriginalSapObject.DocumentSubType;
            }

            set
            {
                OriginalSapObject.DocumentSubType = value;
            }
        }
        public string Document
        {
            get
            {
                return OriginalSapObject.Document;
            }

            set
            {
                OriginalSapObject.Document = value;
            }
        }
        public string ChangedMenuName
        {
            get
            {
                return OriginalSapObject.ChangedMenuName;
            }

            set
            {
                OriginalSapObject.ChangedMenuName = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // The inherited Execute gets the wrapped object and the method name only after the SAP
            // call returns. ToXMLString and GetXMLSchema make no such call.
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
        public override void DisposeImp()
        {
            // The COM object is released first and the reference is then cleared. Any later member
            // access calls into null and throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails here at assignment rather than at compile time.
            documentchangemenuname = (dynamic)newObject;
        }
    }
}

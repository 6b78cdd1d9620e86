/*
 * Wraps one SAPbobsCOM.AttributeGroupLine COM object behind the
 * CylaLia.BaseLayer.DI.AttributeGroupLine interface and forwards each property and method to it.
 * Setters write straight through to the COM object. Code and FieldType are read-only, and
 * FieldType is converted to the interface's own enum. ToXMLFile and the two XML loaders call the
 * COM method first, then pass the wrapped object and the method name to the base class's Execute.
 * DisposeImp releases the COM object and clears the reference, so forwarding members hit a null
 * reference afterwards.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AttributeGroupLine))]
    class AttributeGroupLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AttributeGroupLine
    {
        private SAPbobsCOM.AttributeGroupLine attributegroupline = null;
        /// <summary>
        /// Reads and writes the same field as attributegroupline, so assigning either one changes
        /// what every member forwards to.
        /// </summary>
        public SAPbobsCOM.AttributeGroupLine OriginalSapObject { get => attributegroupline; private set => attributegroupline = value; }
        public AttributeGroupLineSap(SAPbobsCOM.AttributeGroupLine __attributegroupline)
        {
            attributegroupline = __attributegroupline;
        }
        #region Properties
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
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
        public System.Int32 Code
        {
            get
            {
                return attributegroupline.Code;
            }
        }
        public System.Int32 SortNumber
        {
            get
            {
                return attributegroupline.SortNumber;
            }
            set
            {
                attributegroupline.SortNumber = value;
            }
        }
        public System.Int32 AttributeID
        {
            get
            {
                return attributegroupline.AttributeID;
            }
            set
            {
                attributegroupline.AttributeID = value;
            }
        }
        public System.String AttributeName
        {
            get
            {
                return attributegroupline.AttributeName;
            }
            set
            {
                attributegroupline.AttributeName = value;
            }
        }
        public AttributeGroupFieldTypeEnum FieldType
        {
            get
            {
                // There is no setter here; the COM value is converted through Wrapper.ConvertEnum
                // into AttributeGroupFieldTypeEnum on every read.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<AttributeGroupFieldTypeEnum>(attributegroupline.FieldType);
            }
        }
        public System.String DefaultValue
        {
            get
            {
                return attributegroupline.DefaultValue;
            }
            set
            {
                attributegroupline.DefaultValue = value;
            }
        }
        #endregion
        #region Methods
        public void ToXMLFile(System.String bstrFileName)
        {
            attributegroupline.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if ToXMLFile throws, Execute is never
            // reached.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// ToXMLString and GetXMLSchema return the COM result directly and, unlike the file and
        /// loader methods, do not call Execute.
        /// </summary>
        public System.String ToXMLString()
        {
            string l_Result;
            l_Result = attributegroupline.ToXMLString();
            return l_Result;
        }
        public System.String GetXMLSchema()
        {
            string l_Result;
            l_Result = attributegroupline.GetXMLSchema();
            return l_Result;
        }

        public void FromXMLFile(System.String bstrFileName)
        {
            attributegroupline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(System.String bstrXML)
        {
            attributegroupline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion
        #region IDisposable Members
        public override void DisposeImp()
        {
           
            // The COM object is released before the reference is cleared. After this, any property
            // or method that forwards to it throws NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        #region IBaseSap Members
        public override object GetOriginalSapObject()
        {
            return attributegroupline;
        }

        public override void SetOriginalSapObject([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]object newObject)
        {
            // The dynamic cast moves the type check to runtime. A newObject of another type fails
            // here with a binder exception, while null is accepted.
            attributegroupline = (dynamic)newObject;
        }
        #endregion
    }
}

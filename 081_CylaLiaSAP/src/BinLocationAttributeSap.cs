/*
 * Adapts an SAPbobsCOM BinLocationAttribute COM object to the CylaLia BinLocationAttribute
 * interface. It keeps the COM object in a private field and forwards property reads and writes and
 * the XML calls to it. The constructor supplies that object, and SetOriginalSapObject can replace
 * it later. The methods that load or save XML then call the inherited Execute with the wrapped
 * object and the method name. DisposeImp releases the COM object and sets the field to null.
 */
using System;

using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationAttribute))]
    internal class BinLocationAttributeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BinLocationAttribute
    {

        #region Warapper

        private SAPbobsCOM.BinLocationAttribute binlocationattribute;

        public SAPbobsCOM.BinLocationAttribute OriginalSapObject
        {
            [Log(AttributeExclude = true)]    
            get { return binlocationattribute; }
            private set
            {
                binlocationattribute = value;
            }
        }
        public BinLocationAttributeSap(SAPbobsCOM.BinLocationAttribute __binlocationattribute)
        {
            OriginalSapObject = __binlocationattribute;
        }
        #endregion
        #region BinLocationAttribute Members

        /// <summary>
        /// Belongs to the wrapper alone and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            [Log(AttributeExclude = true)]
            get { return token; }
            [Log(AttributeExclude = true)]
            set { token = value; }
        }
        public int Attribute
        {
            [Log(AttributeExclude = true)]
            get
            {
                return (int)this.binlocationattribute.Attribute; 
            }
            [Log(AttributeExclude = true)]
            set 
            {
                this.binlocationattribute.Attribute = value;
            }
        }
        public string Code
        {
            [Log(AttributeExclude = true)]
            get
            {
                return (string)this.binlocationattribute.Code; 
            }
            [Log(AttributeExclude = true)]
            set
            {
                this.binlocationattribute.Code = value;
            }
        }
        [Log(AttributeExclude = true)]
        public int AbsEntry
        {
            // Read-only: the wrapper exposes no setter for this key.
            get { return this.binlocationattribute.AbsEntry; }
        }
        [Log(AttributeExclude = true)]
        public void ToXMLFile(string bstrFileName)
        {
            this.binlocationattribute.ToXMLFile(bstrFileName);
            // Runs after the COM call has returned, passing the wrapped object and the literal
            // method name.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        [Log(AttributeExclude = true)]
        public string ToXMLString()
        {
            return (string)this.binlocationattribute.ToXMLString();
        }
        [Log(AttributeExclude = true)]
        public string GetXMLSchema()
        {
            return (string)this.binlocationattribute.GetXMLSchema();
        }
        [Log(AttributeExclude = true)]
        public void FromXMLFile(string bstrFileName)
        {
            this.binlocationattribute.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        [Log(AttributeExclude = true)]
        public void FromXMLString(string bstrXML)
        {
            this.binlocationattribute.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        #endregion
        #region IBaseSap
        [Log(AttributeExclude = true)]
        public override void DisposeImp()
        {
            // The COM reference is released first and the field cleared afterwards, so the wrapper
            // does not go on pointing at a released object.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;

        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning through dynamic moves the conversion to SAPbobsCOM.BinLocationAttribute to
            // run time. An object of another type therefore fails at this assignment, not at
            // compile time.
            dynamic p = newObject;
            this.binlocationattribute = p;
        }
        #endregion
    }
}

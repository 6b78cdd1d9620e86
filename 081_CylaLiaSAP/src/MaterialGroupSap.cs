/*
 * Wraps an SAP DI API MaterialGroup COM object behind the BaseLayer.DI.MaterialGroup interface,
 * forwarding the code, description and entry properties and the XML import and export calls to it.
 * The XML file export and the two XML loaders also hand the wrapped object and the method name to
 * the inherited Execute, but only after the COM call returns without throwing. One field holds the
 * wrapped object and is shared by the constructor, OriginalSapObject, the get/set overrides and
 * DisposeImp, so no member should be used after DisposeImp has cleared it.
 */
using SAPbobsCOM;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(MaterialGroup))]
    class MaterialGroupSap : BaseCOMBridge, BaseLayer.DI.MaterialGroup
    {
        /// <summary>
        /// Every property and method reads this field directly; SetOriginalSapObject can swap it
        /// without going through the constructor.
        /// </summary>
        private MaterialGroup materialgroup = null;
        public MaterialGroup OriginalSapObject
        {
            get
            {
                return this.materialgroup;
            }
            private set
            {
                this.materialgroup = value;
            }
        }

        public MaterialGroupSap(SAPbobsCOM.MaterialGroup __materialgroup)
        {
            this.materialgroup = __materialgroup;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the wrapped COM object.
        /// </summary>
        private string _Token;
        public string Token
        {
            get
            {
                return this._Token;
            }
            set
            {
                this._Token = value;
            }
        }

        /// <summary>
        /// AbsEntry has no setter because it is read straight from the wrapped object.
        /// </summary>
        public int AbsEntry { get { return this.materialgroup.AbsEntry; } }

        public string MaterialGroupCode { get { return this.materialgroup.MaterialGroupCode; } set { this.materialgroup.MaterialGroupCode = value; } }

        public string Description { get { return this.materialgroup.Description; } set { this.materialgroup.Description = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                this.materialgroup.ToXMLFile(bstrFileName);
                // Execute is skipped if ToXMLFile throws, since the exception leaves the try block
                // first.
                Execute(OriginalSapObject, "ToXMLFile");
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace, so callers see the COM
                // error unchanged.
                throw;
            }
        }

        public string ToXMLString()
        {
            string result = null;
            try
            {
                result = this.materialgroup.ToXMLString();
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public string GetXMLSchema()
        {
            string result = null;
            try
            {
                result = this.materialgroup.GetXMLSchema();
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                this.materialgroup.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                this.materialgroup.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void DisposeImp()
        {
            try
            {
                Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                // The field is cleared after release so the released COM reference is not handed
                // out again by GetOriginalSapObject.
                this.OriginalSapObject = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            object result = null;
            try
            {
                result = this.materialgroup;
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // A non-MaterialGroup argument throws InvalidCastException here, while null passes
                // the cast and leaves the field null.
                this.materialgroup = (SAPbobsCOM.MaterialGroup)newObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

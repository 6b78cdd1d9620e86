/*
 * Wraps a SAPbobsCOM CategoryGroup COM object so it can be used through the CategoryGroup
 * interface, passing property reads and writes and XML calls straight to that object. ToXMLFile,
 * FromXMLFile and FromXMLString also hand the wrapped object and the method's name to the
 * inherited Execute. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CategoryGroup))]
    internal class CategoryGroupSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CategoryGroup
    {
        private SAPbobsCOM.CategoryGroup categorygroup;
        /// <summary>
        /// This property and the categorygroup field share one storage, so the private setter is
        /// how DisposeImp clears it.
        /// </summary>
        public SAPbobsCOM.CategoryGroup OriginalSapObject { get { return this.categorygroup; } private set { this.categorygroup = value; } }
        public CategoryGroupSap(SAPbobsCOM.CategoryGroup __categorygroup)
        {
            this.categorygroup = __categorygroup;
        }
        /// <summary>
        /// The token is kept only on this wrapper and is never written to the COM object.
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
                this.token = value;
            }
        }    
        /// <summary>
        /// Nothing is cached here, so once DisposeImp has nulled the field, any member that
        /// forwards to it throws NullReferenceException.
        /// </summary>
        public int AuthGroupId
        {
            get
            { return categorygroup.AuthGroupId; }
            set
            { categorygroup.AuthGroupId = value; }
        }
        public int CategoryId
        {
            get
            { return categorygroup.CategoryId; }
            set
            { categorygroup.CategoryId = value; }
        }
        public void ToXMLFile(string bstrFileName)
        {
            categorygroup.ToXMLFile(bstrFileName);
            // The COM call runs first, then Execute gets the object and the method name.
            // ToXMLString and GetXMLSchema do not take this step.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string ret = categorygroup.ToXMLString();
            return ret;
        }
        public string GetXMLSchema()
        {
            string ret = categorygroup.GetXMLSchema();
            return ret;
        }
        public void FromXMLFile(string bstrFileName)
        {
            categorygroup.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            categorygroup.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.categorygroup;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Because the cast goes through dynamic, an object that cannot convert to
            // CategoryGroup fails at run time rather than at compile time.
            this.categorygroup = (dynamic)newObject;
        }
    }
}

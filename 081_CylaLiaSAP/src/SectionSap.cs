/*
 * Adapts a SAPbobsCOM.Section COM object to the CylaLia.BaseLayer.DI.Section interface. Its
 * properties read and write the wrapped object directly. ToXMLFile, FromXMLFile and FromXMLString
 * make the COM call and then pass the wrapped object and their own method name to the base class's
 * Execute. Token is stored only in this wrapper and never reaches the COM object. Once DisposeImp
 * releases the COM object and clears the field, the forwarding members dereference null.
 */
using System.Reflection;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.Section))]
    internal class SectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Section
    {
        private SAPbobsCOM.Section section;
        private string token;

        public SAPbobsCOM.Section OriginalSapObject
        {
            get { return section; }
            private set { section = value; }
        }

        public SectionSap(SAPbobsCOM.Section __section)
        {
            this.section = __section;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int AbsEntry
        {
            get { return section.AbsEntry; }
        }

        public string Code
        {
            get { return section.Code; }
            set { section.Code = value; }
        }

        public string Description
        {
            get { return section.Description; }
            set { section.Description = value; }
        }

        public string ECode
        {
            get { return section.ECode; }
            set { section.ECode = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            section.ToXMLFile(bstrFileName);
            // MethodBase.GetCurrentMethod().Name yields "ToXMLFile" here, so Execute receives the
            // name of the public wrapper method that just ran.
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public string ToXMLString()
        {
            return section.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return section.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            section.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public void FromXMLString(string bstrXML)
        {
            section.FromXMLString(bstrXML);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return section;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a Section fails here
            // with a binder exception rather than at compile time.
            section = (dynamic) newObject;
        }
    }
}

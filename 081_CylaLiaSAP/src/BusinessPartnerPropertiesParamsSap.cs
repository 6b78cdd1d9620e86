/*
 * Wraps an SAP Business One COM collection of business partner property parameters behind the
 * BusinessPartnerPropertiesParams interface. Item and Add wrap each child with this object as
 * parent and register it in the inherited disposables list, then call Execute with the method
 * name. DisposeImp releases the COM object and sets the reference to null, so later calls that use
 * OriginalSapObject throw.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPartnerPropertiesParams))]
    internal class BusinessPartnerPropertiesParamsSap : BaseCOMBridge, BusinessPartnerPropertiesParams
    {
        public SAPbobsCOM.BusinessPartnerPropertiesParams OriginalSapObject { get; private set; }

        /// <summary>
        /// Backing field for Token; it is only stored and returned, never passed to the COM object.
        /// </summary>
        private string jtt;
        public BusinessPartnerPropertiesParamsSap(SAPbobsCOM.BusinessPartnerPropertiesParams __businesspartnerpropertiesparams)
        {
            OriginalSapObject = __businesspartnerpropertiesparams;
        }

        public string Token
        {
            get
            {
                return jtt;
            }

            set
            {
                jtt = value;
            }
        }

        public int Count
        {
            get
            {
                return OriginalSapObject.Count;
            }
        }

        public BusinessPartnerPropertyParams Item(object vtIndex)
        {
            dynamic temp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BusinessPartnerPropertyParams>(OriginalSapObject.Item(vtIndex), this);
            // The lambda calls Item again with the same vtIndex on whatever OriginalSapObject
            // holds when it runs, so the child can be fetched again from a replaced COM object.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = temp, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            this.Execute(OriginalSapObject, "Item");
            return temp;
        }

        public BusinessPartnerPropertyParams Add()
        {
            dynamic temp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BusinessPartnerPropertyParams>(OriginalSapObject.Add(), this);
            // Invoking this lambda calls Add on the COM collection again instead of returning the
            // entry created above.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = temp, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
            return temp;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, the two XML reads do not call Execute.
            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, and the previous COM object
            // is not released here.
            OriginalSapObject = (SAPbobsCOM.BusinessPartnerPropertiesParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // To walk the entries, use Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}

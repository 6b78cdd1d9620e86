/*
 * Presents an SAP Business One cost center type COM object through the CylaLia DI CostCenterType
 * interface by forwarding each call to the wrapped object. The code and name properties and the
 * XML methods read and write the COM object directly. UserFields is wrapped once and registered in
 * the base bridge's disposables list. DisposeImp releases the COM object, and
 * Get/SetOriginalSapObject let the base class read or replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CostCenterType))]

    class CostCenterTypeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CostCenterType
    {

        /// <summary>
        /// Every forwarded member reads this field, so once DisposeImp has nulled it, those calls
        /// throw NullReferenceException.
        /// </summary>
        private  SAPbobsCOM.CostCenterType costcentertype;

        public SAPbobsCOM.CostCenterType OriginalSapObject
        {
            get
            {
                return this.costcentertype;
            }
            private set
            {
                this.costcentertype = value;
            }
        }
        public CostCenterTypeSap(SAPbobsCOM.CostCenterType __costcentertype)
        {
            this.costcentertype = __costcentertype;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public string CostCenterTypeCode
        {
            get
            {
                return this.costcentertype.CostCenterTypeCode;
            }
            set
            {
                this.costcentertype.CostCenterTypeCode = value;
            }
        }

        public string CostCenterTypeName
        {
            get
            {
                return this.costcentertype.CostCenterTypeName;
            }
            set
            {
                this.costcentertype.CostCenterTypeName = value;
            }
        }

        public Fields UserFields
        {
            get
            {
                // The wrapper is built on first access and cached, so later calls return the same
                // instance.
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper(this.costcentertype.UserFields, this);
                    // The lambda reads the field when it runs, so it returns the UserFields of any
                    // object later set through SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return costcentertype.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.costcentertype.ToXMLFile(bstrFileName);
            // Execute is called only after ToXMLFile and the two FromXML loads; ToXMLString and
            // GetXMLSchema skip it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string ret = costcentertype.ToXMLString();
           
            return ret;
        }

        public string GetXMLSchema()
        {
            string ret = costcentertype.GetXMLSchema();
            
            return ret;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.costcentertype.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.costcentertype.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        private string token;
        private CylaLia.BaseLayer.DI.Fields userfields;

        public override void DisposeImp()
        {
            // The COM object is released first and the field is then nulled through the private
            // setter.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

    public override object GetOriginalSapObject()
    {
        return this.costcentertype;
    }

    public override void SetOriginalSapObject(object newObject)
    {
        // The dynamic conversion is checked only at run time, so passing an incompatible object
        // throws here.
        this.costcentertype = (dynamic)newObject;
    }

    }
}

/*
 * Wraps a SAP Business One COM DiscountGroups object behind the DiscountGroups interface, passing
 * each property read and write straight through to the wrapped object. Add, Delete and
 * SetCurrentLine first call the COM method, then hand the wrapped object and the method's name to
 * the inherited Execute. DisposeImp releases the COM object and nulls the field, so members that
 * touch it fail afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DiscountGroups))]
    class DiscountGroupsSap : BaseCOMBridge, DiscountGroups
    {
        SAPbobsCOM.DiscountGroups discountgroups;

        public SAPbobsCOM.DiscountGroups OriginalSapObject
        {
            get { return discountgroups; }
            private set { discountgroups = value; }
        }
        public DiscountGroupsSap(SAPbobsCOM.DiscountGroups __discountgroups)
        {
            discountgroups = __discountgroups;
        }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return discountgroups.Count; }
        }

        public string ObjectEntry
        {
            get
            {
                return discountgroups.ObjectEntry;
            }
            set
            {
                discountgroups.ObjectEntry = value;
            }
        }

        public double DiscountPercentage
        {
            get
            {
                return discountgroups.DiscountPercentage;
            }
            set
            {
                discountgroups.DiscountPercentage = value;
            }
        }

        public string BPCode
        {
            get { return discountgroups.BPCode; }
        }

        public DiscountGroupBaseObjectEnum BaseObjectType
        {
            get
            {
                // The COM enum value is converted to the interface's DiscountGroupBaseObjectEnum,
                // so callers get that type rather than the COM one.
                return Wrapper.Wrapper.ConvertEnum<DiscountGroupBaseObjectEnum>(discountgroups.BaseObjectType);
            }
        }

        public void Add()
        {
            discountgroups.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            discountgroups.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public void SetCurrentLine(int LineNum)
        {
            discountgroups.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public override void DisposeImp()
        {
            // The field is nulled after release, so GetOriginalSapObject then returns null rather
            // than a released COM reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return discountgroups;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic defers the type check to run time, so an object that is not
            // a DiscountGroups throws here on assignment.
            discountgroups = (dynamic)newObject;
        }
    }
}

/*
 * Adapts an SAP DI API inventory counting line unit-of-measure COM object to the CylaLia DI
 * interface by forwarding each property and method to the held object. Enum properties are
 * translated in both directions through Wrapper.ConvertEnum. User fields are wrapped on first read
 * and registered for disposal. GetOriginalSapObject and SetOriginalSapObject let the base bridge
 * read or replace the wrapped object.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingLineUoM))]
    internal class InventoryCountingLineUoMSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingLineUoM
    {

        #region Values

        /// <summary>
        /// The wrapped COM object, which every property and method reads or writes through. It
        /// stays set from construction until DisposeImp clears it.
        /// </summary>
        SAPbobsCOM.InventoryCountingLineUoM inventorycountinglineuom;
        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;

        #endregion

        public SAPbobsCOM.InventoryCountingLineUoM OriginalSapObject
        { 
            get 
            {
                return inventorycountinglineuom;
            }
            private set
            {
                inventorycountinglineuom = value;
            }
        
        
        }

        public InventoryCountingLineUoMSap(SAPbobsCOM.InventoryCountingLineUoM __inventorycountinglineuom) 
        {
            inventorycountinglineuom = __inventorycountinglineuom;
        }

        #region Properties

        public string Token { get { return token; } set { token = value; } }

        /// <summary>
        /// DocumentEntry, ChildNumber and ItemsPerUnit have only getters here, so callers can read
        /// them but not set them through this wrapper.
        /// </summary>
        public int DocumentEntry { get { return inventorycountinglineuom.DocumentEntry; }  }

        public int LineNumber { get { return inventorycountinglineuom.LineNumber; } set { inventorycountinglineuom.LineNumber = value; }  }

        public int ChildNumber { get { return inventorycountinglineuom.ChildNumber; }  }

        public double UoMCountedQuantity { get { return inventorycountinglineuom.UoMCountedQuantity; } set { inventorycountinglineuom.UoMCountedQuantity = value; }  }

        public double ItemsPerUnit { get { return inventorycountinglineuom.ItemsPerUnit; }  }

        public double CountedQuantity { get { return inventorycountinglineuom.CountedQuantity; } set { inventorycountinglineuom.CountedQuantity = value; }  }

        public string UoMCode { get { return inventorycountinglineuom.UoMCode; } set { inventorycountinglineuom.UoMCode = value; }  }

        public string BarCode { get { return inventorycountinglineuom.BarCode; } set { inventorycountinglineuom.BarCode = value; }  }

        CylaLia.BaseLayer.DI.Fields userfields;
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get {
                // The wrapper is created once and cached. The descriptor added to disposables
                // stores the property name and a lambda that re-reads
                // inventorycountinglineuom.UserFields when called, so it sees whatever object the
                // field holds at that time, including one set by SetOriginalSapObject.
                if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventorycountinglineuom.UserFields, this); disposables.Add(new DisposeDecriptor()
    { BaseObject = userfields, GetOriginSAPValueMethod = () => inventorycountinglineuom.UserFields, NameProperty = "UserFields" }); }
                return userfields;
            }
        }

        /// <summary>
        /// ConvertEnum maps the value to the CylaLia enum on get and back to the SAPbobsCOM enum on
        /// set.
        /// </summary>
        public CylaLia.BaseLayer.DI.CounterTypeEnum CounterType { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CounterTypeEnum>(inventorycountinglineuom.CounterType); } set { inventorycountinglineuom.CounterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value); }  }

        public int CounterID { get { return inventorycountinglineuom.CounterID; } set { inventorycountinglineuom.CounterID = value; }  }

        public CylaLia.BaseLayer.DI.MultipleCounterRoleEnum MultipleCounterRole { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.MultipleCounterRoleEnum>(inventorycountinglineuom.MultipleCounterRole); } set { inventorycountinglineuom.MultipleCounterRole = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MultipleCounterRoleEnum>(value); }  }
        #endregion

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            inventorycountinglineuom.ToXMLFile( bstrFileName);
            // Execute runs after the COM call, with the same object and the method name. The XML
            // methods that only return a string do not call it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return inventorycountinglineuom.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventorycountinglineuom.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventorycountinglineuom.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventorycountinglineuom.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object and then clears the reference, so any member used afterwards
        /// dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
           OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return inventorycountinglineuom;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails here with a runtime binder exception rather than at compile time.
            inventorycountinglineuom = (dynamic)newObject;
        }
        #endregion

    }
}

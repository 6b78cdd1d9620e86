/*
 * Wraps a SAPbobsCOM GeneralDataCollection COM object behind the base-layer GeneralDataCollection
 * interface and forwards each call to it. Item and Add wrap the returned GeneralData through
 * Wrapper.GetWrapper, with this object as parent, and record a DisposeDecriptor so the base bridge
 * can track the child. Item, Add, ToXMLFile and Remove then call Execute with the method name,
 * while ToXMLString and GetXMLSchema only forward. DisposeImp releases the COM object and clears
 * the field.
 */
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.GeneralDataCollection))]
    class GeneralDataCollectionSap : BaseCOMBridge , global::CylaLia.BaseLayer.DI.GeneralDataCollection
    {
      private global::SAPbobsCOM.GeneralDataCollection generaldatacollection;

      public global::SAPbobsCOM.GeneralDataCollection OriginalSapObject
      {
            get { return generaldatacollection; }
            private set
            {
                generaldatacollection = value;
            }
      }

      public GeneralDataCollectionSap(global::SAPbobsCOM.GeneralDataCollection __generaldatacollection)
      {
            generaldatacollection = __generaldatacollection;
      }
      #region private fields
      private string token;
      
      #endregion 
      #region properties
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
       public int Count
       {
        get
         {
             return generaldatacollection.Count;
         }
       }
      
      #endregion 

      #region methods
      public global::CylaLia.BaseLayer.DI.GeneralData Item( object  vtIndex )
      {
            var iIndex = vtIndex;
            
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.GeneralData>(generaldatacollection.Item(iIndex), this);
            // The descriptor's lambda captures iIndex and re-reads the element at that index from
            // whatever collection the field holds when the lambda is invoked, not from the object
            // it saw at this call.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => generaldatacollection.Item(iIndex), NameMethod = "Item"});
            Execute(OriginalSapObject,"Item");
            return ret;
      }
      public global::CylaLia.BaseLayer.DI.GeneralData Add()
      {
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.GeneralData>(generaldatacollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => generaldatacollection.Add(),NameMethod = "Add" });
            Execute(OriginalSapObject,"Add");
            return ret;
      }
      public void ToXMLFile( string bstrFileName )
      {
            generaldatacollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
      }
      public string ToXMLString()
      {
            var ret = generaldatacollection.ToXMLString();
            return ret;
      }
      public string GetXMLSchema()
      {
            var ret = generaldatacollection.GetXMLSchema();
            return ret;
      }
      public void Remove( object  vtIndex )
      {
            generaldatacollection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
      }


      #endregion
        public override void DisposeImp()
        {
            // After release the field is null, so any later member that reads
            // generaldatacollection throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return generaldatacollection;
        }
        public override void SetOriginalSapObject(object newObject)
      {
          // The direct cast throws InvalidCastException for an object of another type, and a null
          // argument is stored as null.
          generaldatacollection = (SAPbobsCOM.GeneralDataCollection) newObject;
      }

      public System.Collections.IEnumerator GetEnumerator()
      {
          // A foreach loop over this wrapper always throws, so callers have to walk the collection
          // with Count and Item instead.
          throw new System.NotSupportedException();
      }
    }
}

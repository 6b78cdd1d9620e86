/*
 * Wraps a SAP Business One DI sales-opportunity partners COM object behind the
 * CylaLia.BaseLayer.DI interface. Most properties and methods pass straight through to the held
 * COM object. UserFields is the exception: it is wrapped lazily and registered with the base
 * class's disposables list. Add and SetCurrentLine call the COM method first and then hand the COM
 * object and the method name to the base Execute. The COM object can be read back or replaced
 * through the GetOriginalSapObject and SetOriginalSapObject overrides, and DisposeImp releases it.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitiesPartners))]
    class SalesOpportunitiesPartnersSap : BaseCOMBridge, BaseLayer.DI.SalesOpportunitiesPartners
    {

        private SAPbobsCOM.SalesOpportunitiesPartners salesopportunitiespartners;
        public SAPbobsCOM.SalesOpportunitiesPartners OriginalSapObject { get { return salesopportunitiespartners; } private set { salesopportunitiespartners = value; } }

        public SalesOpportunitiesPartnersSap(SAPbobsCOM.SalesOpportunitiesPartners __salesopportunitiespartners)
        {
            salesopportunitiespartners = __salesopportunitiespartners;
        }

        public string Token { get; set; }
        /// <summary>
        /// Cached UserFields wrapper; it stays null until UserFields is first read, and every later
        /// read returns the same wrapper.
        /// </summary>
        private BaseLayer.DI.UserFields userfields;
        public BaseLayer.DI.UserFields UserFields
            {

    
            get { 
               if (userfields == null)
               {
                    // The dynamic cast converts at runtime, so a wrapper that does not implement
                    // BaseLayer.DI.UserFields fails here with a runtime binder error, not at
                    // compile time.
                    userfields = ((dynamic)CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunitiespartners.UserFields, this));
                    // The lambda reads the field when it is called, so after SetOriginalSapObject
                    // it returns the new object's UserFields, not the one wrapped here.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return salesopportunitiespartners.UserFields; },NameProperty="UserFields" });
               }
               return userfields;

            }
            }
        
        public int Count
            {

    
            get { 
               return salesopportunitiespartners.Count; 

            }
            }
        
        public int RowNo
            {

    
            get { 
               return salesopportunitiespartners.RowNo; 

            }
            }
        public int Partners
            {

    
            set { 
               salesopportunitiespartners.Partners = value; 

            }
    
           get { 
               return salesopportunitiespartners.Partners; 

            }
            }
        public string Details
            {

    
            set { 
               salesopportunitiespartners.Details = value; 

            }
    
           get { 
               return salesopportunitiespartners.Details; 

            }
            }
        public int RelationshipCode
            {

    
            set { 
               salesopportunitiespartners.RelationshipCode = value; 

            }
    
           get { 
               return salesopportunitiespartners.RelationshipCode; 

            }
            }
        
        public int SequenceNo
            {

    
            get { 
               return salesopportunitiespartners.SequenceNo; 

            }
            }
        public void SetCurrentLine(System.Int32 LineNum)
        {
          // The COM call runs first, so Execute only runs if SetCurrentLine did not throw.
          salesopportunitiespartners.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
          salesopportunitiespartners.Add(); Execute(OriginalSapObject, "Add");

        }
        public override void DisposeImp()
        {
         CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
         // After this, every pass-through property and method hits a null reference until
         // SetOriginalSapObject supplies a new object.
         OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return  salesopportunitiespartners;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion means an object of the wrong type fails at runtime with a
            // binder error.
            salesopportunitiespartners = ((dynamic)newObject);
        }


    }
}

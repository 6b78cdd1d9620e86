/*
 * Wraps a SAP Business One DI API ExternalCall COM object behind the CylaLia ExternalCall
 * interface, passing each property and XML method through to the wrapped object. The status enum
 * is converted in both directions with Wrapper.ConvertEnum. The CallArguments and CallMessages
 * collections are wrapped on first read, cached, and registered in the inherited disposables list.
 * DisposeImp releases the COM object and clears the field, so members that read it throw
 * NullReferenceException after disposal. The base bridge reads and swaps the wrapped object
 * through GetOriginalSapObject and SetOriginalSapObject.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(
      WrapperType = typeof(SAPbobsCOM.ExternalCall))]
    internal class ExternalCallSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ExternalCall, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every member reads this field directly rather than going through OriginalSapObject, so
        /// replacing it through SetOriginalSapObject affects all of them at once.
        /// </summary>
        private SAPbobsCOM.ExternalCall externalcall;
             /// <summary>
             /// Held only in this wrapper; nothing in this class passes it to the COM object.
             /// </summary>
             private System.String token;
             private CylaLia.BaseLayer.DI.CallArguments callarguments;
             private CylaLia.BaseLayer.DI.CallMessages callmessages;
             public SAPbobsCOM.ExternalCall OriginalSapObject
                {[Log(AttributeExclude = true)]                    
                        get { return this.externalcall; }
                 // DisposeImp goes through this setter to clear the reference after release, so
                 // that step is logged.
                 [Log]   private                    set { this.externalcall = value; }}
    
        [Log]
        public ExternalCallSap(SAPbobsCOM.ExternalCall __externalcall)
        {
             // Stored without a null check; no child wrappers are built until their getters are
             // first read.
             this.externalcall = __externalcall;
        }


           public System.String Token
               {[Log(AttributeExclude = true)]                     get { return this.token; }
                [Log]                  set { this.token = value; }} 

    
        [Log(AttributeExclude = true)]

      public System.Int32 ID
            {
             get 
             { 
              return this.externalcall.ID; 
             }
            }        

            public System.Int32 Category
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              return this.externalcall.Category; 
             }
            [Log]
             set
             {
                this.externalcall.Category = value;
             }
            }        

            public CylaLia.BaseLayer.DI.ExternalCallStatusEnum Status
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              // Wrapper.ConvertEnum maps the SAP enum to the CylaLia enum here, and the setter
              // maps the other way.
              return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ExternalCallStatusEnum>(this.externalcall.Status); 
             }
            [Log]
             set
             {
                this.externalcall.Status = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExternalCallStatusEnum>(value);
             }
            }        

            public System.DateTime CreationDate
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              return this.externalcall.CreationDate; 
             }
            }        

            public System.Int32 CreationTime
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              return this.externalcall.CreationTime; 
             }
            }        

            public System.DateTime LastUpdateDate
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              return this.externalcall.LastUpdateDate; 
             }
            [Log]
             set
             {
                this.externalcall.LastUpdateDate = value;
             }
            }        

            public System.Int32 LastUpdateTime
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              return this.externalcall.LastUpdateTime; 
             }
            [Log]
             set
             {
                this.externalcall.LastUpdateTime = value;
             }
            }        

            public System.String LastUpdateUserCode
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              return this.externalcall.LastUpdateUserCode; 
             }
            [Log]
             set
             {
                this.externalcall.LastUpdateUserCode = value;
             }
            }        

            public CylaLia.BaseLayer.DI.CallArguments  CallArguments
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              // Built once and cached, so every later read returns the same wrapper. The null
              // check also keeps the descriptor from being added to disposables more than once.
              if(this.callarguments==null)
              {
               this.callarguments = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallArguments>(this.externalcall.CallArguments,this);
               // The lambda captures this, so it reads externalcall.CallArguments when it is
               // invoked. It sees whatever COM object the field holds at that moment, including
               // one installed by SetOriginalSapObject.
               disposables.Add(new SAP.BaseCom.DisposeDecriptor() { BaseObject = callarguments, GetOriginSAPValueMethod = () => { return this.externalcall.CallArguments; }, NameProperty = "CallArguments" });
              }
              return callarguments; 
             }

            }        

            public CylaLia.BaseLayer.DI.CallMessages CallMessages
            {
             [Log(AttributeExclude = true)]
             get 
             { 
              // Follows the same lazy, cached, register-once pattern as CallArguments.
              if(this.callmessages==null)
              {
               this.callmessages = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallMessages>(this.externalcall.CallMessages,this);
               disposables.Add(new SAP.BaseCom.DisposeDecriptor() { BaseObject = callmessages, GetOriginSAPValueMethod = () => { return this.externalcall.CallMessages; }, NameProperty = "CallMessages" });
              }
              return callmessages; 
             }

            }        

           [Log]
           public void ToXMLFile (  System.String bstrFileName)
           {

         // If the COM call throws, the Execute step below is never reached.
         this.externalcall.ToXMLFile(bstrFileName);             

                
                // Execute from the base bridge runs only after the COM method returns, and it
                // receives the wrapped object and the method name.
                Execute(this.OriginalSapObject, "ToXMLFile");
           }
           [Log]
           public System.String ToXMLString ()
           {
        // Returns the COM result directly; unlike the methods that return void, this one does not
        // call Execute.
        System.String returnValue =  this.externalcall.ToXMLString();
             
                return returnValue; 
           }
           [Log]
           public System.String GetXMLSchema ()
           {
        System.String returnValue =  this.externalcall.GetXMLSchema();
             
                return returnValue; 
           }
           [Log]
           public void FromXMLFile (  System.String bstrFileName)
           {

         // Loads the file into the existing COM object, then reports through Execute in the same
         // way as the other loaders.
         this.externalcall.FromXMLFile(bstrFileName);             

                
                Execute(this.OriginalSapObject, "FromXMLFile");
           }
           [Log]
           public void FromXMLString (  System.String bstrXML)
           {

         this.externalcall.FromXMLString(bstrXML);             

                
                Execute(this.OriginalSapObject, "FromXMLString");
           }
       [Log]
       public override void DisposeImp()
        {
             // Releases only the ExternalCall COM object. The cached CallArguments and
             // CallMessages wrappers are not touched in this method.
             CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
             OriginalSapObject = null;
        }

        [Log]
        public override System.Object GetOriginalSapObject()
        {
           // Returns the same raw reference as the OriginalSapObject getter.
           return this.externalcall;
        }
        [Log]
        public override void SetOriginalSapObject(System.Object newObject)
        {
             // The dynamic cast defers the type check to run time. A value that is not an
             // ExternalCall throws a RuntimeBinderException at this assignment, and null is stored
             // as is.
             this.externalcall = (dynamic)newObject;
        }
    }
}

/*
 * Wraps the SAP Business One DI API collection of tax code determination periods behind the
 * CylaLia.BaseLayer.DI interface, forwarding each call to the held COM object. Item and Add wrap
 * the returned period and register it in the base class's disposables list along with a lambda
 * that repeats the call. Item, Add, ToXMLFile and Remove then pass the COM object and the method
 * name to Execute. The COM object is set by the constructor, can be swapped through
 * SetOriginalSapObject, and is released by DisposeImp.
 */
namespace CylaLia.SAP
{

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDPeriods))]
    class TaxCodeDeterminationTCDPeriodsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDPeriods
    {
        /// <summary>
        /// Every member reads this field directly, so once DisposeImp nulls it, further calls throw
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TaxCodeDeterminationTCDPeriods taxcodedeterminationtcdperiods;

        public SAPbobsCOM.TaxCodeDeterminationTCDPeriods OriginalSapObject
        {
            get
            {
                return taxcodedeterminationtcdperiods;


            }
            private set
            {
                taxcodedeterminationtcdperiods = value;
            }
        }

        public TaxCodeDeterminationTCDPeriodsSap(SAPbobsCOM.TaxCodeDeterminationTCDPeriods __taxcodedeterminationtcdperiods)
        {
          
            taxcodedeterminationtcdperiods = __taxcodedeterminationtcdperiods;


        }

        private string token;
        /// <summary>
        /// Token is only stored and returned; nothing in this class reads it.
        /// </summary>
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

        /// <summary>
        /// Read from the COM collection on every access; nothing is cached.
        /// </summary>
        public int Count
        {
            get
            {
                
                 return taxcodedeterminationtcdperiods.Count;
                    
            }
        }

        /// <summary>
        /// Enumeration is not provided, so foreach over this wrapper throws; iterate with Count and
        /// Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }

        public CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDPeriod Item(object vtIndex)
        {
           
                // vtIndex goes unchanged to the COM Item call, so its accepted types and range are
                // those of the DI collection.
                var __item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDPeriod>(taxcodedeterminationtcdperiods.Item(vtIndex),this);
                // The lambda captures the field, not its current value, so when invoked it calls
                // Item on whatever COM object the field holds at that time.
                disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject= __item,GetOriginSAPValueMethod=()=> taxcodedeterminationtcdperiods.Item(vtIndex),NameMethod="Item" });
           
            Execute(OriginalSapObject, "Item");
            return __item;
        }

        public CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDPeriod Add()
        {

           
                var __Add = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDPeriod>(taxcodedeterminationtcdperiods.Add(),this);
                // Same registration as in Item; each time this lambda runs it calls Add on the COM
                // collection.
                disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = __Add,GetOriginSAPValueMethod=()=> taxcodedeterminationtcdperiods.Add(),NameMethod="Add" });
           
            Execute(OriginalSapObject, "Add");
            return __Add;
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdperiods.ToXMLFile(bstrFileName);
           Execute(OriginalSapObject, "ToXMLFile");
           
        }

        public string ToXMLString()
        {
            // Unlike Item, Add, ToXMLFile and Remove, this method and GetXMLSchema return the COM
            // result without calling Execute.
            string __ToXMLString = taxcodedeterminationtcdperiods.ToXMLString();
            
           
            
           
            return __ToXMLString;
           
        }

        public string GetXMLSchema()
        {
            string __GetXMLSchema = taxcodedeterminationtcdperiods.GetXMLSchema();
           
           
                return __GetXMLSchema;
            
        }

        public void Remove(object vtIndex)
        {
            taxcodedeterminationtcdperiods.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
            
        }

        

        public override void DisposeImp()
        {
            
                // The COM reference is released before the field is cleared, so
                // GetOriginalSapObject returns null afterwards.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                this.OriginalSapObject = null;
            

        }
        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the conversion to run time, so an object of another type
            // fails here with a binder exception instead of at compile time.
            this.OriginalSapObject = (dynamic)newObject;
            
        }
    }
}

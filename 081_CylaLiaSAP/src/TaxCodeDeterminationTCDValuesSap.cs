/*
 * Wraps an SAPbobsCOM tax code determination value collection behind the BaseLayer interface and
 * forwards each call to the held COM object. Item and Add wrap the COM row they get in a wrapper
 * tied to this bridge. They also add a descriptor to the inherited disposables list that holds
 * that wrapper and a delegate repeating the same COM call. Most forwarding methods then pass their
 * own name to Execute. DisposeImp releases the COM object and clears the field.
 */
using System;
using System.Collections.Generic;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.TaxCodeDeterminationTCDValues))]
    class TaxCodeDeterminationTCDValuesSap : BaseCOMBridge, BaseLayer.DI.TaxCodeDeterminationTCDValues
    {
        #region Wrapper
        private SAPbobsCOM.TaxCodeDeterminationTCDValues taxcodedeterminationtcdvalues;
		public SAPbobsCOM.TaxCodeDeterminationTCDValues OriginalSapObject
		{
			get{ return  taxcodedeterminationtcdvalues;}
			private set{this.taxcodedeterminationtcdvalues = value;}
		}
		public TaxCodeDeterminationTCDValuesSap(SAPbobsCOM.TaxCodeDeterminationTCDValues __taxcodedeterminationtcdvalues)
		{
			this.taxcodedeterminationtcdvalues = __taxcodedeterminationtcdvalues;
		}
        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        private string token;
		public string Token
		{
            set
            {
                token = value;
            }
            get => token;
		}
		public int Count
		{
			get
			{ 
				return taxcodedeterminationtcdvalues.Count;
			}
		}
		public BaseLayer.DI.TaxCodeDeterminationTCDValue Item(object vtIndex)
		{
			// The row is fetched here once, but the descriptor's delegate calls Item again with
			// the same vtIndex, so it yields whichever row is at that index when it runs.
			object o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDValue>(taxcodedeterminationtcdvalues.Item(vtIndex),this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject=o,
                GetOriginSAPValueMethod=()=> { return taxcodedeterminationtcdvalues.Item(vtIndex); },
                NameMethod= "Item"
            });
			Execute(OriginalSapObject, "Item");
			return (BaseLayer.DI.TaxCodeDeterminationTCDValue) o;
		}
		public BaseLayer.DI.TaxCodeDeterminationTCDValue Add()
		{
            object o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDValue>(taxcodedeterminationtcdvalues.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = o,
                GetOriginSAPValueMethod = () => { return taxcodedeterminationtcdvalues.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return (BaseLayer.DI.TaxCodeDeterminationTCDValue)o;
		}
		public void ToXMLFile(string bstrFileName)
		{
			taxcodedeterminationtcdvalues.ToXMLFile( bstrFileName );
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			// ToXMLString and GetXMLSchema return the COM result directly and, unlike the other
			// forwarding methods, do not call Execute.
			string retValue;
			retValue = taxcodedeterminationtcdvalues.ToXMLString( );
			return retValue; 
		}
		public string GetXMLSchema()
		{
			string retValue;
			retValue = taxcodedeterminationtcdvalues.GetXMLSchema( );
			return retValue; 
		}
		public void Remove(object vtIndex)
		{
			taxcodedeterminationtcdvalues.Remove( vtIndex );
			Execute(OriginalSapObject, "Remove");
		}
        public override void DisposeImp()
        {
            // After the field is set to null, any later call that touches the collection throws a
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject =null;
        }
        public override object GetOriginalSapObject()
        {
          return this.taxcodedeterminationtcdvalues;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an object of another type fails
            // here rather than at compile time.
            this.taxcodedeterminationtcdvalues = (dynamic)newObject;
        }
        #endregion

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws; callers must loop over Count and Item instead.
			throw new System.NotSupportedException();
		}
    }
}

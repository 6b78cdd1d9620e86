/*
 * Wraps an SAPbobsCOM.BOEDocumentTypesParams COM collection behind the base layer's
 * BOEDocumentTypesParams interface, forwarding each call to the held COM object. Item and Add wrap
 * the COM element they return via Wrapper.GetWrapper, record a descriptor in the inherited
 * disposables list, then report the call by name through Execute. DisposeImp releases the COM
 * object and nulls the reference, so later calls have nothing to forward to.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{  
	[Wraps(WrapperType = typeof(SAPbobsCOM.BOEDocumentTypesParams))]
    internal class BOEDocumentTypesParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BOEDocumentTypesParams, IDisposable, IBaseSap
	{
		#region Bridge
		
		private SAPbobsCOM.BOEDocumentTypesParams boedocumenttypesparams ;
		
		public SAPbobsCOM.BOEDocumentTypesParams OriginalSapObject 
        { 
            get 
            { 
                return boedocumenttypesparams; 			
            }
			private set
			{
				boedocumenttypesparams = value;
			}			
        } 
		
		public BOEDocumentTypesParamsSap(SAPbobsCOM.BOEDocumentTypesParams __boedocumenttypesparams)
		{
			this.boedocumenttypesparams = __boedocumenttypesparams;
		}

		#endregion 
		#region Bridge Members
		
		private string token;
		/// <summary>
		/// Kept only on this wrapper, never passed to the COM object.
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
		public int Count
		{
			
			get
			{
				return boedocumenttypesparams.Count;
			}
			
		}

		public CylaLia.BaseLayer.DI.BOEDocumentTypeParams Item(object vtIndex)
		{
			// The descriptor's lambda captures this index, so later it can fetch the same element
			// again through the COM Item call.
			object vtIndex1 = vtIndex;
			// The wrapper gets this object as its parent; dynamic lets the result be assigned to
			// the base-layer interface type below.
			dynamic myResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentTypeParams>(boedocumenttypesparams.Item(vtIndex1),this);
			disposables.Add(new DisposeDecriptor(){ BaseObject = myResult,GetOriginSAPValueMethod = ()=>boedocumenttypesparams.Item(vtIndex1),NameMethod="Item"} );
			Execute(OriginalSapObject, "Item");
			CylaLia.BaseLayer.DI.BOEDocumentTypeParams _Temp_rezult = myResult;
			return _Temp_rezult;
		}

		public CylaLia.BaseLayer.DI.BOEDocumentTypeParams Add()
		{
			dynamic myResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentTypeParams>(boedocumenttypesparams.Add(),this);
			disposables.Add(new DisposeDecriptor(){ BaseObject = myResult,GetOriginSAPValueMethod = ()=>boedocumenttypesparams.Add(),NameMethod="Add"} );
			Execute(OriginalSapObject,"Add");
			CylaLia.BaseLayer.DI.BOEDocumentTypeParams _Temp_rezult = myResult;
			return _Temp_rezult;
		}

		public void ToXMLFile(string bstrFileName)
		{
			boedocumenttypesparams.ToXMLFile( bstrFileName);

			Execute(OriginalSapObject,"ToXMLFile");
		}

		public string ToXMLString()
		{
			string rValue = boedocumenttypesparams.ToXMLString( );
			return rValue;
		}

		public string GetXMLSchema()
		{
			string rValue = boedocumenttypesparams.GetXMLSchema( );
			return rValue;
		}

		#endregion
		
		#region Dispose
        
		/// <summary>
		/// Releases the COM reference first, then clears the field so GetOriginalSapObject returns
		/// null afterward.
		/// </summary>
		public override void DisposeImp() 
        {
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		#endregion Dispose Members
		#region IBaseCopyObject

        public override object GetOriginalSapObject()
        {
			object rValue = boedocumenttypesparams ;
			return rValue;
        }

        /// <summary>
        /// The dynamic cast means a wrong object type fails only at runtime.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
			boedocumenttypesparams = (dynamic) newObject;
        }

		#endregion

		/// <summary>
		/// Enumeration throws NotSupportedException; iterate with Count and Item instead.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}

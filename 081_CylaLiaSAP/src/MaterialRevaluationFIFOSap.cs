/*
 * Wraps a COM material revaluation FIFO object behind the MaterialRevaluationFIFO interface by
 * forwarding each member to the wrapped instance. The Layers child is wrapped lazily on first read
 * and recorded in the inherited disposables list. Methods that load or save XML call Execute with
 * their own name after the COM call, while the string readers return the COM result directly.
 * DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using LogLevel = PostSharp.Patterns.Diagnostics.LogLevel;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationFIFO))]
    internal class MaterialRevaluationFIFOSap : BaseCOMBridge, MaterialRevaluationFIFO
	{

        #region public SAPbobsCOM.MaterialRevaluationFIFO OriginalSapObject
		/// <summary>
		/// Every member forwards to this COM instance; SetOriginalSapObject replaces it and
		/// DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.MaterialRevaluationFIFO materialrevaluationfifo;
        public SAPbobsCOM.MaterialRevaluationFIFO OriginalSapObject
        {
            get { return materialrevaluationfifo; }
            private set { materialrevaluationfifo = value; }
        }
        #endregion

        #region public MaterialRevaluationFIFOSap(SAPbobsCOM.MaterialRevaluationFIFO __materialrevaluationfifo)
        public MaterialRevaluationFIFOSap(SAPbobsCOM.MaterialRevaluationFIFO __materialrevaluationfifo)
		{
            materialrevaluationfifo = __materialrevaluationfifo;
		}
        #endregion

		#region Properties

		#region string Token 
		/// <summary>
		/// Token is only stored and returned here; no member of this class reads it.
		/// </summary>
		private string obp;
		public	   string Token
		{
			get
			{
               
                return obp;
				
            }
			set
			{
                obp = value;
            }
		}
        #endregion


        #region Layers Layers 
		private CylaLia.BaseLayer.DI.Layers layers;
        public   CylaLia.BaseLayer.DI.Layers Layers
		{
			get
			{
                // The wrapper is built once and cached, so later reads return the same object
                // without another COM call.
                if (layers == null)
                {
                    layers = SAP.Wrapper.Wrapper.GetWrapper(materialrevaluationfifo.Layers,this);
                    // The descriptor pairs the child wrapper with its property name and a delegate
                    // that reads the COM Layers value again.
                    disposables.Add(new DisposeDecriptor { BaseObject = layers, GetOriginSAPValueMethod = () => materialrevaluationfifo.Layers, NameProperty = "Layers" });
                }
                return layers;
            }
		}
        #endregion

        #endregion
        #region Functions

        #region void ToXMLFile (string bstrFileName)
        public void ToXMLFile (string bstrFileName)
		{
            materialrevaluationfifo.ToXMLFile(bstrFileName);
             // Execute runs only after the COM call returns; if ToXMLFile throws, it is skipped.
             Execute(OriginalSapObject, "ToXMLFile");
        }
        #endregion

        #region string ToXMLString ()
        public string ToXMLString ()
		{
 // Unlike the file and load methods, the string readers do not call Execute.
 string returnValue = materialrevaluationfifo.ToXMLString( );
			return returnValue;
		}
        #endregion

        #region string GetXMLSchema ()
        public string GetXMLSchema ()
		{
 string returnValue = materialrevaluationfifo.GetXMLSchema( );
			return returnValue;
		}
        #endregion

        #region void FromXMLFile (string bstrFileName)
        public void FromXMLFile (string bstrFileName)
		{
            materialrevaluationfifo.FromXMLFile(bstrFileName);
             Execute(OriginalSapObject, "FromXMLFile");
        }
        #endregion

        #region void FromXMLString (string bstrXML)
        public void FromXMLString (string bstrXML)
		{
            materialrevaluationfifo.FromXMLString(bstrXML);
             Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion
        #endregion
        public override void DisposeImp()
        {
            // Once the reference is null, any later forwarded call dereferences null and throws.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialrevaluationfifo;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic value is converted at run time, so an object of an incompatible type
            // throws at this assignment.
            materialrevaluationfifo = newObject as dynamic;
        }
    }
}

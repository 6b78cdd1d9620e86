/*
 * Wraps an SAPbobsCOM.BinLocationAttributeParams COM object behind the CylaLia DI interface and
 * forwards property reads and writes straight to it. The XML load and save methods call the COM
 * object first and then pass the wrapped object and the method name to the base bridge's Execute.
 * ToXMLString and GetXMLSchema return the COM result without that step. Disposal releases the COM
 * object and leaves the wrapper holding null.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.BinLocationAttributeParams))]
    class BinLocationAttributeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BinLocationAttributeParams
    {

        SAPbobsCOM.BinLocationAttributeParams binlocationattributeparams;
		public SAPbobsCOM.BinLocationAttributeParams OriginalSapObject
		{
        	get { return binlocationattributeparams;  }	
			private set
			{
				binlocationattributeparams = value;
			}
		}
        /// <summary>
        /// Stores the COM object as given, and every delegating member reads through this field.
        /// </summary>
        public BinLocationAttributeParamsSap(SAPbobsCOM.BinLocationAttributeParams __binlocationattributeparams)
        {
            binlocationattributeparams = __binlocationattributeparams;
        }

        #region implemented properties

        /// <summary>
        /// Token lives only in this wrapper and is never sent to the COM object.
        /// </summary>
        public string Token { get; set; }
        public int Attribute { get { return binlocationattributeparams.Attribute; } set { binlocationattributeparams.Attribute = value; } }
        public string Code { get { return binlocationattributeparams.Code; } set { binlocationattributeparams.Code = value; } }
        public int AbsEntry { get { return binlocationattributeparams.AbsEntry; } set { binlocationattributeparams.AbsEntry = value; } }
        #endregion
        #region implemented methods
        public void ToXMLFile(string bstrFileName)
         {
              binlocationattributeparams.ToXMLFile(bstrFileName);
              // Execute is reached only after the COM call returns, so a call that throws skips
              // it.
              base.Execute(OriginalSapObject, "ToXMLFile");

         }

        public string ToXMLString()
         {
             string retValue =    binlocationattributeparams.ToXMLString();
            
             return retValue;

         }

        public string GetXMLSchema()
         {
              string retValue =   binlocationattributeparams.GetXMLSchema();
             
                  return retValue;

         }

        public void FromXMLFile(string bstrFileName)
         {
              binlocationattributeparams.FromXMLFile(bstrFileName);
              base.Execute(OriginalSapObject, "FromXMLFile");

         }

        public void FromXMLString(string bstrXML)
         {
              binlocationattributeparams.FromXMLString(bstrXML);
              base.Execute(OriginalSapObject, "FromXMLString");

         }
        #endregion

		
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing through the setter makes both OriginalSapObject and GetOriginalSapObject
            // return null afterwards.
            OriginalSapObject = null;

        }
		
        public override object GetOriginalSapObject()
        {
            return binlocationattributeparams;
        }
		
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type throws
            // here rather than failing to compile.
            binlocationattributeparams = (dynamic)newObject;
        }


    }
}

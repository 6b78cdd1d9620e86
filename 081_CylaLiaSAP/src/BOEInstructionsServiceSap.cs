/*
 * Wraps an SAPbobsCOM.BOEInstructionsService COM object behind the base-layer
 * BOEInstructionsService interface and forwards each call to the held COM object. Base-layer
 * arguments are cast to their Sap wrapper classes to reach the underlying COM objects, and COM
 * results go through Wrapper.GetWrapper with this service as owner. Methods that return an
 * instruction or list also record a DisposeDecriptor in the inherited disposables collection, and
 * the add, update, delete and get methods call Execute with their own name after the COM call.
 * DisposeImp releases the COM object and nulls the reference, so later calls on this instance have
 * no service to reach.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;
using Dynamic = CylaLia.SAP.Wrapper.Wrapper;
/* End Imports */

namespace CylaLia.SAP
{
    //SAPbobsCOM.BOEInstructionsService
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BOEInstructionsService))]
    internal class BOEInstructionsServiceSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BOEInstructionsService
    {
        #region Properties
        /// <summary>
        /// The single COM object every method forwards to; it is set by the constructor or
        /// SetOriginalSapObject and cleared by DisposeImp.
        /// </summary>
        private SAPbobsCOM.BOEInstructionsService boeinstructionsservice;
      
        public SAPbobsCOM.BOEInstructionsService OriginalSapObject
        {
            get { return boeinstructionsservice; }
            private set 
            {
               boeinstructionsservice = value;
            }
        }
        #endregion
        #region Constructor
        public BOEInstructionsServiceSap(SAPbobsCOM.BOEInstructionsService __boeinstructionsservice)
        {
            boeinstructionsservice = __boeinstructionsservice;
        }
        #endregion
        #region PublicFields
        public object GetDataInterface(CylaLia.BaseLayer.DI.BOEInstructionsServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to the SAP enum before the COM call, because the
            // COM method only accepts its own enum type.
            var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BOEInstructionsServiceDataInterfaces>(enumMSDI);
            var temp = Wrapper.Wrapper.GetWrapper(boeinstructionsservice.GetDataInterface(_enumMSDI), this);
            return temp;
        }
        #region Token
        /// <summary>
        /// Only stored and returned here; no shown method reads it.
        /// </summary>
        private string token;
        public string Token
        {
            set { token = value; }
            get { return token; }
        }
        #endregion
        
        #endregion
        #region PublicMethods
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var temp = Wrapper.Wrapper.GetWrapper(boeinstructionsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return temp;
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var temp = Wrapper.Wrapper.GetWrapper(boeinstructionsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return temp; 
        }

        public CylaLia.BaseLayer.DI.BOEInstructionParams AddBOEInstruction(CylaLia.BaseLayer.DI.BOEInstruction pIBOEInstruction)
        {
            // The argument must be a BOEInstructionSap; any other implementation makes the as-cast
            // yield null and the property access throw NullReferenceException.
            var _piboeinstruction = (pIBOEInstruction as BOEInstructionSap).OriginalSapObject;
            //added wrap call!
            var retVal=Wrapper.Wrapper.GetWrapper(boeinstructionsservice.AddBOEInstruction(_piboeinstruction), this);
            // The descriptor keeps the wrapped result together with a lambda that repeats the same
            // COM call with the same argument, so invoking it adds the instruction again rather
            // than reading a stored value.
            disposables.Add(new BaseCom.DisposeDecriptor { 
                BaseObject = retVal
                ,GetOriginSAPValueMethod = () => boeinstructionsservice.AddBOEInstruction(_piboeinstruction)
                ,NameMethod = "AddBOEInstruction"
            }
            );
            // Execute runs only after the COM call has returned, so an exception from SAP skips
            // it.
            Execute(this.OriginalSapObject, "AddBOEInstruction");
            return retVal;
        }

        public void UpdateBOEInstruction(CylaLia.BaseLayer.DI.BOEInstruction pIBOEInstruction)
        {
            var _piboeinstruction = (pIBOEInstruction as BOEInstructionSap).OriginalSapObject;
            boeinstructionsservice.UpdateBOEInstruction(_piboeinstruction);
            Execute(this.OriginalSapObject, "UpdateBOEInstruction");
        }

        public void DeleteBOEInstruction(CylaLia.BaseLayer.DI.BOEInstructionParams pIBOEInstructionParams)
        {
            // Requires a BOEInstructionParamsSap for the same reason as the instruction casts
            // above.
            var _piboeinstructionparams = (pIBOEInstructionParams as BOEInstructionParamsSap).OriginalSapObject;
            boeinstructionsservice.DeleteBOEInstruction(_piboeinstructionparams);
            Execute(this.OriginalSapObject, "DeleteBOEInstruction");
        }

        public CylaLia.BaseLayer.DI.BOEInstruction GetBOEInstruction(CylaLia.BaseLayer.DI.BOEInstructionParams pIBOEInstructionParams)
        {
            var _piboeinstructionparams = (pIBOEInstructionParams as BOEInstructionParamsSap).OriginalSapObject;
            //added wrap call!
            var retVal=Wrapper.Wrapper.GetWrapper(boeinstructionsservice.GetBOEInstruction(_piboeinstructionparams), this);
            // Same descriptor pattern as in AddBOEInstruction; its lambda fetches the instruction
            // again with the same params.
            disposables.Add(new BaseCom.DisposeDecriptor { 
                BaseObject = retVal
                ,GetOriginSAPValueMethod = () => boeinstructionsservice.GetBOEInstruction(_piboeinstructionparams)
                ,NameMethod = "GetBOEInstruction"
            }
            );
            Execute(this.OriginalSapObject, "GetBOEInstruction");
            return retVal;
        }

        public CylaLia.BaseLayer.DI.BOEInstructionsParams GetBOEInstructionList()
        {
            //added wrap call!
            var retVal = Wrapper.Wrapper.GetWrapper(boeinstructionsservice.GetBOEInstructionList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor { 
                BaseObject = retVal
                ,GetOriginSAPValueMethod = () => boeinstructionsservice.GetBOEInstructionList()
                ,NameMethod = "GetBOEInstructionList"
            }
            );
            Execute(this.OriginalSapObject, "GetBOEInstructionList");
            return retVal;
        }
        #endregion
        #region Disposables
        /// <summary>
        /// Releases the COM object first, then clears the field, so OriginalSapObject reads null
        /// afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            }
            catch (Exception)
            {
                throw;
            }


        }

        public override object GetOriginalSapObject()
        {
            try
            {
                var retval = boeinstructionsservice;
                return retval;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // Assigning through dynamic defers the type check to run time, so an object that
                // is not a BOEInstructionsService throws a binder exception here instead of
                // failing to compile.
                boeinstructionsservice = (dynamic)newObject;
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion
    }
}

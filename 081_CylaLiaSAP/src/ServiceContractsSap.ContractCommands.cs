/*
 * Wraps a COM service-contract object and reaches it late-bound. The setter stores the incoming
 * object as dynamic and the getter hands that object back. The add, update and remove helpers each
 * call the matching COM method first, then pass the operation name to Execute. Disposal releases
 * the COM object and then clears the reference.
 */
#pragma warning disable 1591

using System;

namespace CylaLia.SAP
{
    using System;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;

    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    using SBO = SAPbobsCOM;
    
    
    ///<summary>
    ///Service Contracts <br/>
    ///Represents a wrapper object class of the SAP standard ServiceContracts object that replaces the COM standard library object.
    ///</summary>
    internal partial class ServiceContractsSap: BaseCOMBridge, ServiceContracts
    {
        public override void DisposeImp()
        {
            try
            {
                Memory.ReleaseCOMObject(OriginalSapObject);
                // Clearing the reference after release keeps this wrapper from handing out a COM
                // object that has already been released.
                OriginalSapObject = null;
            }
            catch (System.Exception throwable)
            {
                // A bare throw rethrows the exception with its original stack trace intact.
                throw;
            }
        }
        public override object GetOriginalSapObject()
        {
            try
            {
             return servicecontracts;
            }
            catch (System.Exception ValueOfGetOriginalSapObjectEx)
            {
                throw;
            }
        }
        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                this.servicecontracts = (dynamic)newObject;
            }
            catch (System.Exception throwable)
            {
                throw;
            }
        }
        private int AddContract()
        {
            int ValueOfAdd;
            ValueOfAdd = servicecontracts.Add();
            // Execute runs only after Add returns, so it is skipped if Add throws. The value
            // returned is Add's result, not anything from Execute.
            Execute(OriginalSapObject, "Add");
            return ValueOfAdd;
        }
        private int UpdateContract()
        {
            int ValueOfUpdate;
            ValueOfUpdate = servicecontracts.Update();
            Execute(OriginalSapObject, "Update");
            return ValueOfUpdate;
        }
        private int RemoveContract()
        {
            int ValueOfRemove;
            ValueOfRemove = servicecontracts.Remove();
            Execute(OriginalSapObject, "Remove");
            return ValueOfRemove;
        }
    }
}

#pragma warning restore 1591

/*
 * Passes close, remove, add, update and cancellation calls on to the wrapped SAP Business One
 * Documents object in the documents field. Except for Close and CreateCancellation, each of these
 * calls is followed by Execute on OriginalSapObject with the operation's name. Remove either joins
 * the caller's open transaction or runs as a single execution without one.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.SAP
{
	internal partial class DocumentsSap:BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Documents, IDisposable, IBaseSap
    {
        public int Close()
        {
			int lResult;
			
            lResult =documents.Close();
			


            return lResult;
        }

        public int Remove()
        {
            int lResult;

            // When Token already has an open transaction, the removal runs directly inside it.
            // Otherwise it is wrapped in SingleExecutionWithoutTransaction, which hands back the
            // lambda's integer result.
            if (TransactionManager.InTransaction(Token))
            {
                lResult = documents.Remove();
                Execute(OriginalSapObject, "Remove");
            }
            else
            {
                lResult = TransactionManager.SingleExecutionWithoutTransaction(() => 
                { 
                    int inLResult = documents.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return inLResult;
                }, Token);

            };

            return lResult;
        }

        public override void DisposeImp()
        {
            
            // The COM object is released before the reference is cleared, so OriginalSapObject
            // must not be used after disposal.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            
            return documents;
        }


        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic cast defers the conversion to the type of documents until run time, so
            // an unsuitable object fails here when assigned.
            documents = (dynamic)newObject;
        }

        private object CreateCancellation()
		{
			

            
            var result  = documents.CreateCancellationDocument();
			
            
			return result ;
		}
		
		private int AddDocument()
		{
			

            var lresult = documents.Add();
            Execute(OriginalSapObject, "Add");

			
			return lresult;
		}
		
		private int UpdateDocument()
		{
			


            var lResult = documents.Update();
            Execute(OriginalSapObject, "Update");

			
			return lResult;
		}
		
		private int RemoveDocument()
		{
			


            var lResult = documents.Remove();
            Execute(OriginalSapObject, "Remove");

			
			return lResult;
		}
    }
}

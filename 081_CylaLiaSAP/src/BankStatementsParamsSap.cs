/*
 * Wraps an SAP Business One DI API bank statements collection behind the CylaLia
 * BankStatementsParams interface, forwarding most calls to the held COM object. Item and Add wrap
 * each returned child with this instance as parent, register it with the inherited disposables
 * list and then call Execute with the method name. DisposeImp releases the COM object and clears
 * the field.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BankStatementsParams))]
	internal class BankStatementsParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BankStatementsParams, IBaseSap
    {
        private SAPbobsCOM.BankStatementsParams bankstatementsparams;

        public SAPbobsCOM.BankStatementsParams OriginalSapObject
        {
            get
            {
                return bankstatementsparams;
            }
            private set 
            {
                bankstatementsparams = value;
            }
        }

        public BankStatementsParamsSap(SAPbobsCOM.BankStatementsParams __bankstatementsparams)
        {
            bankstatementsparams = __bankstatementsparams;
        }

        /// <summary>
        /// Token is only stored here; nothing in this class reads it.
        /// </summary>
        private string token;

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

        public int Count { get { return bankstatementsparams.Count; } }

        /// <summary>
        /// The descriptor's lambda captures the same index, so the raw SAP child can be fetched
        /// again by repeating the lookup.
        /// </summary>
        public CylaLia.BaseLayer.DI.BankStatementParams Item(object vtIndex)
        {
            object item = vtIndex;
			object retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankStatementParams>(bankstatementsparams.Item(item), this);

			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = retVal,
				GetOriginSAPValueMethod = () => bankstatementsparams.Item(item),
				NameMethod = "Item"

			}
			);

			Execute(OriginalSapObject, "Item");

			return (CylaLia.BaseLayer.DI.BankStatementParams)retVal;
        }

        /// <summary>
        /// Unlike Item, the descriptor's lambda calls the SAP Add again rather than returning the
        /// child already created.
        /// </summary>
        public CylaLia.BaseLayer.DI.BankStatementParams Add()
        {
            object retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankStatementParams>(bankstatementsparams.Add(), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => bankstatementsparams.Add(),
                NameMethod = "Add"

            }
            );

            Execute(OriginalSapObject, "Add");

            return (CylaLia.BaseLayer.DI.BankStatementParams)retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            bankstatementsparams.ToXMLFile(bstrFileName);
			// Execute runs only after the file is written, and ToXMLString and GetXMLSchema below
			// never call it.
			Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return bankstatementsparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return bankstatementsparams.GetXMLSchema();
        }

        /// <summary>
        /// Nulling the field through the setter means any later member call on this wrapper
        /// dereferences null.
        /// </summary>
        public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
            return bankstatementsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A newObject of another type throws InvalidCastException.
            bankstatementsparams = ((SAPbobsCOM.BankStatementsParams)(newObject));
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}

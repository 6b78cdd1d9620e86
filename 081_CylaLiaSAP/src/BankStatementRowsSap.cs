/*
 * Adapts an SAP Business One bank statement rows COM collection to the BankStatementRows interface
 * by forwarding each call to the held COM object. Rows from Item and Add come back wrapped through
 * Wrapper.GetWrapper, with this object as parent, and are logged in the inherited disposables
 * list. Most calls are followed by Execute with the wrapped object and the member name. DisposeImp
 * releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankStatementRows))]
    internal class BankStatementRowsSap : BaseCOMBridge, BankStatementRows
    {
        /// <summary>
        /// Every member reads this field, so any call made after DisposeImp meets a null reference.
        /// </summary>
        private SAPbobsCOM.BankStatementRows bankstatementrows;

        public SAPbobsCOM.BankStatementRows OriginalSapObject
        {
            get
            {
                return bankstatementrows;
            }

            private set
            {
                bankstatementrows = value;
            }
        }

        public BankStatementRowsSap(SAPbobsCOM.BankStatementRows __bankstatementrows)
        {
            bankstatementrows = __bankstatementrows;
        }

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
        public int Count
        {
            get
            {
                return bankstatementrows.Count;
            }
        }

        /// <summary>
        /// The row object from the COM call is wrapped before it is returned. The descriptor keeps
        /// a lambda that repeats the same Item call against whatever bankstatementrows holds when
        /// the lambda runs.
        /// </summary>
        public BankStatementRow Item(object vtIndex)
        {
            var __wrappedResult = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankStatementRow>(bankstatementrows.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __wrappedResult,

                GetOriginSAPValueMethod = () =>
                {
                    return bankstatementrows.Item(vtIndex);
                },

                NameMethod = nameof(Item),
            });
            Execute(OriginalSapObject, nameof(Item));
            return __wrappedResult;
        }

        /// <summary>
        /// Like Item, this registers a descriptor, whose NameMethod is "Add".
        /// </summary>
        public BankStatementRow Add()
        {
            var __wrappedResult = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankStatementRow>(bankstatementrows.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __wrappedResult,

                GetOriginSAPValueMethod = () =>
                {
                    return bankstatementrows.Add();
                },

                NameMethod = nameof(Add),
            });
            Execute(OriginalSapObject, nameof(Add));
            return __wrappedResult;
        }

        public void ToXMLFile(string bstrFileName)
        {
            bankstatementrows.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the other forwarding members, this one and GetXMLSchema return the COM result
        /// without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            var __result =  bankstatementrows.ToXMLString();
            return __result;
        }

        public string GetXMLSchema()
        {
            var __result =  bankstatementrows.GetXMLSchema();
            return __result;
        }

        public void Remove(object vtIndex)
        {
            bankstatementrows.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        /// <summary>
        /// Nulling through the private setter makes the field null as well.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var __result =  bankstatementrows;
            return __result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object of another type
            // fails here rather than at compile time.
            bankstatementrows = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so rows have to be read through Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

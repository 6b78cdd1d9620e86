/*
 * Wraps a SAPbobsCOM tax-code-determination key-field collection so callers work through an
 * interface instead of the raw COM object. Count, the XML members and Remove forward directly to
 * the held COM collection. Item and Add also wrap the returned key field with this collection as
 * parent and add it to the base class's disposables list, along with a delegate that repeats the
 * COM call. Item, Add, ToXMLFile and Remove then pass their method name to Execute. DisposeImp
 * releases the COM object, after which every forwarding member would hit a null reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDKeyFields))]
    class TaxCodeDeterminationTCDKeyFieldsSap : BaseCOMBridge, TaxCodeDeterminationTCDKeyFields
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject, every forwarding member and the base-class
        /// hooks; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.TaxCodeDeterminationTCDKeyFields taxcodedeterminationtcdkeyfields;

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public SAPbobsCOM.TaxCodeDeterminationTCDKeyFields OriginalSapObject
        {
            get
            {
                return taxcodedeterminationtcdkeyfields;
            }
            private set
            {
                taxcodedeterminationtcdkeyfields = value;
            }
        }

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public TaxCodeDeterminationTCDKeyFieldsSap(SAPbobsCOM.TaxCodeDeterminationTCDKeyFields __taxcodedeterminationtcdkeyfields)
            : base()
        {
            OriginalSapObject = __taxcodedeterminationtcdkeyfields;
        }

        /// <summary>
        /// Token is only stored here; nothing in this class passes it to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Gets or sets the Token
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

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public int Count
        {
            get
            {
                return taxcodedeterminationtcdkeyfields.Count;
            }
        }

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public TaxCodeDeterminationTCDKeyField Item(object vtIndex)
        {

            // The raw key field is wrapped with this collection as parent; the lambda below
            // captures vtIndex so the same element can be fetched from COM again later.
            var tmp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDKeyField>(taxcodedeterminationtcdkeyfields.Item(vtIndex), this);
            base.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = tmp,
                GetOriginSAPValueMethod = () => taxcodedeterminationtcdkeyfields.Item(vtIndex),
                NameMethod = "Item"
            });

            // Execute is called only after the wrapper has been registered in disposables.
            Execute(OriginalSapObject, "Item");
            return tmp;
        }
        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public TaxCodeDeterminationTCDKeyField Add()
        {
            var tmp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDKeyField>(taxcodedeterminationtcdkeyfields.Add(), this);
            base.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = tmp,
                GetOriginSAPValueMethod = () => taxcodedeterminationtcdkeyfields.Add(),
                NameMethod = "Add"
            });

            Execute(OriginalSapObject, "Add");
            return tmp;
        }

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdkeyfields.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public string ToXMLString()
        {
            // Unlike Item, Add, ToXMLFile and Remove, the two XML getters do not call Execute.
            return taxcodedeterminationtcdkeyfields.ToXMLString();
        }

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public string GetXMLSchema()
        {
            return taxcodedeterminationtcdkeyfields.GetXMLSchema();
        }

        ///<see cref="SAPbobsCOM.TaxCodeDeterminationTCDKeyFields"/>
        public void Remove(object vtIndex)
        {
            taxcodedeterminationtcdkeyfields.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }


        public override void DisposeImp()
        {
            // Releases the COM reference before clearing the field; any later forwarding call on
            // this wrapper throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxcodedeterminationtcdkeyfields;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // An object of another type throws InvalidCastException; null passes the cast and
            // clears the wrapped object.
            OriginalSapObject = (SAPbobsCOM.TaxCodeDeterminationTCDKeyFields)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}

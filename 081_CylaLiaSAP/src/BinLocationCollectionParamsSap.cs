/*
 * Wraps an SAP DI API BinLocationCollectionParams COM object and forwards each call to it. Item
 * and Add wrap the returned child object through Wrapper.GetWrapper with this instance as parent.
 * They also add an entry to disposables and then call Execute with the method name. DisposeImp
 * releases the held COM object, and SetOriginalSapObject can swap it for another.
 */
#pragma warning disable 1591
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationCollectionParams))]
    internal partial class BinLocationCollectionParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BinLocationCollectionParams
    {
        private SAPbobsCOM.BinLocationCollectionParams binlocationcollectionparams;
        /// <summary>
        /// Only stored and returned by Token; nothing else in this class reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.BinLocationCollectionParams OriginalSapObject
        {
            get => binlocationcollectionparams;

            private set
            {
                binlocationcollectionparams = value;
            }
        }
        public BinLocationCollectionParamsSap(SAPbobsCOM.BinLocationCollectionParams __binlocationcollectionparams)
        {
            binlocationcollectionparams = __binlocationcollectionparams;
        }
        public string Token
        {
            get => token;

            set
            {
                token = value;
            }
        }
        public int Count => binlocationcollectionparams.Count;
        public BaseLayer.DI.BinLocationParams Item(object vtIndex)
        {
            // The wrapper is held as dynamic, so the assignment to the BinLocationParams interface
            // further down is checked at run time, not compile time.
            dynamic toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationParams>(binlocationcollectionparams.Item(vtIndex), this);
            // The descriptor keeps the wrapper, a lambda that repeats the same Item call with the
            // same vtIndex, and the method name.
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = toReturn,
                GetOriginSAPValueMethod = () => binlocationcollectionparams.Item(vtIndex),
                NameMethod = "Item"
            });

            {
                Execute(OriginalSapObject, "Item");
            }
            BaseLayer.DI.BinLocationParams toReturns = toReturn;
#region Return
            return toReturns;
#endregion Return
        }
        public BaseLayer.DI.BinLocationParams Add()
        {
            // Follows the same wrap, record and Execute pattern as Item; here the recorded lambda
            // calls Add again.
            dynamic toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationParams>(binlocationcollectionparams.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = toReturn,
                GetOriginSAPValueMethod = () => binlocationcollectionparams.Add(),
                NameMethod = "Add"
            });

            {
                Execute(OriginalSapObject, "Add");
            }
            BaseLayer.DI.BinLocationParams toReturns = toReturn;
            return toReturns;
        }
        public void ToXMLFile(string bstrFileName)
        {
#region Internal
            binlocationcollectionparams.ToXMLFile(bstrFileName);
            {
                Execute(OriginalSapObject, "ToXMLFile");
            }
#endregion Internal
        }
        public string ToXMLString()
        {
            string toReturn = binlocationcollectionparams.ToXMLString();
#region Return
            return toReturn;
#endregion Return
        }
        public string GetXMLSchema()
        {
            string toReturn = binlocationcollectionparams.GetXMLSchema();
#region Return
            return toReturn;
#endregion Return
        }
        public override void DisposeImp()
        {
            // The field is set to null through the private setter after release, so any later
            // forwarding call on this wrapper meets a null field.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object toReturn = binlocationcollectionparams;
#region Return
            return toReturn;
#endregion Return
        }
        public override void SetOriginalSapObject(object newObject)
        {
            {
                // The dynamic conversion means a newObject of the wrong type fails only at run
                // time, on this assignment.
                binlocationcollectionparams = (dynamic)newObject;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so a foreach over this wrapper throws; use Count and
            // Item instead.
            throw new System.NotSupportedException();
        }
    }
}
#pragma warning restore 1591

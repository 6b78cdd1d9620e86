/*
 * Adapts a SAP Business One DI API WebClientListviewFilterConditions collection to the base-layer
 * interface by forwarding each call to the wrapped COM object. Item and Add wrap the returned
 * condition and record a descriptor holding a lambda that repeats the same COM call. They then
 * call the inherited Execute with the operation name. ToXMLFile and Remove call Execute after
 * forwarding, while the XML string getters only forward. DisposeImp releases the COM object and
 * clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientListviewFilterConditions)), PostSharp.Patterns.Diagnostics.Log]
    internal class WebClientListviewFilterConditionsSap : BaseCOMBridge, BaseLayer.DI.WebClientListviewFilterConditions, IBaseSap
    {
        public SAPbobsCOM.WebClientListviewFilterConditions OriginalSapObject
        {
            get;
            private set;
        }

        /// <summary>
        /// The COM object is stored as given with no null check, so a null argument only fails when
        /// a member is first used.
        /// </summary>
        public WebClientListviewFilterConditionsSap(SAPbobsCOM.WebClientListviewFilterConditions __webclientlistviewfilterconditions)
        {
            OriginalSapObject = __webclientlistviewfilterconditions;
        }

        /// <summary>
        /// Token is kept on the wrapper itself and is never passed to or read from the COM object.
        /// </summary>
        public string Token
        {
            get;
            set;
        }

        public int Count
        {
            get
            {
                return OriginalSapObject.Count;
            }
        }

        /// <summary>
        /// vtIndex is captured by the descriptor lambda, so repeating the call later uses the same
        /// index value.
        /// </summary>
        public BaseLayer.DI.WebClientListviewFilterCondition Item(object vtIndex)
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientListviewFilterCondition>(OriginalSapObject.Item(vtIndex), this);

            // The descriptor pairs the wrapper with a lambda that repeats the COM call, so the
            // recorded entry can produce the underlying object again.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex),
                NameMethod = nameof(Item)
            });

            Execute(OriginalSapObject, nameof(Item));

            return retVal;
        }

        public BaseLayer.DI.WebClientListviewFilterCondition Add()
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientListviewFilterCondition>(OriginalSapObject.Add(), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => OriginalSapObject.Add(),
                NameMethod = nameof(Add)
            });

            Execute(OriginalSapObject, nameof(Add));
            return retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            var retVal = OriginalSapObject.ToXMLString();
            return retVal;
        }

        public string GetXMLSchema()
        {
            var retVal = OriginalSapObject.GetXMLSchema();
            return retVal;
        }

        public void Remove(object vtIndex)
        {
            OriginalSapObject.Remove(vtIndex);
            Execute(OriginalSapObject, nameof(Remove));

        }

        /// <summary>
        /// After this runs, OriginalSapObject is null, and any later forwarded call throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object that does not
            // implement the COM interface fails at this assignment.
            OriginalSapObject = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not supported, so callers must loop over Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

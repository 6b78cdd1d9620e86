/*
 * Wraps an SAPbobsCOM NatureOfAssesseesParams collection behind the library's own
 * NatureOfAssesseesParams interface, forwarding count, item lookup, add and XML export to the COM
 * object. Item and Add wrap each returned COM entry via Wrapper.GetWrapper with this bridge as
 * parent. They also register a DisposeDecriptor in the inherited disposables list before calling
 * base Execute. DisposeImp releases the COM object, so the wrapper must not be used afterwards.
 */
namespace CylaLia.SAP
{
    using BaseLayer;
    using BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using System;
    using System.Runtime.CompilerServices;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.NatureOfAssesseesParams))]
    internal class NatureOfAssesseesParamsSap : BaseCOMBridge, NatureOfAssesseesParams
    {
        /// <summary>
        /// The wrapped COM collection; every member below reads this field, so it is null and
        /// unusable after DisposeImp.
        /// </summary>
        private SAPbobsCOM.NatureOfAssesseesParams natureofassesseesparams;
        /// <summary>
        /// Only stored and returned here, with no effect on how the COM calls behave.
        /// </summary>
        private string token;

        public SAPbobsCOM.NatureOfAssesseesParams OriginalSapObject
        {
            get
            {
                return this.natureofassesseesparams;
            }
            private set
            {
                this.natureofassesseesparams = value;
            }
        }

        public NatureOfAssesseesParamsSap(SAPbobsCOM.NatureOfAssesseesParams __natureofassesseesparams)
        {
            this.natureofassesseesparams = __natureofassesseesparams;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get
            {
                return this.natureofassesseesparams.Count;
            }
        }

        public NatureOfAssesseeParams Item(object vtIndex)
        {
            // The wrapper is built from a fresh Item call on the COM collection and given this
            // bridge as its parent.
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NatureOfAssesseeParams>(this.natureofassesseesparams.Item(vtIndex), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new Func<object>(() =>
                {
                    return this.natureofassesseesparams.Item(vtIndex);
                }),
                NameMethod = "Item"
            });
            base.Execute(this.OriginalSapObject, "Item");
            return result;
        }

        public NatureOfAssesseeParams Add()
        {
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NatureOfAssesseeParams>(this.natureofassesseesparams.Add(), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = new Func<object>(() =>
                {
                    // Invoking this stored function calls Add on the COM collection again rather
                    // than returning the entry created above.
                    return this.natureofassesseesparams.Add();
                }),
                NameMethod = "Add"
            });
            base.Execute(this.OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.natureofassesseesparams.ToXMLFile(bstrFileName);
            base.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = this.natureofassesseesparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = this.natureofassesseesparams.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            try
            {
                // Memory.ReleaseCOMObject receives the current COM reference, and the field is
                // then cleared; later calls such as Count would then throw NullReferenceException.
                Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            object result;
            try
            {
                result = this.natureofassesseesparams;
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic conversion is checked only at run time, so an object that cannot
                // convert to NatureOfAssesseesParams fails here and is rethrown.
                this.natureofassesseesparams = (dynamic)newObject;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; callers must loop over Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}

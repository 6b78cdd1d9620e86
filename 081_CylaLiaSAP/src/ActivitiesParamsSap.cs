/*
 * Wraps an SAP Business One DI API ActivitiesParams collection behind the base layer's
 * ActivitiesParams interface and forwards count, indexing, adding and XML export to the held COM
 * object. Item and Add wrap each child ActivityParams with this instance as parent. They then
 * record it in the inherited disposables list, together with a delegate that can fetch the raw SAP
 * value again. Item, Add and ToXMLFile then pass the COM object and the member name to the
 * inherited Execute. DisposeImp releases the COM object and nulls the reference, so members that
 * use it afterwards hit a null reference.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using SBO = SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SBO.ActivitiesParams))]
    internal class ActivitiesParamsSap : BaseCOMBridge, ActivitiesParams
    {
        #region Fields

        /// <summary>
        /// This is the single backing COM reference shared by every member; OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace this same field.
        /// </summary>
        private SBO.ActivitiesParams activitiesparams;
        private string token;
        #endregion Fields

        #region Properties

        public SBO.ActivitiesParams OriginalSapObject
        {
            get
            {
                return activitiesparams;
            }
            private set
            {
                activitiesparams = value;
            }
        }

        #endregion Properties

        #region Constructors

        public ActivitiesParamsSap(SBO.ActivitiesParams __activitiesparams)
        {
            activitiesparams = __activitiesparams;
        }

        #endregion Constructors

        #region Methods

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
                return activitiesparams.Count;
            }
        }

        public CylaLia.BaseLayer.DI.ActivityParams Item(object vtIndex)
        {
            // The raw SAP item is fetched once here for wrapping; the descriptor's delegate below
            // repeats the same lookup with the captured vtIndex whenever the original value is
            // needed again.
            dynamic valueToReturn = Wrapper.Wrapper.GetWrapper<SBO.ActivityParams>(activitiesparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = valueToReturn,
                GetOriginSAPValueMethod = () => { return activitiesparams.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return valueToReturn;
        }

        public CylaLia.BaseLayer.DI.ActivityParams Add()
        {
            dynamic valueToReturn = Wrapper.Wrapper.GetWrapper<SBO.ActivityParams>(activitiesparams.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = valueToReturn,
                GetOriginSAPValueMethod = () => { return activitiesparams.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return valueToReturn;
        }

        public void ToXMLFile(string bstrFileName)
        {
            activitiesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            string ret = activitiesparams.ToXMLString();

            return ret;

        }

        public string GetXMLSchema()
        {
            string ret = activitiesparams.GetXMLSchema();

            return ret;

        }

        /// <summary>
        /// The release has to come before nulling, because ReleaseCOMObject is given the live
        /// reference.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion Methods

        #region BaseSap

        /// <summary>
        /// Gets the original sap object.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return activitiesparams;
        }

        /// <summary>
        /// Sets the original sap object.
        /// </summary>
        /// <param name="newObject">The new object.</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an SAP ActivitiesParams,
            // while a null value passes through and clears the field.
            activitiesparams = (SAPbobsCOM.ActivitiesParams)newObject;
        }

        #endregion BaseSap

        /// <summary>
        /// Enumeration always throws, so callers walk the collection with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

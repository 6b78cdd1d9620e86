/*
 * Wraps an SAP Business One DI API BrazilMultiIndexersParams COM collection behind the BaseLayer
 * interface and forwards each call to the held COM object. Item and Add wrap the child object they
 * get back and record it in the inherited disposables list, along with a delegate that fetches the
 * underlying object again. They then call Execute with the member name and return the wrapper.
 * DisposeImp releases the COM object and clears the reference, and SetOriginalSapObject can
 * replace it in place.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(BrazilMultiIndexersParams))]
    [Log("detailed", AttributeTargetMemberAttributes = MulticastAttributes.Public)]

    internal class BrazilMultiIndexersParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilMultiIndexersParams
    {
        /// <summary>
        /// This is the single backing field for the COM object; OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace this same reference.
        /// </summary>
        private BrazilMultiIndexersParams brazilmultiindexersparams;
        public BrazilMultiIndexersParams OriginalSapObject { get => brazilmultiindexersparams; private set => brazilmultiindexersparams = value; }

        public BrazilMultiIndexersParamsSap(BrazilMultiIndexersParams __brazilmultiindexersparams)
        {
            brazilmultiindexersparams = __brazilmultiindexersparams;
        }
        /// <summary>
        /// Token is stored only in this wrapper and is never passed to the SAP object.
        /// </summary>
        string token;
        /// <summary>String</summary>
        public string Token { get => token; set => token = value; }

        /// <summary>int32</summary>
        public int Count => brazilmultiindexersparams.Count;

        /// <summary>CylaLia.BaseLayer.DI.BrazilMultiIndexerParams</summary>
        public CylaLia.BaseLayer.DI.BrazilMultiIndexerParams Item(object vtIndex)
        {
            var __bMultiIndexerParams = brazilmultiindexersparams.Item(vtIndex);
            // The child wrapper is created with this instance passed as its parent.
            var __bMultiIndexerParamsWrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilMultiIndexerParams>(__bMultiIndexerParams, this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __bMultiIndexerParamsWrapper,
                GetOriginSAPValueMethod = () => { return brazilmultiindexersparams.Item(vtIndex); },
                NameMethod = nameof(brazilmultiindexersparams.Item)
            });
            Execute(OriginalSapObject, nameof(brazilmultiindexersparams.Item));
            return __bMultiIndexerParamsWrapper;
        }

        /// <summary>CylaLia.BaseLayer.DI.BrazilMultiIndexerParams</summary>
        public CylaLia.BaseLayer.DI.BrazilMultiIndexerParams Add()
        {
            object __newObject = AddOriginal();
            var __newObjectWrapper = Wrapper.Wrapper.GetWrapper(__newObject, this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __newObjectWrapper,
                GetOriginSAPValueMethod = AddOriginal,
                NameMethod = nameof(Add)
            });
            Execute(OriginalSapObject, nameof(Add));
            return __newObjectWrapper;
        }

        /// <summary>
        /// Add and its dispose descriptor both use this method as their route into the SAP
        /// collection's Add.
        /// </summary>
        object AddOriginal()
        {
            return brazilmultiindexersparams.Add();
        }

        /// <summary>void</summary>
        public void ToXMLFile(string bstrFileName)
        {
            brazilmultiindexersparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(brazilmultiindexersparams.ToXMLFile));
        }

        /// <summary>string</summary>
        public string ToXMLString()
        {
            // Unlike ToXMLFile, the two string-returning XML members do not call Execute.
            var __result = brazilmultiindexersparams.ToXMLString();
            return __result;
        }

        /// <summary>string</summary>
        public string GetXMLSchema()
        {
            var __result = brazilmultiindexersparams.GetXMLSchema();
            return __result;
        }

        /// <summary>void</summary>
        public override void DisposeImp()
        {
            // The COM object is released first and the reference cleared afterwards, so
            // OriginalSapObject is null once disposal finishes.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilmultiindexersparams;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            this.brazilmultiindexersparams = newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}

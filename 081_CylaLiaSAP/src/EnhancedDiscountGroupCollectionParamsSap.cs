/*
 * Wraps a SAP Business One DI API discount-group parameter collection behind the project's own
 * interface, forwarding each call to the held COM object. Item and Add wrap each returned child
 * through Wrapper.GetWrapper with this bridge as parent. They then record the child in the
 * inherited disposables list together with a delegate that reproduces the raw COM value, and
 * finally call Execute. DisposeImp releases the COM object, and the Get/Set overrides let the base
 * class read or swap it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EnhancedDiscountGroupCollectionParams))]
    [Log]
    class EnhancedDiscountGroupCollectionParamsSap : BaseCOMBridge, EnhancedDiscountGroupCollectionParams, IDisposable
    {
        /// <summary>
        /// The raw COM object every member forwards to; it becomes null after DisposeImp.
        /// </summary>
        SAPbobsCOM.EnhancedDiscountGroupCollectionParams enhanceddiscountgroupcollectionparams;
        string token;

        public SAPbobsCOM.EnhancedDiscountGroupCollectionParams OriginalSapObject
        {
            get
            {
                return enhanceddiscountgroupcollectionparams;
            }
            private set
            {
                enhanceddiscountgroupcollectionparams = value;
            }
        }

        public EnhancedDiscountGroupCollectionParamsSap(SAPbobsCOM.EnhancedDiscountGroupCollectionParams __enhanceddiscountgroupcollectionparams)
        {
            enhanceddiscountgroupcollectionparams = __enhanceddiscountgroupcollectionparams;
        }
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
                return enhanceddiscountgroupcollectionparams.Count;
            }
        }

        public EnhancedDiscountGroupParams Item(object vtIndex)
        {
            // The result is dynamic, so the return converts it to EnhancedDiscountGroupParams at
            // runtime.
            dynamic inst = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EnhancedDiscountGroupParams>(enhanceddiscountgroupcollectionparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = inst,
                GetOriginSAPValueMethod = () => enhanceddiscountgroupcollectionparams.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return inst;
        }

        public EnhancedDiscountGroupParams Add()
        {
            dynamic inst = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EnhancedDiscountGroupParams>(enhanceddiscountgroupcollectionparams.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = inst,
                GetOriginSAPValueMethod = () => enhanceddiscountgroupcollectionparams.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return inst;
        }

        public void ToXMLFile(string bstrFileName)
        {
            enhanceddiscountgroupcollectionparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, these two read-only exports skip Execute.
        /// </summary>
        public string ToXMLString()
        {
            return enhanceddiscountgroupcollectionparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return enhanceddiscountgroupcollectionparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The reference is released before being cleared, so later OriginalSapObject reads
            // return null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return enhanceddiscountgroupcollectionparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast means an object of the wrong COM type fails only at runtime, when
            // it is assigned.
            enhanceddiscountgroupcollectionparams = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is unsupported; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}

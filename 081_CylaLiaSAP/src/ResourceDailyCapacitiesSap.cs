/*
 * Adapts a SAP DI API resource daily-capacities collection to the CylaLia interface by holding the
 * COM collection and forwarding each call to it. Item and Add wrap the returned SAP row through
 * Wrapper.GetWrapper, record that wrapper in the inherited disposables list, then report the
 * operation by name through Execute. DisposeImp releases the held COM object and clears the
 * reference, so members that read it will fail afterwards unless SetOriginalSapObject supplies a
 * new one.
 */
using SAPbobsCOM;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// SAP wrapper for <see cref="CylaLia.BaseLayer.DI.ResourceDailyCapacities"/> interface.<br/>
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceDailyCapacities))]
    class ResourceDailyCapacitiesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceDailyCapacities
    {
        /// <summary>
        /// Wrapped COM collection that every forwarding member reads; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.ResourceDailyCapacities resourcedailycapacities;

        public SAPbobsCOM.ResourceDailyCapacities OriginalSapObject
        {
            get
            {
                return resourcedailycapacities;
            }
            private set
            {
                resourcedailycapacities = value;
            }
        }

        public ResourceDailyCapacitiesSap(SAPbobsCOM.ResourceDailyCapacities __resourcedailycapacities)
        {
            this.resourcedailycapacities = __resourcedailycapacities;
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
                return resourcedailycapacities.Count;
            }
        }

        public CylaLia.BaseLayer.DI.ResourceDailyCapacity Item(object vtIndex)
        {
            dynamic objResourceDailyCapacities;

            // The wrapper is created with this object as its parent, and the result is typed
            // dynamic so it can be returned as the CylaLia row interface.
            objResourceDailyCapacities = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceDailyCapacity>(resourcedailycapacities.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex, so it reads the row at that same index
            // from the current collection whenever the base class asks for it.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = objResourceDailyCapacities,
                GetOriginSAPValueMethod = () =>
                {
                    return resourcedailycapacities.Item(vtIndex);
                },
                NameMethod = "Item"
            });
            Execute(this.OriginalSapObject, "Item");
            return objResourceDailyCapacities;
        }

        public CylaLia.BaseLayer.DI.ResourceDailyCapacity Add()
        {
            dynamic objResourceDailyCapacities;

            objResourceDailyCapacities = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceDailyCapacity>(resourcedailycapacities.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = objResourceDailyCapacities,
                GetOriginSAPValueMethod = () =>
                {
                    return resourcedailycapacities.Add();
                },
                NameMethod = "Add"
            });
            Execute(this.OriginalSapObject, "Add");
            return objResourceDailyCapacities;
        }

        public void ToXMLFile(string bstrFileName)
        {
            resourcedailycapacities.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, so an exception from ToXMLFile skips
            // it.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the other operations, the XML string and schema getters return the SAP result
            // directly without calling Execute.
            return resourcedailycapacities.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return resourcedailycapacities.GetXMLSchema();
        }

        public void Remove(object vtIndex)
        {
            resourcedailycapacities.Remove(vtIndex);
            Execute(this.OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return resourcedailycapacities;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if the object is not a SAP
            // ResourceDailyCapacities.
            resourcedailycapacities = (SAPbobsCOM.ResourceDailyCapacities)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers must loop with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }



}

/*
 * Exposes a SAPbobsCOM POSDailySummary COM object through the DI.POSDailySummary interface by
 * forwarding each property and XML call to the held object. The totalizer collection is wrapped
 * lazily on first read and registered in the inherited disposables list. XML calls that load or
 * write data are followed by Execute with the method name. After DisposeImp releases and nulls the
 * COM object, members that forward to it fail with a null reference.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using DI = CylaLia.BaseLayer.DI;
    using SAP.BaseCom;
    using SAP.Common;
    using SAP.Wrapper;
    using SAPbobsCOM;

    /// <summary>
    /// Names POSDailySummary as the type this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof (POSDailySummary))]
    internal class POSDailySummarySap : BaseCOMBridge, DI.POSDailySummary
    {
        /// <summary>
        /// Every forwarding member reads this field, and it is replaced by DisposeImp and
        /// SetOriginalSapObject.
        /// </summary>
        private POSDailySummary posdailysummary;
        /// <summary>
        /// Held only on the wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Stays null until POSTotalizerCollection is first read, then caches that wrapper.
        /// </summary>
        private DI.POSTotalizerCollection postotalizercollection;

        public POSDailySummary OriginalSapObject
        {
            get
            {
                return posdailysummary;
            }
            // Private so that only DisposeImp clears the reference from inside the class.
            private set
            {
                posdailysummary = value;
            }
        }

        public POSDailySummarySap(POSDailySummary __posdailysummary)
        {
            posdailysummary = __posdailysummary;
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

        /// <summary>
        /// Read-only because the getter is the only accessor.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return posdailysummary.AbsEntry;
            }
        }

        public DateTime Date
        {
            get
            {
                return posdailysummary.Date;
            }
            set
            {
                posdailysummary.Date = value;
            }
        }

        public string EquipmentNo
        {
            get
            {
                return posdailysummary.EquipmentNo;
            }
            set
            {
                posdailysummary.EquipmentNo = value;
            }
        }

        public int CounterPosition
        {
            get
            {
                return posdailysummary.CounterPosition;
            }
            set
            {
                posdailysummary.CounterPosition = value;
            }
        }

        public int ResetCounterPosition
        {
            get
            {
                return posdailysummary.ResetCounterPosition;
            }
            set
            {
                posdailysummary.ResetCounterPosition = value;
            }
        }

        public int OperationCounter
        {
            get
            {
                return posdailysummary.OperationCounter;
            }
            set
            {
                posdailysummary.OperationCounter = value;
            }
        }

        public double Total
        {
            get
            {
                return posdailysummary.Total;
            }
            set
            {
                posdailysummary.Total = value;
            }
        }

        public double GrossSales
        {
            get
            {
                return posdailysummary.GrossSales;
            }
            set
            {
                posdailysummary.GrossSales = value;
            }
        }

        public double PISTotal
        {
            get
            {
                return posdailysummary.PISTotal;
            }
            set
            {
                posdailysummary.PISTotal = value;
            }
        }

        public double COFINSTotal
        {
            get
            {
                return posdailysummary.COFINSTotal;
            }
            set
            {
                posdailysummary.COFINSTotal = value;
            }
        }

        public DI.POSTotalizerCollection POSTotalizerCollection
        {
            get
            {
                // Because of the null check, the collection is wrapped and registered for disposal
                // once per instance rather than on every read.
                if (postotalizercollection == null)
                {
                    postotalizercollection = Wrapper.Wrapper.GetWrapper<POSTotalizerCollection>(posdailysummary.POSTotalizerCollection, this);
                    // The lambda reads the field when it is invoked, so it returns the collection
                    // of whatever object SetOriginalSapObject last stored.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = postotalizercollection,
                        GetOriginSAPValueMethod = () => posdailysummary.POSTotalizerCollection,
                        NameProperty = "POSTotalizerCollection"
                    });
                }
                return postotalizercollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            posdailysummary.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // The read-only XML calls return the COM result directly and do not call Execute.
            return posdailysummary.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return posdailysummary.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            posdailysummary.FromXMLFile(bstrFileName);
            // As in ToXMLFile, Execute follows the load and is skipped if the load throws.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            posdailysummary.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The reference is released before it is cleared, because clearing it first would pass
            // null to ReleaseCOMObject.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return posdailysummary;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type, and the cached totalizer
        /// wrapper is not rebuilt.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            posdailysummary = (POSDailySummary)newObject;
        }
    }
}

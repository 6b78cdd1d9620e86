/*
 * Wraps a native production-order stages COM object behind the ProductionOrders_Stages interface.
 * Every stage property reads from or writes straight through to that object. Add, Delete and
 * SetCurrentLine first call the native method and then pass the same object and the method's name
 * to the base class's Execute. Token is the one value kept only in the wrapper. DisposeImp
 * releases the native object, and the base class can read or swap it through the two overrides at
 * the end.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProductionOrders_Stages))]
    class ProductionOrders_StagesSap : BaseCOMBridge, ProductionOrders_Stages
    {
        /// <summary>
        /// Every property and method below reads or writes through this field, so it must be set
        /// before any of them is used and is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.ProductionOrders_Stages productionorders_stages;
        /// <summary>
        /// Holds the Token value inside the wrapper only; it is never written to the native object.
        /// </summary>
        private string pkn;
        public SAPbobsCOM.ProductionOrders_Stages OriginalSapObject
        {
            get
            {
                return productionorders_stages;
            }
            private set
            {
                productionorders_stages = value;
            }
        }

        /// <summary>
        /// Stores the given object without a null check; Token starts as null.
        /// </summary>
        public ProductionOrders_StagesSap(SAPbobsCOM.ProductionOrders_Stages __productionorders_stages)
        {
            productionorders_stages = __productionorders_stages;
        }

        public string Token
        {
            get
            {
                return pkn;
            }
            set
            {
                pkn = value;
            }
        }

        /// <summary>
        /// Count, DocEntry, StageID and RequiredDays have only getters, so callers cannot change
        /// them through this wrapper.
        /// </summary>
        public int Count
        {
            get
            {
                return productionorders_stages.Count;
            }
        }

        public int DocEntry
        {
            get
            {
                return productionorders_stages.DocEntry;
            }
        }

        public int StageID
        {
            get
            {
                return productionorders_stages.StageID;
            }
        }

        public int SequenceNumber
        {
            get
            {
                return productionorders_stages.SequenceNumber;
            }
            set
            {
                productionorders_stages.SequenceNumber = value;
            }
        }

        public int StageEntry
        {
            get
            {
                return productionorders_stages.StageEntry;
            }
            set
            {
                productionorders_stages.StageEntry = value;
            }
        }

        public string Name
        {
            get
            {
                return productionorders_stages.Name;
            }
            set
            {
                productionorders_stages.Name = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return productionorders_stages.StartDate;
            }
            set
            {
                productionorders_stages.StartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return productionorders_stages.EndDate;
            }
            set
            {
                productionorders_stages.EndDate = value;
            }
        }

        public double RequiredDays
        {
            get
            {
                return productionorders_stages.RequiredDays;
            }
        }

        public double WaitingDays
        {
            get
            {
                return productionorders_stages.WaitingDays;
            }
            set
            {
                productionorders_stages.WaitingDays = value;
            }
        }

        public double CalculationProportion
        {
            get
            {
                return productionorders_stages.CalculationProportion;
            }
            set
            {
                productionorders_stages.CalculationProportion = value;
            }
        }

        /// <summary>
        /// The native call runs first, so Execute receives the object after Add has already been
        /// applied to it.
        /// </summary>
        public void Add()
        {
            productionorders_stages.Add();
            Execute(OriginalSapObject,"Add");
        }

        public void Delete()
        {
            productionorders_stages.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// Moves the native object's current line, so property reads and writes made after this
        /// call apply to that stage line.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            productionorders_stages.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// Clearing the field through the private setter means any later property or method call
        /// throws a NullReferenceException instead of using a released object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return productionorders_stages;
        }

        /// <summary>
        /// The cast through dynamic is resolved at runtime, so a wrong type fails here rather than
        /// at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            productionorders_stages = (dynamic)newObject;
        }
    }
}

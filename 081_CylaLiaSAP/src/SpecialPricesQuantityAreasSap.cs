/*
 * Wraps a SAP Business One DI API SpecialPricesQuantityAreas COM object behind the
 * CylaLia.BaseLayer.DI interface of the same name. Each property reads or writes straight through
 * to the COM object. Only Token and the UserFields wrapper are held in this class. Line operations
 * call the COM method first and then pass the object and the operation name to the inherited
 * Execute. The UserFields wrapper is created on first access and registered in the inherited
 * disposables list, while DisposeImp releases the wrapped COM object itself.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SpecialPricesQuantityAreas))]
    internal class SpecialPricesQuantityAreasSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SpecialPricesQuantityAreas, System.IDisposable, IBaseSap
    {
        private SAPbobsCOM.SpecialPricesQuantityAreas specialpricesquantityareas;
        /// <summary>
        /// The private setter lets DisposeImp clear the reference, while SetOriginalSapObject
        /// writes the backing field directly.
        /// </summary>
        public SAPbobsCOM.SpecialPricesQuantityAreas OriginalSapObject { get { return specialpricesquantityareas; } private set { specialpricesquantityareas = value; } }
        public SpecialPricesQuantityAreasSap(SAPbobsCOM.SpecialPricesQuantityAreas __specialpricesquantityareas)
        {
            specialpricesquantityareas = __specialpricesquantityareas;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }
        public double Quantity
        {
            get
            {
                return specialpricesquantityareas.Quantity;
            }
            set { specialpricesquantityareas.Quantity = value; }
        }
        /// <summary>
        /// SPDARowNumber, ItemNo, BPCode, RowNumber and Count have getters only, so callers cannot
        /// change them through this interface.
        /// </summary>
        public int SPDARowNumber
        {
            get
            {
                return specialpricesquantityareas.SPDARowNumber;
            }
        }
        public double SpecialPrice
        {
            get
            {
                return specialpricesquantityareas.SpecialPrice;
            }
            set { specialpricesquantityareas.SpecialPrice = value; }
        }
        public string ItemNo
        {
            get
            {
                return specialpricesquantityareas.ItemNo;
            }
        }
        public string BPCode
        {
            get
            {
                return specialpricesquantityareas.BPCode;
            }
        }
        public int RowNumber
        {
            get
            {
                return specialpricesquantityareas.RowNumber;
            }
        }
        public string PriceCurrency
        {
            get
            {
                return specialpricesquantityareas.PriceCurrency;
            }
            set { specialpricesquantityareas.PriceCurrency = value; }
        }
        public double Discountin
        {
            get
            {
                return specialpricesquantityareas.Discountin;
            }
            set { specialpricesquantityareas.Discountin = value; }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once and then reused. The descriptor's lambda re-reads the
                // field on each call, so after SetOriginalSapObject it returns the new COM
                // object's UserFields rather than the ones first wrapped.
                if (this.userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(specialpricesquantityareas.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return specialpricesquantityareas.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return this.userfields;
            }
        }
        public int Count
        {
            get
            {
                return specialpricesquantityareas.Count;
            }
        }
        public int UoMEntry
        {
            get
            {
                return specialpricesquantityareas.UoMEntry;
            }
            set { specialpricesquantityareas.UoMEntry = value; }
        }
        public void SetCurrentLine(int LineNum)
        {
            specialpricesquantityareas.SetCurrentLine(LineNum);
            // Execute runs only after the COM call returns. If SetCurrentLine throws, Execute is
            // skipped, and Add and Delete follow the same order.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            specialpricesquantityareas.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            specialpricesquantityareas.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // Every member reads through the field that is cleared here, so none of them may be
            // used after disposal.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return specialpricesquantityareas;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The cast throws InvalidCastException for any other type. A UserFields wrapper that
            // is already cached is kept as it is.
            specialpricesquantityareas = ((SAPbobsCOM.SpecialPricesQuantityAreas)newObject);
        }
    }
}

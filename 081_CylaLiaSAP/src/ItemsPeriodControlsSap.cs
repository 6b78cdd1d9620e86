/*
 * Adapts a SAPbobsCOM ItemsPeriodControls COM object to the CylaLia DI ItemsPeriodControls
 * interface by forwarding property reads and writes to the wrapped object. Yes/no status values
 * are translated between the two libraries' enum types, while Token stays in this wrapper.
 * SetCurrentLine and Add call the COM method, then pass the object and method name to the base
 * class's Execute. DisposeImp releases the COM object, so members that reach it must not be used
 * afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using System;
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemsPeriodControls))]
    class ItemsPeriodControlsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsPeriodControls, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Private Members
        private SAPbobsCOM.ItemsPeriodControls itemsperiodcontrols;
        /// <summary>
        /// Backing store for Token; it is kept here and never sent to the COM object.
        /// </summary>
        private string npn;

        #endregion
        #region Properties
        public SAPbobsCOM.ItemsPeriodControls OriginalSapObject { get { return itemsperiodcontrols; } private set { itemsperiodcontrols = value; } }
        #endregion
        #region Constructors
        public ItemsPeriodControlsSap(SAPbobsCOM.ItemsPeriodControls __itemsperiodcontrols)
        {
            // A null argument leaves the forwarding members without an object until
            // SetOriginalSapObject supplies one.
            this.itemsperiodcontrols = __itemsperiodcontrols;
        }
        #endregion
        #region Methods
        #endregion
        #region Non-Implemented Properties And Methods
        public string Token { get { return npn; } set { npn = value; } }
        public string FiscalYear { get { return itemsperiodcontrols.FiscalYear; } set { itemsperiodcontrols.FiscalYear = value; } }
        public string DepreciationArea { get { return itemsperiodcontrols.DepreciationArea; } set { itemsperiodcontrols.DepreciationArea = value; } }
        public int SubPeriod { get { return itemsperiodcontrols.SubPeriod; } set { itemsperiodcontrols.SubPeriod = value; } }
        /// <summary>
        /// The DI and SAPbobsCOM BoYesNoEnum are distinct types, so the value is converted in both
        /// directions.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum DepreciationStatus { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.itemsperiodcontrols.DepreciationStatus); } set { itemsperiodcontrols.DepreciationStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public double Factor { get { return itemsperiodcontrols.Factor; } set { itemsperiodcontrols.Factor = value; } }
        public int Count
        {
            get { return itemsperiodcontrols.Count; }
        }

        public int ActualUnits
        {
            get { return itemsperiodcontrols.ActualUnits; }
            set { itemsperiodcontrols.ActualUnits = value; }
        }

        public void SetCurrentLine(int LineNum)
        {
            itemsperiodcontrols.SetCurrentLine(LineNum);
            // Runs after the COM call, so Execute sees the object with the new current line
            // already selected.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            itemsperiodcontrols.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release, so GetOriginalSapObject returns null rather than a released
            // COM reference.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return itemsperiodcontrols;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion happens at run time, so an object that cannot become
            // ItemsPeriodControls throws here.
            this.itemsperiodcontrols = (dynamic)newObject;
        }


        #endregion
    }
}

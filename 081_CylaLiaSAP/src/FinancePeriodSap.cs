/*
 * Adapts an SAP Business One DI API FinancePeriod COM object to the CylaLia FinancePeriod
 * interface. Each property forwards reads and writes to the held COM object. Yes/no and
 * period-status values are converted between the CylaLia enums and the SAPbobsCOM enums through
 * Wrapper.ConvertEnum. The XML methods delegate to the COM object, and the ones that write or load
 * state then hand that object and the method name to the inherited Execute. DisposeImp releases
 * the COM object and clears the reference, so any member that dereferences it afterwards throws a
 * NullReferenceException.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using Attributes = PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FinancePeriod))]
    internal class FinancePeriodSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FinancePeriod, IDisposable, IBaseSap
    {
        /// <summary>
        /// Single backing reference shared by OriginalSapObject, GetOriginalSapObject,
        /// SetOriginalSapObject and every forwarding member; it is null before construction assigns
        /// it and again after DisposeImp.
        /// </summary>
        private SAPbobsCOM.FinancePeriod financeperiod = null;

        public SAPbobsCOM.FinancePeriod OriginalSapObject
        {
            get { return financeperiod; }
            private set { financeperiod = value; }
        }

        /// <summary>
        /// Stores the given COM object without a null check, so a null argument only surfaces as an
        /// exception on the first property or method call.
        /// </summary>
        public FinancePeriodSap(SAPbobsCOM.FinancePeriod __financeperiod)
        {
            this.financeperiod = __financeperiod;
        }

        /// <summary>
        /// Held only on this adapter and never passed to the COM object.
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Read-only here, as are SubNum and AdditionalSubPeriods, since no setter forwards to the
        /// COM object.
        /// </summary>
        public int AbsoluteEntry
        {
            get
            {
                return financeperiod.AbsoluteEntry;
            }
        }
        public string PeriodCode
        {
            get
            {
                return financeperiod.PeriodCode;
            }
            set
            {
                financeperiod.PeriodCode = value;
            }
        }
        public string PeriodName
        {
            get
            {
                return financeperiod.PeriodName;
            }
            set
            {
                financeperiod.PeriodName = value;
            }
        }
        public DateTime PostingDateFrom
        {
            get
            {
                return financeperiod.PostingDateFrom;
            }
            set
            {
                financeperiod.PostingDateFrom = value;
            }
        }
        public DateTime PostingDateTo
        {
            get
            {
                return financeperiod.PostingDateTo;
            }
            set
            {
                financeperiod.PostingDateTo = value;
            }
        }
        public DateTime ValueDateFrom
        {
            get
            {
                return financeperiod.ValueDateFrom;
            }
            set
            {
                financeperiod.ValueDateFrom = value;
            }
        }
        public DateTime ValueDateTo
        {
            get
            {
                return financeperiod.ValueDateTo;
            }
            set
            {
                financeperiod.ValueDateTo = value;
            }
        }
        public DateTime TaxDateFrom
        {
            get
            {
                return financeperiod.TaxDateFrom;
            }
            set
            {
                financeperiod.TaxDateFrom = value;
            }
        }
        public DateTime TaxDateTo
        {
            get
            {
                return financeperiod.TaxDateTo;
            }
            set
            {
                financeperiod.TaxDateTo = value;
            }
        }
        public BoYesNoEnum ActiveforFeed
        {
            get
            {
                // The getter converts the SAPbobsCOM value into the CylaLia enum, and the setter
                // converts back the other way, so callers never see SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(financeperiod.ActiveforFeed);
            }
            set
            {
                financeperiod.ActiveforFeed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public BoYesNoEnum Locked
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(financeperiod.Locked);
            }
            set
            {
                financeperiod.Locked = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public BoYesNoEnum AdditionalSubPeriods
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(financeperiod.AdditionalSubPeriods);
            }
        }
        public string PeriodIndicator
        {
            get
            {
                return financeperiod.PeriodIndicator;
            }
            set
            {
                financeperiod.PeriodIndicator = value;
            }
        }
        public int SubNum
        {
            get
            {
                return financeperiod.SubNum;
            }
        }
        public PeriodStatusEnum PeriodStatus
        {
            get
            {
                // Same two-way conversion as the yes/no properties, using the period-status enum
                // pair.
                return Wrapper.Wrapper.ConvertEnum<PeriodStatusEnum>(financeperiod.PeriodStatus);
            }
            set
            {
                financeperiod.PeriodStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PeriodStatusEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            financeperiod.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; if the COM method throws, Execute is never
            // reached.
            this.Execute((object)this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Returns the COM result directly; neither this nor GetXMLSchema goes through Execute.
            return financeperiod.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return financeperiod.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            financeperiod.FromXMLFile(bstrFileName);
            // The COM object's fields are replaced by the file contents before Execute is told
            // which method ran.
            this.Execute((object)this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            financeperiod.FromXMLString(bstrXML);
            this.Execute((object)this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The reference is released first and then cleared through the private setter, so
            // GetOriginalSapObject returns null after disposal.
            SAP.Common.Memory.ReleaseCOMObject((object)this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)this.financeperiod;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to SAPbobsCOM.FinancePeriod until run time,
            // so an object of the wrong type fails here rather than at compile time.
            this.financeperiod = (dynamic)newObject;
        }
    }
}

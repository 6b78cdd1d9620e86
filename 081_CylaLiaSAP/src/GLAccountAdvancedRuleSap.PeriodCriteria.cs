/*
 * Exposes period criteria of an advanced rule by reading and writing the same-named members of the
 * wrapped glaccountadvancedrule object. Nothing is stored or checked here, so each get reflects
 * that object's current state and each set goes straight to it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class GLAccountAdvancedRuleSap : BaseCOMBridge, GLAccountAdvancedRule
    {
        public string PeriodName
        {
            get
            {
                return glaccountadvancedrule.PeriodName;
            }
            set
            {
                glaccountadvancedrule.PeriodName = value;
            }
        }

        public BoSubPeriodTypeEnum SubPeriodType
        {
            get
            {
                // The wrapped object holds the SAPbobsCOM enum, so reads go through
                // Wrapper.ConvertEnum to return this layer's BoSubPeriodTypeEnum.
                return Wrapper.Wrapper.ConvertEnum<BoSubPeriodTypeEnum>(glaccountadvancedrule.SubPeriodType);
            }
            set
            {
                // Writes convert the other way, so callers never handle the SAPbobsCOM type.
                glaccountadvancedrule.SubPeriodType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSubPeriodTypeEnum>(value);
            }
        }

        public int NumberOfPeriods
        {
            get
            {
                return glaccountadvancedrule.NumberOfPeriods;
            }
            set
            {
                // Any int, including zero or a negative count, is passed on unchecked.
                glaccountadvancedrule.NumberOfPeriods= value;
            }
        }

        public DateTime FromPostingDate
        {
            get
            {
                return glaccountadvancedrule.FromPostingDate;
            }
            set
            {
                // Each posting date is set on its own; nothing here keeps FromPostingDate before
                // ToPostingDate.
                glaccountadvancedrule.FromPostingDate=value;
            }
        }

        public DateTime ToPostingDate
        {
            get
            {
                return glaccountadvancedrule.ToPostingDate;
            }
            set
            {
                glaccountadvancedrule.ToPostingDate = value;
            }
        }

        public DateTime FromDueDate
        {
            get
            {
                return glaccountadvancedrule.FromDueDate;
            }
            set
            {
                glaccountadvancedrule.FromDueDate = value;
            }
        }
    }
}

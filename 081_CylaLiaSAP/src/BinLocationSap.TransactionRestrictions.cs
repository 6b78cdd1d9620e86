/*
 * Exposes the bin location's restriction settings as properties that read and write straight
 * through to the wrapped binlocation object, keeping no state of their own. Enum-typed properties
 * convert in both directions between this layer's enums and the SAPbobsCOM enums with
 * Wrapper.Wrapper.ConvertEnum, so callers never handle SAPbobsCOM types. PostSharp's Log attribute
 * marks each settable property.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    partial class BinLocationSap : BaseCOMBridge, BinLocation
    {
        #region Wrapped fields

        #region SpecificItemGroup
        [Log]
        public int SpecificItemGroup
        {
            set { binlocation.SpecificItemGroup = value; }
            get { return binlocation.SpecificItemGroup; }
        }
        #endregion

        #region BatchRestrictions
        [Log]
        public BinRestrictionBatchEnum BatchRestrictions
        {
            set
            {
                // The value is converted to the SAPbobsCOM enum type before assignment because the
                // wrapped property uses that type. The getter converts back the same way.
                binlocation.BatchRestrictions = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinRestrictionBatchEnum>(value);
            }
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BinRestrictionBatchEnum>(binlocation.BatchRestrictions);
            }
        }
        #endregion

        #region RestrictedTransType
        [Log]
        public BinRestrictTransactionEnum RestrictedTransType
        {
            set
            {
                binlocation.RestrictedTransType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinRestrictTransactionEnum>(value);
            }
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BinRestrictTransactionEnum>(binlocation.RestrictedTransType);
            }
        }
        #endregion

        #region RestrictionReason
        [Log]
        public String RestrictionReason
        {
            set
            {
                // The string is passed through unchanged, including null, and this layer does no
                // validation.
                binlocation.RestrictionReason = value;
            }
            get
            {
                return binlocation.RestrictionReason;
            }
        }
        #endregion

        #region DateRestrictionChanged
        /// <summary>
        /// Read-only and without the Log attribute: it only reports the value held by the wrapped
        /// object.
        /// </summary>
        public DateTime DateRestrictionChanged
        {
            get { return binlocation.DateRestrictionChanged; }
        }
        #endregion

        #region MinimumQty
        [Log]
        public double MinimumQty
        {
            set { binlocation.MinimumQty = value; }
            get { return binlocation.MinimumQty; }
        }
        #endregion

        #endregion
    }
}

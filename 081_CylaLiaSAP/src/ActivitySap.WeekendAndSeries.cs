/*
 * Exposes the wrapped activity's weekend-day flags, repeat option, series number, removal flag and
 * address fields as properties that read and write the underlying activity object directly, with
 * nothing cached here. Enum values are converted through Wrapper.ConvertEnum: to this layer's enum
 * type on get and to the SAPbobsCOM type on set.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ActivitySap : BaseCOMBridge, Activity
    {
        #region properties
        /// <summary>
        /// The generic argument alone picks the conversion direction: the local BoYesNoEnum on read
        /// and SAPbobsCOM.BoYesNoEnum on write.
        /// </summary>
        public BoYesNoEnum Friday
        {
            [Log]
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.activity.Friday); }
            [Log]
            set { this.activity.Friday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum Saturday
        {
            [Log]
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.activity.Saturday); }
            [Log]
            set { this.activity.Saturday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// Follows the same get/set conversion pattern as the weekend-day flags, but with
        /// RepeatOptionEnum.
        /// </summary>
        public RepeatOptionEnum RepeatOption
        {
            [Log]
            get { return  Wrapper.Wrapper.ConvertEnum<RepeatOptionEnum>(activity.RepeatOption); }
            [Log]
            set { this.activity.RepeatOption = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RepeatOptionEnum>(value); }

        }

        /// <summary>
        /// This is read-only and returns the integer unchanged, so it needs no enum conversion.
        /// </summary>
        public int BelongedSeriesNum
        {
            get { return activity.BelongedSeriesNum; }
        }

        /// <summary>
        /// This is read-only: the value is converted for reading, but there is no setter to write
        /// it back.
        /// </summary>
        public BoYesNoEnum IsRemoved
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.IsRemoved); }
        }
        /// <summary>
        /// Only the setter carries [Log], so reads of the name are not logged, and the string
        /// passes through unconverted.
        /// </summary>
        public string AddressName { get { return activity.AddressName; }
            [Log]
            set { activity.AddressName=value; } }

        public BoAddressType AddressType
        {
            [Log]
            get
            {
                return (Wrapper.Wrapper.ConvertEnum<BoAddressType>(activity.AddressType));
            }
            [Log]
            set { this.activity.AddressType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAddressType>(value); }
        }
        #endregion properties
    }


}

/*
 * Exposes weekday recurrence flags of the wrapped activity as this layer's BoYesNoEnum,
 * translating to and from SAPbobsCOM.BoYesNoEnum on every get and set. Nothing is cached here:
 * each accessor reads or writes the shared activity field directly, so a set changes that object
 * at once and a get reflects whatever it currently holds.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    internal partial class ActivitySap : BaseCOMBridge, Activity, IBaseSap
    {
        /// <summary>
        /// The getter converts into this layer's BoYesNoEnum and the setter into
        /// SAPbobsCOM.BoYesNoEnum; in each direction the generic argument names the target type.
        /// </summary>
        public BoYesNoEnum Sunday
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Sunday);
            }
            set
            {
                activity.Sunday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Follows the Sunday pattern and changes only which activity member is read and written;
        /// the Tuesday to Thursday properties repeat it the same way.
        /// </summary>
        public BoYesNoEnum Monday
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Monday);
            }
            set
            {
                activity.Monday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Tuesday
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Tuesday);
            }
            set
            {
                activity.Tuesday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Wednesday
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Wednesday);
            }
            set
            {
                activity.Wednesday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Thursday
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Thursday);
            }
            set
            {
                activity.Thursday = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}

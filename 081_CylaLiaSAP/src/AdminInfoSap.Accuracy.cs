/*
 * Passes accuracy settings and a foreign-language address straight through to the wrapped
 * admininfo object. Each getter returns, and each setter assigns, the member of the same name,
 * with no validation, conversion or caching. Any range rules or failures therefore come from that
 * object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        /// <summary>
        /// A value set here is not range-checked, so a negative or oversized integer reaches
        /// admininfo unchanged.
        /// </summary>
        public int AccuracyofQuantities
        {
            get
            {
                return admininfo.AccuracyofQuantities;
            }

            set
            {
                admininfo.AccuracyofQuantities=value;
            }
        }

        public int PriceAccuracy
        {
            get
            {
                return admininfo.PriceAccuracy;
            }

            set
            {
                admininfo.PriceAccuracy=value;
            }
        }

        public int RateAccuracy
        {
            get
            {
                return admininfo.RateAccuracy;
            }

            set
            {
                admininfo.RateAccuracy=value;
            }
        }

        /// <summary>
        /// Each read asks admininfo again, so it reflects that object's current state rather than
        /// an earlier value.
        /// </summary>
        public int PercentageAccuracy
        {
            get
            {
                return admininfo.PercentageAccuracy;
            }

            set
            {
                admininfo.PercentageAccuracy=value;
            }
        }

        public int MeasuringAccuracy
        {
            get
            {
                return admininfo.MeasuringAccuracy;
            }

            set
            {
                admininfo.MeasuringAccuracy=value;
            }
        }

        /// <summary>
        /// The only string member here, and a null or empty value is forwarded exactly as given.
        /// </summary>
        public string AddressinForeignLanguage
        {
            get
            {
                return admininfo.AddressinForeignLanguage;
            }

            set
            {
                admininfo.AddressinForeignLanguage=value;
            }
        }
    }
}

/*
 * Exposes the partner-matching fields of a G/L account advanced rule (group, federal tax ID,
 * ship-to country and state), plus its description and code, on the class implementing
 * GLAccountAdvancedRule. Every property reads and writes the glaccountadvancedrule field directly,
 * with no caching, checks or conversion.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule
    {
        /// <summary>
        /// The group is an integer key, and the setter passes zero or negative values on unchanged.
        /// </summary>
        public int BPGroup
        {
            get
            {
                return glaccountadvancedrule.BPGroup;
            }

            set
            {
                glaccountadvancedrule.BPGroup = value;
            }
        }

        public string FederalTaxID
        {
            get
            {
                return glaccountadvancedrule.FederalTaxID;
            }

            set
            {
                glaccountadvancedrule.FederalTaxID = value;
            }
        }

        /// <summary>
        /// Country and state are set independently, and nothing here keeps ShipToState consistent
        /// with ShipToCountry.
        /// </summary>
        public string ShipToCountry
        {
            get
            {
                return glaccountadvancedrule.ShipToCountry;
            }

            set
            {
                glaccountadvancedrule.ShipToCountry = value;
            }
        }

        public string ShipToState
        {
            get
            {
                return glaccountadvancedrule.ShipToState;
            }

            set
            {
                glaccountadvancedrule.ShipToState = value;
            }
        }

        public string Description
        {
            get
            {
                return glaccountadvancedrule.Description;
            }

            set
            {
                glaccountadvancedrule.Description = value;
            }
        }

        /// <summary>
        /// Null or empty codes are passed through as given, with no format or uniqueness check.
        /// </summary>
        public string Code
        {
            get
            {
                return glaccountadvancedrule.Code;
            }

            set
            {
                glaccountadvancedrule.Code = value;
            }
        }
    }
}

/*
 * Exposes a tax code determination's tax code, freight tax codes and three user-field aliases
 * through the BaseLayer TaxCodeDetermination interface. Each property forwards its getter and
 * setter to the same-named member of the wrapped taxcodedetermination object, so these properties
 * keep no value of their own and a set lands on the wrapped object at once.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    internal partial class TaxCodeDeterminationSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDetermination
    {
        /// <summary>
        /// The value passes through unchanged, with no trimming, validation or conversion, so the
        /// caller's string is what the wrapped object receives.
        /// </summary>
        public string TaxCode
        {
            get
            {
                return taxcodedetermination.TaxCode;
            }
            set
            {
                taxcodedetermination.TaxCode = value;
            }
        }

        /// <summary>
        /// Kept apart from FreightHeaderTax below: each forwards to its own member, and setting one
        /// does not change the other.
        /// </summary>
        public string FreightRowTax
        {
            get
            {
                return taxcodedetermination.FreightRowTax;
            }
            set
            {
                taxcodedetermination.FreightRowTax = value;
            }
        }

        public string FreightHeaderTax
        {
            get
            {
                return taxcodedetermination.FreightHeaderTax;
            }
            set
            {
                taxcodedetermination.FreightHeaderTax = value;
            }
        }

        /// <summary>
        /// UDFAlias1, UDFAlias2 and UDFAlias3 each map one to one onto their own numbered member
        /// and never onto each other.
        /// </summary>
        public string UDFAlias1
        {
            get
            {
                return taxcodedetermination.UDFAlias1;
            }
            set
            {
                taxcodedetermination.UDFAlias1 = value;
            }
        }

        public string UDFAlias2
        {
            get
            {
                return taxcodedetermination.UDFAlias2;
            }
            set
            {
                taxcodedetermination.UDFAlias2 = value;
            }
        }

        public string UDFAlias3
        {
            get
            {
                return taxcodedetermination.UDFAlias3;
            }
            set
            {
                taxcodedetermination.UDFAlias3 = value;
            }
        }

    }
}

/*
 * Exposes the usage value and five string fields of the wrapped glaccountadvancedrule object as
 * read-write properties, each passing reads and writes straight through without conversion or
 * checks.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCom.BaseCOMBridge, BaseLayer.DI.GLAccountAdvancedRule
    {
        /// <summary>
        /// Nothing is cached here, so a read returns whatever glaccountadvancedrule currently
        /// holds.
        /// </summary>
        public int Usage
        {
            get => glaccountadvancedrule.Usage;
            set => glaccountadvancedrule.Usage = value;
        }

        /// <summary>
        /// UDF1 through UDF5 share one pattern: an assignment is handed directly to
        /// glaccountadvancedrule.
        /// </summary>
        public string UDF1
        {
            get => glaccountadvancedrule.UDF1;
            set => glaccountadvancedrule.UDF1 = value;
        }

        public string UDF2
        {
            get => glaccountadvancedrule.UDF2;
            set => glaccountadvancedrule.UDF2 = value;
        }

        public string UDF3
        {
            get => glaccountadvancedrule.UDF3;
            set => glaccountadvancedrule.UDF3 = value;
        }

        public string UDF4
        {
            get => glaccountadvancedrule.UDF4;
            set => glaccountadvancedrule.UDF4 = value;
        }

        public string UDF5
        {
            get => glaccountadvancedrule.UDF5;
            set => glaccountadvancedrule.UDF5 = value;
        }
    }
}

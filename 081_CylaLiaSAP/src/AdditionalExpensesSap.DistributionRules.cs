/*
 * Adapts an expenses object held in the additionalexpenses field to the
 * CylaLia.BaseLayer.DI.AdditionalExpenses interface. Each property reads from or writes to that
 * field on every access and keeps no copy of its own. Project and the numbered distribution rules
 * pass strings straight through. GrossFreight translates between the BaseLayer yes/no enum and
 * SAPbobsCOM.BoYesNoEnum.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    partial class AdditionalExpensesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdditionalExpenses
    {
        /// <summary>
        /// The value is assigned as given, so null or empty strings reach the wrapped object
        /// unchanged; the same holds for DistributionRule2 to DistributionRule5.
        /// </summary>
        public string Project { get
            {
                return additionalexpenses.Project;
            }

            set
            {
                additionalexpenses.Project = value;
            }
        }

        public string DistributionRule2 { get
            {
                return additionalexpenses.DistributionRule2;
            }

            set
            {
                additionalexpenses.DistributionRule2 = value;
            }
        }

        public string DistributionRule3 { get
            {
                return additionalexpenses.DistributionRule3;
            }

            set
            {
                additionalexpenses.DistributionRule3 = value;
            }
        }

        public string DistributionRule4 { get
            {
                return additionalexpenses.DistributionRule4;
            }

            set
            {
                additionalexpenses.DistributionRule4 = value;
            }
        }

        public string DistributionRule5 { get
            {
                return additionalexpenses.DistributionRule5;
            }

            set
            {
                additionalexpenses.DistributionRule5 = value;
            }
        }
        /// <summary>
        /// Unlike the string properties, this one converts in both directions, because the
        /// interface exposes the BaseLayer enum while the wrapped object uses the SAPbobsCOM enum.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum GrossFreight
        {
            get
            {
                // The SAP value is boxed to object and handed to Wrapper.ConvertEnum to produce
                // the BaseLayer enum.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)additionalexpenses.GrossFreight);
            }

            set
            {
                // The reverse path boxes the BaseLayer value and converts it to
                // SAPbobsCOM.BoYesNoEnum before storing it.
                additionalexpenses.GrossFreight = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }
    }
}

/*
 * Exposes the wizard's header fields and child tables as typed properties. Header values are read
 * and written through FieldDictionary entries keyed by field name. Each child table property looks
 * up Childs by table key and returns its CurrentChild cast to the matching interface, so callers
 * work with the row that collection currently points at.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.Scheduling.Task;
using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        private static string RECOMMENDATION_TYPE = "CT_PF_MRPORec";
        /// <summary>
        /// The key string, not the property name, selects the stored field, so a mistyped key only
        /// fails at run time.
        /// </summary>
        public string U_CurrentGuid { get => FieldDictionary["U_CurrentGuid"].Value; set => FieldDictionary["U_CurrentGuid"].Value = value; }

        public string U_LastErrorMsg { get => FieldDictionary["U_LastErrorMsg"].Value; set => FieldDictionary["U_LastErrorMsg"].Value = value; }

        public YesNoType U_LinkSOToAllMORs { get => FieldDictionary["U_LinkSOToAllMORs"].Value; set => FieldDictionary["U_LinkSOToAllMORs"].Value = value; }

        [Obsolete("SalesOrdersLine are deprecated. Please user Sources instead.")]
        public IManufacturingOrderWizardSalesOrdersLines SalesOrdersLines => Childs["CT_PF_MOW1"].CurrentChild as IManufacturingOrderWizardSalesOrdersLines;
        /// <summary>
        /// Because of the as cast, a child of another type under this key yields null instead of
        /// throwing.
        /// </summary>
        public IManufacturingOrderWizardSources Sources => Childs["CT_PF_MOW11"].CurrentChild as IManufacturingOrderWizardSources;

        public IManufacturingOrderWizardOrders Orders => Childs["CT_PF_MOW2"].CurrentChild as IManufacturingOrderWizardOrders;

        public IManufacturingOrderWizardOrdersRelations Relations => Childs["CT_PF_MOW3"].CurrentChild as IManufacturingOrderWizardOrdersRelations;
        public IManufacturingOrderWizardRcmsLinks RcmsLinks => Childs["CT_PF_MOW22"].CurrentChild as IManufacturingOrderWizardRcmsLinks;

        private void ApplyParentValues(IManufacturingOrderWizardOrders mor)
        {
            // Passes the order row straight to UpdateOrdersToParentValues.
            UpdateOrdersToParentValues(mor);
        }
    }
}

/*
 * Describes one line of the wizard's older source-line collection, with base document keys, item,
 * revision, quantities, warehouse, customer, ship date and project. Unlike its sibling child
 * interfaces it carries no AppEngineUDOChildBean attribute. The wizard marks its collection
 * Obsolete in favour of Sources.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;
using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{

    public interface IManufacturingOrderWizardSalesOrdersLines : IUDOChildBean, IEnumerable<IManufacturingOrderWizardSalesOrdersLines>
    {
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }

        int U_BaseEntry { get; set; }
        int U_BaseLineNum { get; set; }
        string U_BaseType { get; set; }
        int U_BaseDocNum { get; set; }
        string U_ItemCode { get; set; }
        string U_Revision { get; set; }
        /// <summary>
        /// U_InvntQty, U_OpenInvntQty and U_SelectedQty are independent doubles; nothing in this
        /// interface ties one to another.
        /// </summary>
        double U_InvntQty { get; set; }
        double U_OpenInvntQty { get; set; }
        double U_SelectedQty { get; set; }

        string U_WhsCode { get; set; }
        string U_CardCode { get; set; }
        DateTime U_ShipDate { get; set; }
        string U_Project { get; set; }
        /// <summary>
        /// Defaults to Open. U_DelTime below is a DateTime flagged TimeType, kept apart from
        /// U_ShipDate.
        /// </summary>
        [System.ComponentModel.DefaultValue(MORWizardSourceLineStatus.Open)]
        MORWizardSourceLineStatus U_Status { get; set; }

        [TimeType()]
        DateTime U_DelTime { get; set; }
    }
}

/*
 * Describes one source line the wizard builds orders from, as an enumerable AppEngine child bean.
 * It holds the base document type, key, identifier and line, plus the customer, warehouse, item
 * and revision with their names. It also carries base and selected inventory quantities, a unit of
 * measure, due date and time, line status, project and classification.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    [AppEngineUDOChildBeanAttribute]
    public interface IManufacturingOrderWizardSources : IUDOChildBean, IEnumerable<IManufacturingOrderWizardSources>
    {
        /// <summary>
        /// Like the get-only keys below, Key is excluded via AppEnginePropertyIgnore, but it is the
        /// only one of them with a setter.
        /// </summary>
        [AppEnginePropertyIgnore]
        string Key
        {
            get; set;
        }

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

        string U_BaseType { get; set; }
        string U_BaseKey { get; set; }
        string U_BaseDocIdentifier { get; set; }
        int U_BaseLineNum { get; set; }
        string U_ParentRcmCode { get; set; }
        string U_CardCode { get; set; }
        string U_CardName { get; set; }
        string U_WhsCode { get; set; }
        string U_WhsName { get; set; }
        string U_ItemCode { get; set; }
        string U_ItemName { get; set; }
        string U_Revision { get; set; }
        double U_BaseInventoryQty { get; set; }
        double U_SelectedInvQty { get; set; }
        string U_InventoryUoM { get; set; }
        DateTime U_DueDate { get; set; }

        /// <summary>
        /// Flagged TimeType, so the time part lives apart from U_DueDate. U_LineStatus below
        /// defaults to Open.
        /// </summary>
        [TimeType()]
        DateTime U_DueTime { get; set; }
        [System.ComponentModel.DefaultValue(MORWizardSourceLineStatus.Open)]
        MORWizardSourceLineStatus U_LineStatus { get; set; }
        string U_Project { get; set; }
        string U_Classification{ get; set; }
    }
}

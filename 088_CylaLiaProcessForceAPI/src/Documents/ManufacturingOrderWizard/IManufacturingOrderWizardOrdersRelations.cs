/*
 * Describes one relation row of the manufacturing order wizard as an enumerable AppEngine child
 * bean. It links a from line number to a to line number, with an item, revision, quantity and
 * relation type.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    [AppEngineUDOChildBeanAttribute]
    public interface IManufacturingOrderWizardOrdersRelations : IUDOChildBean, IEnumerable<IManufacturingOrderWizardOrdersRelations>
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

        /// <summary>
        /// Three line numbers are held here. U_ToMORLineNum is kept apart from U_ToLineNum, and
        /// U_ToLineType holds the target kind as a plain string.
        /// </summary>
        int U_FromLineNum { get; set; }
        int U_ToLineNum { get; set; }
        int U_ToMORLineNum { get; set; }
        string U_ToLineType { get; set; }
        string U_ItemCode { get; set; }
        string U_Revision { get; set; }
        double U_Quantity { get; set; }
        MORWizardRelationType U_RelationType { get; set; }
    }
}

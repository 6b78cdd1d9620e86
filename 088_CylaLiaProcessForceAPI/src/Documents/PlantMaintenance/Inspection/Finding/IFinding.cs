/*
 * Defines the inspection finding record, keyed by Code, and its class detail rows. Classes exposes
 * the child rows, each pairing a class code with a category code. The child type enumerates
 * itself, so one IClass value can be walked as the full set of rows.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding
{
    /// <summary>
    /// Finding object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "InspectionFinding", ObjectCode = "CT_PF_InsFind", TableName = "@CT_PF_OIFN")]
    public interface IFinding : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        YesNoType U_General { get; set; }

        IClass Classes { get; set; }
    }

    /// <summary>
    /// Finding class detail object.
    /// </summary>
    [AppEngineUDOChildBean()]
    public interface IClass : IUDOChildBean, IEnumerable<IClass>
    {
        string U_ClassCode { get; set; }

        string U_CategoryCode { get; set; }

        /// <summary>
        /// Header keys are redeclared read-only and kept out of mapping; this child is keyed by
        /// Code, not DocEntry.
        /// </summary>
        [AppEnginePropertyIgnore]
        new string Code { get;}

        [AppEnginePropertyIgnore]
        new int LineId  { get;}

        [AppEnginePropertyIgnore]
        new string Object  { get;}

        [AppEnginePropertyIgnore]
        new int LogInst  { get;}
    }
}

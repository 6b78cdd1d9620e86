/*
 * Describes an activity row attached to a maintainable item, carrying the activity id, business
 * partner code and contact details. Header keys are redeclared read-only and kept out of mapping;
 * unlike the sibling aspect rows it has no child-bean attribute.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    public interface IActivity : IUDOChildBean, IEnumerable<IActivity>
    {
        string U_ActivityId { get; set; }

        string U_CardCode { get; set; }

        string U_ActionType { get; set; }

        string U_ContactType { get; set; }

        string U_ContactSubject { get; set; }

        string U_Priority { get; set; }

        string U_Details { get; set; }

        [AppEnginePropertyIgnore]
        new string Code { get; }

        [AppEnginePropertyIgnore]
        new int LineId { get; }

        [AppEnginePropertyIgnore]
        new string Object { get; }

        [AppEnginePropertyIgnore]
        new int LogInst { get; }
    }
}

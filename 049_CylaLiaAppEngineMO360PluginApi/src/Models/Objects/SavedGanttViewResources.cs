using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects
{
    /// <summary>
    /// Web model of one resource line of a saved Gantt view (@CT_GR_SVW1). U_LineNum 0 (or none) is a new line.
    /// </summary>
    public class SavedGanttViewResources : AppEngineUdo
    {
        public string Code { get; set; }
        public string Object { get; set; }
        public string U_RscCode { get; set; }
        [Key]
        public int? U_LineNum { get; set; }
    }
}

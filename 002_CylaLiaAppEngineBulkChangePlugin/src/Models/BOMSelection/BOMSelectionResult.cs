/*
 * Holds one bill of materials in a selection result: its code, item, revision and item name, a
 * selected flag, and a flag with a code and status for a new revision.
 */
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Enumerators;
using System.ComponentModel;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.BOMSelection
{
    public class BOMSelectionResult
    {
        public string U_BOMCode { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        /// <summary>
        /// DefaultValue is only metadata for serializers and designers. It does not assign
        /// YesNoType.No, so the property starts at the enum's zero value.
        /// </summary>
        [DefaultValue(YesNoType.No)] public YesNoType U_Selected { get; set; }
        [DefaultValue(YesNoType.No)] public YesNoType U_NewRevision { get; set; }
        public string U_NewRevCode { get; set; }
        public RevisionStatus U_NewRevStatus { get; set; }
        public string DS_ItemName { get; set; }
    }
}

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.MO360.Objects;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects
{
    /// <summary>
    /// Web model of a saved Gantt view (UDO CT_GR_SavedView, @CT_GR_OSVW), as 067's serializer fills it: the header
    /// fields (null: left as they are on a new view) and its resource lines.
    /// </summary>
    public class SavedGanttView : AppEngineUdo
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public int? U_UpdatedBy { get; set; }
        public ViewTypeEnum? U_ViewType { get; set; }
        public int? U_RefreshInterval { get; set; }
        public int? U_VisibleTimeSpan { get; set; }
        public YesNoType? U_AllResources { get; set; }
        public int? U_NumberOfResources { get; set; }

        /// <summary>The view's lines (@CT_GR_SVW1), reached over OData as SavedGanttView('code')/Resources(lineNum).</summary>
        [Contained]
        public List<SavedGanttViewResources> Resources { get; set; }
    }
}

/*
 * Bundles a report type's name, its menu and form type strings, and its layout list, all filled by
 * the one constructor.
 */
using System.Collections.Generic;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class ReportTypeUDO
    {
        public string FormTypeEx { get; set; }
        public string MenuTypeEx { get; set; }
        public string ReportTypeName { get; set; }
        public List<DocumentLayoutInfo> Layouts = new List<DocumentLayoutInfo>();
        public ReportTypeUDO(string TypeName, string _menuType, string _formType, List<DocumentLayoutInfo> layouts)
        {
            this.FormTypeEx = _formType;
            this.MenuTypeEx = _menuType;
            // Keeps the caller's list rather than a copy and replaces the empty initial list, so
            // passing null leaves Layouts null.
            this.Layouts = layouts;
            this.ReportTypeName = TypeName;
        }
    }
}

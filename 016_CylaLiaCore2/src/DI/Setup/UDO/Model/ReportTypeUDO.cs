/*
 * Holds a report type's name, menu and form type strings and its document layouts, all set through
 * one constructor, with PostSharp's Log aspect on the setters.
 */
namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    using PostSharp.Patterns.Diagnostics;
    using System.Collections.Generic;


    public class ReportTypeUDO
    {
        public string FormTypeEx { get; [Log] set; }

        public List<DocumentLayoutInfo> Layouts = new List<DocumentLayoutInfo>();

        public string MenuTypeEx { get; [Log] set; }

        public string ReportTypeName { get; [Log] set; }

        [Log]
        public ReportTypeUDO(string TypeName, string _menuType, string _formType, List<DocumentLayoutInfo> layouts)
        {
            FormTypeEx = _formType;
            MenuTypeEx = _menuType;
            // Stores the caller's list reference rather than a copy, so the caller's edits show
            // here, and a null argument leaves Layouts null.
            Layouts = layouts;
            ReportTypeName = TypeName;
        }
    }
}

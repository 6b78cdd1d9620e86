/*
 * Holds the string keys that tie the saved view classes to storage. These are the header's object
 * code and table name, the header column names, and a nested set for the resource child.
 * SavedGanttView and SavedGanttViewResources index their field dictionaries with these names, and
 * Info compares object types against _Object.
 */
namespace CylaLia.AppEngine.MO360.Objects
{
    internal class SavedGanttViewSystem
    {
        /// <summary>
        /// SavedGanttView's UDOCode is set to this value. Info.CreateObject and ImplementObject
        /// both match requested types against it.
        /// </summary>
        public const string _Object = "CT_GR_SavedView";
        public const string _TableName = "CT_GR_OSVW";

        public class Fields
        {
            public const string Code = "Code";
            public const string Name = "Name";
            public const string DocEntry = "DocEntry";
            public const string Canceled = "Canceled";
            public const string Transfered = "Transfered";
            public const string Object = "Object";
            public const string LogInst = "LogInst";
            public const string UserSign = "UserSign";
            public const string CreateDate = "CreateDate";
            public const string CreateTime = "CreateTime";
            public const string UpdateDate = "UpdateDate";
            public const string UpdateTime = "UpdateTime";
            //custom fields
            public const string U_ViewType = "U_ViewType";
            public const string U_UpdatedBy = "U_UpdatedBy";
            public const string U_RefreshInterval = "U_RefreshInterval";
            public const string U_VisibleTimeSpan = "U_VisibleTimeSpan";
            public const string U_AllResources = "U_AllResources";
            public const string U_NumberOfResources = "U_NumberOfResources";
        }

        public class Resources
        {
            /// <summary>
            /// SavedGanttView stores the child in Childs under this key, and its ChildDictionary
            /// maps _TableName to it. Changing one without the other breaks the Resources lookup.
            /// </summary>
            public const string _Object = "Resources";
            public const string _TableName = "CT_GR_SVW1";

            public const string Code = "Code";
            public const string LineId = "LineId";
            public const string Object = "Object";
            public const string LogInst = "LogInst";
            public const string U_RscCode = "U_RscCode";
        }
    }
}

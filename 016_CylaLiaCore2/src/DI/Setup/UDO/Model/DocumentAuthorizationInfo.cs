/*
 * Holds one permission entry: its ID, name, parent ID, option, level and form types, all set by
 * the constructor, plus internal per-entry state.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    [Log]
    public class DocumentAuthorizationInfo
    {
        public string PermissionID { get; set; }
        public string Name { get; set; }
        public string ParentID { get; set; }
        public BoUPTOptions Option { get; set; }
        public int Level { get; set; }
        public List<string> FormType { get; set; }
        internal bool reinstall = false;
        /// <summary>
        /// Each instance starts with its own empty dictionary, so entries never share one.
        /// </summary>
        internal Dictionary<int, string> UserAuthorizations = new Dictionary<int, string>();

        public DocumentAuthorizationInfo(string _permissionID, string _name, string _parentID, BoUPTOptions _option, int _level, params string[] _formType)
        {
            PermissionID = _permissionID;
            Name = _name;
            ParentID = _parentID;
            Option = _option;
            Level = _level;
            // Copies the params array into a new list, which is empty when no form types are
            // passed; an explicit null array throws ArgumentNullException.
            FormType = new List<string>(_formType);
        }
    }
}

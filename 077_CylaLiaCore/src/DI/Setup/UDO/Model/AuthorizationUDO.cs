/*
 * Holds a permission tree definition: an AuthorizationUDO with an ID, name and BoUPTOptions option
 * owns a list of DocumentAuthorizationInfo entries, each giving its parent ID, level and the form
 * types it covers.
 */
using System.Collections.Generic;
using SAPbouiCOM;


namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class AuthorizationUDO
    {   

        public string PermissionID { get; set; }

        public string Name { get; set; }

        public SAPbobsCOM.BoUPTOptions Option { get; set; }

        /// <summary>
        /// The constructor replaces this empty list with the caller's list, so passing null leaves
        /// Authorizations null.
        /// </summary>
        public List<DocumentAuthorizationInfo> Authorizations = new List<DocumentAuthorizationInfo>();


        public AuthorizationUDO(string _permissionID, string _name, SAPbobsCOM.BoUPTOptions _option, List<DocumentAuthorizationInfo> _authorizations)
        {
            PermissionID = _permissionID;
            Name = _name;
            Option = _option;
            Authorizations = _authorizations;

        }

    }

    public class DocumentAuthorizationInfo {

        public string PermissionID { get; set; }

        public string Name { get; set; }

        public string ParentID { get; set; }

        public SAPbobsCOM.BoUPTOptions Option { get; set; }

        public int Level { get; set; }

        public List<string> FormType { get; set; }

        /// <summary>
        /// Internal and keyed by int, it starts empty, and nothing in these classes adds to it.
        /// </summary>
        internal Dictionary<int, string> UserAuthorizations = new Dictionary<int, string>();
        internal bool reinstall = false;

        /// <summary>
        /// The params array is copied into a new List. A call with no form types gives an empty
        /// FormType, while an explicit null array throws ArgumentNullException.
        /// </summary>
        public DocumentAuthorizationInfo(string _permissionID, string _name, string _parentID, SAPbobsCOM.BoUPTOptions _option, int _level, params string[] _formType) {
            PermissionID = _permissionID;
            Name = _name;
            ParentID = _parentID;
            Option = _option;
            Level = _level;
            FormType = new List<string>(_formType);
        }



    }
}

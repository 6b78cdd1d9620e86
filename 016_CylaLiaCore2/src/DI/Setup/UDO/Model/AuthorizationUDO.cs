/*
 * Holds one permission's ID, name, option value and list of document authorizations, all set by
 * the constructor and changeable afterwards.
 */
using System.Collections.Generic;

using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class AuthorizationUDO
    {
        private string permissionID;
        private string name;
        private BoUPTOptions option;

        public string PermissionID { get => permissionID; set => permissionID = value; }
        public string Name { get => name; set => name = value; }
        public BoUPTOptions Option { get => option; set => option = value; }
        public List<DocumentAuthorizationInfo> Authorizations;

        public AuthorizationUDO(string _permissionID, string _name, BoUPTOptions _option, List<DocumentAuthorizationInfo> _authorizations)
        {
            Authorizations = new List<DocumentAuthorizationInfo>();
            this.PermissionID = _permissionID;
            Name = _name;
            Option = _option;
            // Replaces the list created above with the caller's list object, so changes through
            // either reference are shared, and a null argument leaves this field null.
            Authorizations = _authorizations;
        }
    }
}

/*
 * Creates and maintains a permission tree in the company that `Token` resolves to. The tree has
 * one root permission built from `PermissionID`, `Name` and `Option`, plus child document
 * authorizations, each with its own parent ID and form types. `Install` adds the root and the
 * children, grants the signed-in user full rights on the root, then calls `Update`. `Update` adds
 * children missing from OUPT and updates children whose stored parent or forms differ. When a
 * child's parent changes, `CheckUpdateNeed` flags it for reinstall, and its users' grants are read
 * from USR3, the node is removed and re-added, and the grants are written back. The DI objects are
 * obtained per call and released in `finally` blocks through `Memory.ReleaseComObject`.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Tools;
using System.Runtime.CompilerServices;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// Holds the root permission settings and its child document authorizations, and drives their
    /// creation and synchronisation against the company data.
    /// </summary>
    public class AuthorizationInfo
    {

        #region ManagedFields

        /// <summary>
        /// The backing fields are hidden from the debugger's variable view; the public properties
        /// below expose the same values unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _PermissionID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BaseLayer.DI.BoUPTOptions _Option;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _Level;

        #endregion

        #region Fields

        /// <summary>
        /// Child permissions installed or synchronised by this object; `CheckUpdateNeed` may set an
        /// entry's `reinstall` flag as a side effect.
        /// </summary>
        public List<DocumentAuthorizationInfo> DocumentAuthorizations;
        /// <summary>
        /// Key passed to `ConnectionHolder.GetCompany` and to the query helpers, so every read and
        /// write goes to the company resolved from it.
        /// </summary>
        public string Token;

        #endregion

        #region Properties
        public string PermissionID
        {
            get { return _PermissionID; }
            set { _PermissionID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public BaseLayer.DI.BoUPTOptions Option
        {
            get { return _Option; }
            set { _Option = value; }
        }
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The child list starts empty, and `PermissionID`, `Name` and `Option` are unset until the
        /// caller assigns them before installing.
        /// </summary>
        public AuthorizationInfo(string token)
        {
            DocumentAuthorizations = new List<DocumentAuthorizationInfo>();
            Token = token;
        }
        #endregion

        /// <summary>
        /// Runs the per-item update on every child without first checking whether it differs, so
        /// any `reinstall` flags set earlier by `CheckUpdateNeed` are honoured here.
        /// </summary>
        public void UpdateDocumentAuthorization()
        {
            BaseLayer.DI.UserPermissionTree upt = null;
            BaseLayer.DI.Users user = null;
            try
            {
                foreach (DocumentAuthorizationInfo item in DocumentAuthorizations)
                {
                    UpdateDocumentAuthorization(item);
                }
                // Loads the signed-in user by `UserSignature` and writes the root ID with full
                // permission onto the current line of that user's permission collection; unlike
                // the install paths, no new line is appended.
                user = (BaseLayer.DI.Users)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUsers);
                user.GetByKey(ConnectionHolder.GetCompany(Token).UserSignature);
                user.UserPermission.PermissionID = PermissionID;
                user.UserPermission.Permission = BaseLayer.DI.BoPermission.boper_Full;
                user.Update();
            }
            finally
            {
                Memory.ReleaseComObject(upt);
                Memory.ReleaseComObject(user);
            }
        }

        /// <summary>
        /// Children are added after the root so that a child whose `ParentID` names the root can be
        /// attached to an existing node.
        /// </summary>
        public void InstallDocumentAuthorization()
        {
            BaseLayer.DI.UserPermissionTree upt = null;
            BaseLayer.DI.Users user = null;
            BaseLayer.DI.UserPermission up = null;
            int ret;
            try
            {
                upt = (BaseLayer.DI.UserPermissionTree)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUserPermissionTree);
                upt.PermissionID = PermissionID;
                upt.Name = Name;
                upt.Options = Option;
                ret = upt.Add();
                foreach (DocumentAuthorizationInfo item in DocumentAuthorizations)
                    AddNewDocumentAuthorization(item);
                user = (BaseLayer.DI.Users)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUsers);
                user.GetByKey(ConnectionHolder.GetCompany(Token).UserSignature);
                up = user.UserPermission;
                up.SetCurrentLine(up.Count - 1);
                if (!string.IsNullOrEmpty(up.PermissionID))
                    up.Add();
                up.PermissionID = PermissionID;
                up.Permission = BaseLayer.DI.BoPermission.boper_Full;
                user.Update();
            }
            finally
            {
                Memory.ReleaseComObject(up);
                Memory.ReleaseComObject(user);
                Memory.ReleaseComObject(upt);
            }
        }

        private void AddNewDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            BaseLayer.DI.UserPermissionTree upt = null;
            BaseLayer.DI.UserPermissionForms upf = null;
            int ret;
            try
            {
                upt = (BaseLayer.DI.UserPermissionTree)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUserPermissionTree);
                upt.PermissionID = docAuthorizationInfo.PermissionID;
                upt.Name = docAuthorizationInfo.Name;
                upt.Options = docAuthorizationInfo.Option;
                upt.ParentID = docAuthorizationInfo.ParentID;
                upf = upt.UserPermissionForms;
                bool firstForm = true;
                foreach (string item in docAuthorizationInfo.FormType)
                {
                    if (!firstForm)
                        upf.Add();
                    firstForm = false;
                    upf.FormType = item;
                }
                ret = upt.Add();
            }
            finally
            {
                Memory.ReleaseComObject(upf);
                Memory.ReleaseComObject(upt);
            }
        }

        /// <summary>
        /// Loads the existing node by its ID and either rebuilds it or edits it in place, depending
        /// on the `reinstall` flag.
        /// </summary>
        private void UpdateDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            BaseLayer.DI.UserPermissionTree upt = null;
            BaseLayer.DI.UserPermissionForms upf = null;
            int ret;
            try
            {
                upt = (BaseLayer.DI.UserPermissionTree)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUserPermissionTree);
                upt.GetByKey(docAuthorizationInfo.PermissionID);
                if (docAuthorizationInfo.reinstall)
                {
                    // The users' grants are captured before `Remove` and restored after
                    // `AddNewDocumentAuthorization`, so each user who held this permission gets it
                    // back at the same level on the rebuilt node.
                    GetUserAuth(docAuthorizationInfo);
                    upt.Remove();
                    AddNewDocumentAuthorization(docAuthorizationInfo);
                    SetUserAuth(docAuthorizationInfo);
                }
                else
                {
                    upt.Name = docAuthorizationInfo.Name;
                    upt.Options = docAuthorizationInfo.Option;
                    upt.ParentID = docAuthorizationInfo.ParentID;
                    upf = upt.UserPermissionForms;

                    for (int i = 0; i < upf.Count; i++)
                    {
                        upf.SetCurrentLine(i);
                        upf.FormType = string.Empty;
                    }
                    for (int i = 0; i < docAuthorizationInfo.FormType.Count; i++)
                    {
                        // Existing lines are reused by index and a line is appended once `i`
                        // reaches the current count. Example: 1 stored line and 3 forms gives
                        // reuse at i=0, then `Add` at i=1 and i=2.
                        if (upf.Count == i)
                        {
                            upf.Add();
                        }
                        else
                        {
                            upf.SetCurrentLine(i);
                        }
                        upf.FormType = docAuthorizationInfo.FormType[i];
                    }
                    ret = upt.Update();
                }
            }
            finally
            {
                Memory.ReleaseComObject(upf);
                Memory.ReleaseComObject(upt);
            }
        }

        /// <summary>
        /// Returns true at the first child that is missing or differs; later children are not
        /// checked, so their `reinstall` flags stay as they were.
        /// </summary>
        public bool CheckUpdateNeed()
        {
            foreach (DocumentAuthorizationInfo item in DocumentAuthorizations)
            {
                if (CheckInstallationNeed(item.PermissionID))
                    return true;
                if (CheckUpdateNeed(item))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only children that need work are touched: missing ones are added, and otherwise changed
        /// ones are updated. The root node and the current user's grant are left alone.
        /// </summary>
        public void Update()
        {
            foreach (DocumentAuthorizationInfo item in DocumentAuthorizations)
            {
                if (CheckInstallationNeed(item.PermissionID))
                    AddNewDocumentAuthorization(item);
                else
                    if (CheckUpdateNeed(item))
                        UpdateDocumentAuthorization(item);
            }
        }

        /// <summary>
        /// A null or empty ID returns false, so such entries are never added. Otherwise OUPT is
        /// queried for rows whose `AbsId` equals the ID, and zero rows means the node must be
        /// installed.
        /// </summary>
        public bool CheckInstallationNeed(string permisionID)
        {
            if (String.IsNullOrEmpty(permisionID))
                return false;
            QueryManager qm = null;
            CTRecordset rset = null;
            qm = new QueryManager();
            qm.SimpleTableName = "OUPT";
            qm.SetSimpleResultFields(new string[] { "AbsId" });
            qm.SetSimpleWhereFields(new string[] { "AbsId" });
            rset = qm.ExecuteSimpleParameters(Token, permisionID);
            int i = rset.RecordCount;
            rset.CleanMemory();
            return (i == 0);
        }

        /// <summary>
        /// The first row gives the stored parent; a different parent sets `reinstall`, because the
        /// node will be removed and re-added rather than edited. Otherwise the stored and desired
        /// form sets are compared.
        /// </summary>
        public bool CheckUpdateNeed(DocumentAuthorizationInfo auth)
        {
            using (CTRecordset rs = Queries.Query.Queries.GetDocumentAuthorizationsData(Token, auth.PermissionID))
            {
                string parentId = rs.Fields.Item("FathId").Value;
                if (parentId != auth.ParentID)
                {
                    auth.reinstall = true;
                    return true;
                }
                string formType = rs.Fields.Item("FormId").Value;
                // With no desired forms and an empty first `FormId`, nothing changed. Desired
                // empty but stored forms present falls through, and the counts then differ.
                if (auth.FormType.Count == 0 && String.IsNullOrEmpty(formType))
                {
                    return false;
                }
                else
                {
                    List<string> currentFormTypes = new List<string>();
                    // The loop starts on the first row already read above, so that row's form is
                    // included in the list.
                    while (!rs.EoF)
                    {
                        formType = rs.Fields.Item("FormId").Value;
                        currentFormTypes.Add(formType);
                        rs.MoveNext();
                    }
                    // The comparison ignores order: stored ["A","B"] against desired ["B","A"]
                    // gives false. It checks counts and containment only, so desired ["A","A"]
                    // against stored ["A","B"] also gives false.
                    if (currentFormTypes.Count != auth.FormType.Count)
                    {
                        return true;
                    }
                    foreach (string item in auth.FormType)
                    {
                        if (!currentFormTypes.Contains(item))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the root and children, then gives the signed-in user full rights on the root using
        /// the same append-if-occupied rule as `InstallDocumentAuthorization`.
        /// </summary>
        public void Install()
        {
            BaseLayer.DI.UserPermissionTree upt = null;
            BaseLayer.DI.Users user = null;
            upt = (BaseLayer.DI.UserPermissionTree)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUserPermissionTree);
            try
            {
                upt.PermissionID = PermissionID;
                upt.Name = Name;
                upt.Options = Option;
                upt.Add();
                foreach (DocumentAuthorizationInfo item in DocumentAuthorizations)
                    AddNewDocumentAuthorization(item);
            }
            finally
            {
                Memory.ReleaseComObject(upt);
            }
            user = (BaseLayer.DI.Users)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUsers);
            try
            {
                user.GetByKey(ConnectionHolder.GetCompany(Token).UserSignature);
                user.UserPermission.SetCurrentLine(user.UserPermission.Count - 1);
                if (!string.IsNullOrEmpty(user.UserPermission.PermissionID))
                    user.UserPermission.Add();
                user.UserPermission.PermissionID = PermissionID;
                user.UserPermission.Permission = BaseLayer.DI.BoPermission.boper_Full;
                user.Update();
            }
            finally
            {
                Memory.ReleaseComObject(user);
            }
            // Re-checks every child against the stored data: any child still missing from OUPT is
            // added, and any whose parent or forms differ is updated.
            this.Update();
        }

        /// <summary>
        /// Replaces `UserAuthorizations` with `UserLink` → `Permission` pairs from the USR3 rows
        /// whose `PermId` matches this child's ID.
        /// </summary>
        private void GetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            QueryManager qm = null;
            CTRecordset rset = null;
            try
            {
                qm = new QueryManager();
                qm.SimpleTableName = "USR3";
                qm.SetSimpleWhereFields(new string[] { "PermId" });
                qm.SetSimpleResultFields(new string[] { "UserLink", "Permission" });
                rset = qm.ExecuteSimpleParameters(Token, docAuthorizationInfo.PermissionID);
                docAuthorizationInfo.UserAuthorizations.Clear();
                while (!rset.EoF)
                {
                    docAuthorizationInfo.UserAuthorizations.Add(rset.Fields.Item(0).Value, rset.Fields.Item(1).Value);
                    rset.MoveNext();
                }
            }
            finally
            {
                if (rset != null)
                    rset.Dispose();
            }
        }

        /// <summary>
        /// Maps the stored one-letter permission code to the enum value. Example: "R" gives
        /// read-only. Any other code, including null, falls to the default and gives full
        /// permission.
        /// </summary>
        private BaseLayer.DI.BoPermission GetPerm(string permision)
        {
            switch (permision)
            {
                case "F":
                    return BaseLayer.DI.BoPermission.boper_Full;
                case "N":
                    return BaseLayer.DI.BoPermission.boper_None;
                case "R":
                    return BaseLayer.DI.BoPermission.boper_ReadOnly;
                case "V":
                    return BaseLayer.DI.BoPermission.boper_Various;
                case "U":
                    return BaseLayer.DI.BoPermission.boper_Undefined;
                default:
                    return BaseLayer.DI.BoPermission.boper_Full;
            }
        }

        /// <summary>
        /// One user object is reused for every saved grant. Each user is loaded by key, and the
        /// grant is appended to their permission lines, or written onto an empty last line, at the
        /// level `GetPerm` decodes.
        /// </summary>
        private void SetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            BaseLayer.DI.Users user = null;
            user = (BaseLayer.DI.Users)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUsers);
            foreach (KeyValuePair<int, string> userAuth in docAuthorizationInfo.UserAuthorizations)
            {
                user.GetByKey(userAuth.Key);
                user.UserPermission.SetCurrentLine(user.UserPermission.Count - 1);
                if (!String.IsNullOrEmpty(user.UserPermission.PermissionID))
                    user.UserPermission.Add();
                user.UserPermission.PermissionID = docAuthorizationInfo.PermissionID;
                user.UserPermission.Permission = GetPerm(userAuth.Value);
                // A failed save is registered with the company's last error description, and the
                // loop goes on to the next user instead of stopping.
                if (user.Update() != 0)
                    CylaLia.Core2.Exceptions.ExceptionHandler.RegisterError("Saving permission " + docAuthorizationInfo.PermissionID + " for user " + userAuth.Key + " failed: " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), true);
            }
        }
    }
}

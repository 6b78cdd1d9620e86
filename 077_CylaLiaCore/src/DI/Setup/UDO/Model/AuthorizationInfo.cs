/*
 * Installs and keeps in step a group of SAP Business One user permission tree entries: a parent
 * entry and the child entries in DocumentAuthorizations, each child tied to a parent ID and a list
 * of form types. Install adds the parent, adds each child, grants the logged-in user full
 * permission on the parent, then runs Update. Update and CheckUpdateNeed compare each child
 * against what the database holds: missing children are added, and changed ones are rewritten. A
 * changed parent ID sets the child's reinstall flag, which makes the private
 * UpdateDocumentAuthorization remove and re-add the entry while saving and restoring each user's
 * grant from USR3.
 */
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.DI.Tools;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class AuthorizationInfo
    {
        /// <summary>
        /// Children are handled in list order, so an entry whose ParentID points at another child
        /// must come after that child.
        /// </summary>
        public List<DocumentAuthorizationInfo> DocumentAuthorizations = new List<DocumentAuthorizationInfo>();
        /// <summary>
        /// Passed to every query here and to ConnectionHolder.GetCompany in SetUserAuth.
        /// </summary>
        public string Token;
        public string PermissionID { get; set; }
        public string Name { get; set; }
        public BoUPTOptions Option { get; set; }
        public int Level { get; set; }

        /// <summary>
        /// Rewrites every child without checking whether it changed, then sets the parent
        /// permission on whatever user permission line is current after GetByKey, without appending
        /// a new line.
        /// </summary>
        [Log]
        public void UpdateDocumentAuthorization()
        {
            SAPbobsCOM.Users oUsers = null;

            try
            {
                foreach (var docAuthorization in DocumentAuthorizations)
                {
                    UpdateDocumentAuthorization(docAuthorization);
                }

                oUsers = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
                oUsers.GetByKey(ConnectionHolder.Company.UserSignature);
                oUsers.UserPermission.PermissionID = PermissionID;
                oUsers.UserPermission.Permission = BoPermission.boper_Full;
                oUsers.Update();
            }finally
            {
                Memory.ReleaseComObject(oUsers);
            }
        }
        /// <summary>
        /// Does the same as Install up to the user grant, but skips the closing Update pass.
        /// </summary>
        [Log]
        public void InstallDocumentAuthorization()
        {
            UserPermissionTree upt = null;
            SAPbobsCOM.Users oUsers = null;
            UserPermission up = null;
            try
            {
                upt = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree);
                upt.PermissionID = PermissionID;
                upt.Name = Name;
                upt.Options = Option;
                upt.Add();

                foreach (var docAuthorization in DocumentAuthorizations) AddNewDocumentAuthorization(docAuthorization);
                
                oUsers = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
                oUsers.GetByKey(ConnectionHolder.Company.UserSignature);
                up = oUsers.UserPermission;
                up.SetCurrentLine(up.Count - 1);
                if (!string.IsNullOrEmpty(up.PermissionID))
                    up.Add();
                up.PermissionID = PermissionID;
                up.Permission = BoPermission.boper_Full;
                oUsers.Update();
            }
            finally
            {
                Memory.ReleaseComObject(up);
                Memory.ReleaseComObject(oUsers);
                Memory.ReleaseComObject(upt);
            }
        }
        /// <summary>
        /// Builds one child entry with its form lines and saves it. Its ParentID must already
        /// exist, which is why the parent is added first.
        /// </summary>
        private void AddNewDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            UserPermissionTree upt = null;
            UserPermissionForms upf = null;
            try
            {
                upt = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree);
                upt.PermissionID = docAuthorizationInfo.PermissionID;
                upt.Name = docAuthorizationInfo.Name;
                upt.Options = docAuthorizationInfo.Option;
                upt.ParentID = docAuthorizationInfo.ParentID;
                upf = upt.UserPermissionForms;
                // Form lines are filled on the tree object before Add, so they are saved together
                // with the entry. The first form type fills the initial line, and each Add opens
                // the next one.
                bool firstForm = true;
                foreach (var formType in docAuthorizationInfo.FormType)
                {
                    if (!firstForm)
                        upf.Add();
                    firstForm = false;
                    upf.FormType = formType;
                }

                upt.Add();
            }
            finally
            {
                Memory.ReleaseComObject(upf);
                Memory.ReleaseComObject(upt);
            }
        }
        /// <summary>
        /// Loads the stored entry by key. With reinstall set, it removes the entry, re-adds it and
        /// restores the user grants. The return still runs the finally block, where upf is still
        /// null.
        /// </summary>
        private void UpdateDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            UserPermissionTree upt = null;
            UserPermissionForms upf = null;
            try
            {
                upt = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree);
                upt.GetByKey(docAuthorizationInfo.PermissionID);

                if (docAuthorizationInfo.reinstall)
                {
                    // User grants must be read before Remove so that SetUserAuth can put them back
                    // on the new entry.
                    GetUserAuth(docAuthorizationInfo);
                    upt.Remove();
                    AddNewDocumentAuthorization(docAuthorizationInfo);
                    SetUserAuth(docAuthorizationInfo);
                    return;
                }

                upt.Name = docAuthorizationInfo.Name;
                upt.Options = docAuthorizationInfo.Option;
                upt.ParentID = docAuthorizationInfo.ParentID;
                upf = upt.UserPermissionForms;
                for (var i = 0; i < upf.Count; ++i)
                {
                    upf.SetCurrentLine(i);
                    upf.FormType = string.Empty;
                }
                for (var i = 0; i < docAuthorizationInfo.FormType.Count; ++i)
                {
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

                upt.Update();
            }
            finally
            {
                Memory.ReleaseComObject(upf);
                Memory.ReleaseComObject(upt);
            }
        }
        /// <summary>
        /// Returns true at the first child that is missing or differs. As a side effect, the
        /// per-child check can set that child's reinstall flag.
        /// </summary>
        [Log]
        public bool CheckUpdateNeed()
        {
            foreach (var documentAuthorization in DocumentAuthorizations)
            {
                if (CheckInstallationNeed(documentAuthorization.PermissionID)) return true;
                if (CheckUpdateNeed(documentAuthorization)) return true;
            }
            return false;
        }
        /// <summary>
        /// Only children are checked here. The parent entry's own fields are never compared.
        /// </summary>
        [Log]
        public void Update()
        {
            foreach (var documentAuthorization in DocumentAuthorizations)
            {
                if (CheckInstallationNeed(documentAuthorization.PermissionID)) AddNewDocumentAuthorization(documentAuthorization);
                else if (CheckUpdateNeed(documentAuthorization)) UpdateDocumentAuthorization(documentAuthorization);
            }
        }
        [Log]
        public bool CheckInstallationNeed(string permisionID)
        {
            // An empty ID counts as already installed, so no install is attempted.
            if (string.IsNullOrEmpty(permisionID)) return false;
            var qm = new QueryManager();
            qm.SimpleTableName = "OUPT";
            qm.SetSimpleResultFields("AbsId");
            qm.SetSimpleWhereFields("AbsId");
            var rs = qm.ExecuteSimpleParameters(Token, permisionID);
            int count = rs.RecordCount;
            rs.CleanMemory();
            // No OUPT row with that AbsId means the entry does not exist yet.
            return count == 0;
        }
        /// <summary>
        /// Compares the first row's FathId with ParentID, then the set of stored FormId values with
        /// FormType. A parent mismatch returns at once and sets auth.reinstall, which stays on the
        /// object for the later update.
        /// </summary>
        [Log]
        public bool CheckUpdateNeed(DocumentAuthorizationInfo auth)
        {
            using (var rs = Queries.Query.Queries.GetDocumentAuthorizationsData(Token, auth.PermissionID))
            {
                string fathId = rs.Fields.Item("FathId").Value;
                if (fathId != auth.ParentID)
                {
                    auth.reinstall = true;
                    return true;
                }
                string formType = rs.Fields.Item("FormId").Value;
                // An entry meant to have no forms matches when the stored first row has an empty
                // FormId. If forms are stored, the count check below reports the difference.
                if (auth.FormType.Count == 0 && string.IsNullOrEmpty(formType))
                    return false;
                List<string> formTypes = new List<string>(); 
                // The loop starts from the row already read, so the first FormId is also
                // collected.
                while (!rs.EoF)
                {
                    formType = rs.Fields.Item("FormId").Value;
                    formTypes.Add(formType);
                    rs.MoveNext();
                }
                if (formTypes.Count != auth.FormType.Count)
                {
                    return true;
                }

                // Membership is checked only in this direction. For example, stored ["A", "B"] and
                // wanted ["B", "A"] match, and stored ["A", "B"] with wanted ["A", "A"] also
                // matches.
                foreach (var t1 in auth.FormType)
                {
                    if (formTypes.Contains(t1)) continue;
                    return true;
                }
            }
            return false;
        }
        [Log]
        public void Install()
        {
            UserPermissionTree upt = null;
            SAPbobsCOM.Users oUsers = null;
            // The object is fetched outside try, so if that call throws there is nothing to
            // release.
            upt = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree);
            try
            {
                upt.PermissionID = PermissionID;
                upt.Name = Name;
                upt.Options = Option;
                upt.Add();
                foreach (var docAuthorization in DocumentAuthorizations) AddNewDocumentAuthorization(docAuthorization);
            }
            finally
            {
                Memory.ReleaseComObject(upt);

            }
            
            oUsers = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
            try
            {
                oUsers.GetByKey(ConnectionHolder.Company.UserSignature);
                oUsers.UserPermission.SetCurrentLine(oUsers.UserPermission.Count - 1);
                if (!string.IsNullOrEmpty(oUsers.UserPermission.PermissionID))
                    oUsers.UserPermission.Add();
                oUsers.UserPermission.PermissionID = PermissionID;
                oUsers.UserPermission.Permission = BoPermission.boper_Full;
                oUsers.Update();
            }
            finally
            {
                Memory.ReleaseComObject(oUsers);
            }

            // Re-checks the children just added. They now exist in OUPT, so only differences in
            // parent ID or forms lead to a rewrite.
            Update();
        }
        /// <summary>
        /// Copies each user's grant on this entry from USR3 into UserAuthorizations, keyed by
        /// UserLink, with the permission code as the value. Field 0 and field 1 follow the order
        /// given to SetSimpleResultFields.
        /// </summary>
        private void GetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "USR3";
            qm.SetSimpleWhereFields("PermId");
            qm.SetSimpleResultFields("UserLink", "Permission");

            using (var rs = qm.ExecuteSimpleParameters(Token, docAuthorizationInfo.PermissionID))
            {
                // Cleared first so that entries from an earlier read are not restored as well.
                docAuthorizationInfo.UserAuthorizations.Clear();

                while (!rs.EoF)
                {
                    docAuthorizationInfo.UserAuthorizations.Add(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                    rs.MoveNext();
                }
            }
        }
        private BoPermission GetPerm(string permision)
        {
            switch (permision)
            {
                case "F": return BoPermission.boper_Full;
                case "N": return BoPermission.boper_None;
                case "R": return BoPermission.boper_ReadOnly;
                case "V": return BoPermission.boper_Various;
                case "U": return BoPermission.boper_Undefined;
                // Unknown codes, and null, map to full permission.
                default: return BoPermission.boper_Full;
            }
        }
        /// <summary>
        /// Re-grants each saved user the entry, appending a line by the same last-line rule as the
        /// install methods. A failed Update is registered with the error description, and the loop
        /// goes on with the next user.
        /// </summary>
        private void SetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            SAPbobsCOM.Users oUsers = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
            foreach (var userAuth in docAuthorizationInfo.UserAuthorizations)
            {
                oUsers.GetByKey(userAuth.Key);
                oUsers.UserPermission.SetCurrentLine(oUsers.UserPermission.Count - 1);
                if (!string.IsNullOrEmpty(oUsers.UserPermission.PermissionID))
                    oUsers.UserPermission.Add();
                oUsers.UserPermission.PermissionID = docAuthorizationInfo.PermissionID;
                oUsers.UserPermission.Permission = GetPerm(userAuth.Value);
                if (oUsers.Update() != 0)
                    CylaLia.Core.Exceptions.ExceptionHandler.RegisterError("Saving permission " + docAuthorizationInfo.PermissionID + " for user " + userAuth.Key + " failed: " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), true);
            }
        }
    }
}

/*
 * Installs and refreshes user-permission tree entries for a user-defined object's document
 * authorizations, using DI business objects reached through the connection token.
 * InstallDocumentAuthorization adds the top-level permission node. For each child authorization,
 * it reads the current user grants, removes any node with that ID, adds the node again with its
 * form types and calls SetUserAuth. It then reconnects, gives the signed-in user full rights and
 * runs UpdateDocumentAuthorization. COM objects are released in finally blocks.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public abstract partial class UDOManager
    {
        #region Public Methods

        /// <summary>
        /// Passes each child authorization to the per-item overload, then gives the user matching
        /// the company's UserSignature full permission on the top-level permission ID.
        /// </summary>
        public void UpdateDocumentAuthorization()
        {
            UserPermissionTree upt = null;
            Users user = null;
            try
            {
                foreach (DocumentAuthorizationInfo auth in UdoTable.Authorizations.Authorizations)
                {
                    this.UpdateDocumentAuthorization(auth);
                }

                user = (Users)ConnectionHolder.GetCompany(this.Token).GetBusinessObject(BoObjectTypes.oUsers);
                user.GetByKey(ConnectionHolder.GetCompany(this.Token).UserSignature);
                user.UserPermission.PermissionID = UdoTable.Authorizations.PermissionID;
                user.UserPermission.Permission = BoPermission.boper_Full;
                user.Update();
            }
            finally
            {
                Memory.ReleaseComObject(upt);
                Memory.ReleaseComObject(user);
            }
        }

        public void InstallDocumentAuthorization()
        {
            UserPermissionTree upt = null;
            Users user = null;
            UserPermission oUserPermission = null;
            try
            {
                upt = (UserPermissionTree)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oUserPermissionTree);

                // Returning here also skips the closing UpdateDocumentAuthorization call, since
                // the method leaves after the finally block releases upt.
                if (UdoTable.Authorizations == null)
                    return;
                if (UdoTable.Authorizations.Authorizations == null)
                    return;

                upt.PermissionID = UdoTable.Authorizations.PermissionID;
                upt.Name = UdoTable.Authorizations.Name;
                upt.Options = UdoTable.Authorizations.Option;
                upt.Add();
                foreach (DocumentAuthorizationInfo auth in UdoTable.Authorizations.Authorizations)
                {
                    // Grants are read before the node is removed, so they are still held in
                    // auth.UserAuthorizations when SetUserAuth runs on the re-added node.
                    this.GetUserAuth(auth);

                    if (upt.GetByKey(auth.PermissionID))
                        upt.Remove();

                    this.AddNewDocumentAuthorization(auth);
                    this.SetUserAuth(auth);
                }
                // Connections must be restarted after adding new authorizations
                // to grant all users these new rights.
                ConnectionManager.GetConnection(Token).ReconnectDI();

                user = (Users)ConnectionHolder.GetCompany(this.Token).GetBusinessObject(BoObjectTypes.oUsers);

                user.GetByKey(ConnectionHolder.GetCompany(this.Token).UserSignature);
                oUserPermission = user.UserPermission;
                oUserPermission.PermissionID = UdoTable.Authorizations.PermissionID;
                oUserPermission.Permission = BoPermission.boper_Full;
                user.Update();
            }
            finally
            {
                Memory.ReleaseComObject(oUserPermission);
                Memory.ReleaseComObject(user);
                Memory.ReleaseComObject(upt);
            }

            UpdateDocumentAuthorization();
        }

        #endregion Public Methods

        #region Private Methods

        private void AddNewDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            UserPermissionTree upt = null;
            UserPermissionForms upForms = null;
            try
            {
                upt = (UserPermissionTree)ConnectionHolder.GetCompany(Token)
                                      .GetBusinessObject(BoObjectTypes.oUserPermissionTree);
                upt.PermissionID = docAuthorizationInfo.PermissionID;
                upt.Name = docAuthorizationInfo.Name;
                upt.Options = docAuthorizationInfo.Option;
                upt.ParentID = docAuthorizationInfo.ParentID;
                upForms = upt.UserPermissionForms;
                // The first form type fills the collection's current row, and each later one calls
                // Add first to append a row. For two form types, row 0 gets the first and Add
                // creates row 1 for the second. With no form types, no form row is set.
                bool firstForm = true;
                foreach (string type in docAuthorizationInfo.FormType)
                {
                    if (!firstForm)
                        upForms.Add();
                    firstForm = false;
                    upForms.FormType = type;
                }
                // The node and its form rows are saved by this single Add, so every FormType must
                // be set before it.
                upt.Add();
            }
            finally
            {
                Memory.ReleaseComObject(upForms);
                Memory.ReleaseComObject(upt);
            }
        }

        private void GetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            // Selects USR3 rows whose PermId equals this authorization's ID, returning UserLink
            // and Permission in that order.
            QueryManager query = new QueryManager();
            query.SimpleTableName = "USR3";
            query.SetSimpleWhereFields("PermId");
            query.SetSimpleResultFields("UserLink", "Permission");
            CTRecordset recordSet = query.ExecuteSimpleParameters(Token, docAuthorizationInfo.PermissionID);
            using (recordSet)
            {
                // Clearing first makes a repeated call replace the earlier grants instead of
                // appending to them.
                docAuthorizationInfo.UserAuthorizations.Clear();
                while (!recordSet.EoF)
                {
                    // Item(0) and Item(1) follow the order passed to SetSimpleResultFields, so
                    // reordering those names would swap key and value here.
                    docAuthorizationInfo.UserAuthorizations.Add(recordSet.Fields.Item(0).Value, recordSet.Fields.Item(1).Value);
                    recordSet.MoveNext();
                }
            }
        }

        #endregion Private Methods
    }
}

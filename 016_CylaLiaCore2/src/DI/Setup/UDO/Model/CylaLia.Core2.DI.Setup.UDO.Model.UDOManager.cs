/*
 * Maintains a user permission tree entry and the per-user permission lines that refer to it. It
 * does this through business objects taken from the company connection for Token.
 * UpdateDocumentAuthorization either rebuilds the entry or edits its name, options and form list
 * in place. A rebuild is bracketed by GetUserAuth and SetUserAuth, so user lines are written back
 * once the entry exists again. SetUserAuth writes one permission line per user and translates
 * one-letter codes with GetPerm.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public abstract partial class UDOManager
    {
        /// <summary>
        /// Translates a one-letter permission code: F, N, R, V and U give Full, None, ReadOnly,
        /// Various and Undefined. Any other string, null included, falls to default and grants
        /// Full, so "X" gives boper_Full.
        /// </summary>
        private CylaLia.BaseLayer.DI.BoPermission GetPerm(string permision)
        {
            CylaLia.BaseLayer.DI.BoPermission boPermission;
            switch (permision)
            {
                case "F":
                    boPermission = CylaLia.BaseLayer.DI.BoPermission.boper_Full;
                    break;
                case "N":
                    boPermission = CylaLia.BaseLayer.DI.BoPermission.boper_None;
                    break;
                case "R":
                    boPermission = CylaLia.BaseLayer.DI.BoPermission.boper_ReadOnly;
                    break;
                case "V":
                    boPermission = CylaLia.BaseLayer.DI.BoPermission.boper_Various;
                    break;
                case "U":
                    boPermission = CylaLia.BaseLayer.DI.BoPermission.boper_Undefined;
                    break;
                default:
                    boPermission = CylaLia.BaseLayer.DI.BoPermission.boper_Full;
                    break;
            }
            return boPermission;
        }

        private void SetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            CylaLia.BaseLayer.DI.Users users;
            users = (BaseLayer.DI.Users)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUsers);
            try
            {
                // Each entry pairs a user key with a permission code, and all of them are applied
                // to the single PermissionID in docAuthorizationInfo.
                foreach (KeyValuePair<int, string> current in docAuthorizationInfo.UserAuthorizations)
                {
                    users.GetByKey(current.Key);
                    // Positions on the user's last permission line. If that line already holds an
                    // ID, Add appends a fresh line so the existing grant is not overwritten. A
                    // line with an empty ID is reused as it is.
                    users.UserPermission.SetCurrentLine(users.UserPermission.Count - 1);
                    if (!string.IsNullOrEmpty(users.UserPermission.PermissionID))
                        users.UserPermission.Add();
                    users.UserPermission.PermissionID = docAuthorizationInfo.PermissionID;
                    users.UserPermission.Permission = GetPerm(current.Value);
                    // A failed save is recorded and the remaining users are still restored.
                    int result = users.Update();
                    if (result != 0)
                        CylaLia.Core2.Exceptions.ExceptionHandler.RegisterError("Saving permission " + docAuthorizationInfo.PermissionID + " for user " + current.Key + " failed: " + ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), true);
                }
            }
            finally
            {
                Memory.ReleaseComObject(users);
            }
        }

        private void UpdateDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
        {
            CylaLia.BaseLayer.DI.UserPermissionTree userPermissionTree;
            CylaLia.BaseLayer.DI.UserPermissionForms userPermissionForms;
            userPermissionTree = null;
            userPermissionForms = null;
            try
            {
                userPermissionTree = (BaseLayer.DI.UserPermissionTree)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUserPermissionTree);
                userPermissionTree.GetByKey(docAuthorizationInfo.PermissionID);
                // In the rebuild path, GetUserAuth runs while the entry still exists, and
                // SetUserAuth runs only after AddNewDocumentAuthorization, so user lines are
                // written against the re-added entry.
                if (docAuthorizationInfo.reinstall)
                {
                    GetUserAuth(docAuthorizationInfo);
                    userPermissionTree.Remove();
                    AddNewDocumentAuthorization(docAuthorizationInfo);
                    SetUserAuth(docAuthorizationInfo);
                }
                else
                {
                    userPermissionTree.Name = docAuthorizationInfo.Name;
                    userPermissionTree.Options = docAuthorizationInfo.Option;
                    userPermissionForms = userPermissionTree.UserPermissionForms;
                    // Every existing form line is blanked first, so lines beyond the new list end
                    // up empty rather than keeping their old form types.
                    int num = 0;
                    while (num < userPermissionForms.Count)
                    {
                        userPermissionForms.SetCurrentLine(num);
                        userPermissionForms.FormType = string.Empty;
                        num++;
                    }
                    for (int i = 0; i < docAuthorizationInfo.FormType.Count; i++)
                    {
                        if (userPermissionForms.Count == i)
                        {
                            userPermissionForms.Add();
                        }
                        else
                        {
                            userPermissionForms.SetCurrentLine(i);
                        }
                        userPermissionForms.FormType = docAuthorizationInfo.FormType[i];
                    }
                    userPermissionTree.Update();
                }
            }
            finally
            {
                // In the rebuild path userPermissionForms is never assigned, so it is still null
                // when it reaches this release.
                Memory.ReleaseComObject(userPermissionForms);
                Memory.ReleaseComObject(userPermissionTree);
            }
        }
    }
}

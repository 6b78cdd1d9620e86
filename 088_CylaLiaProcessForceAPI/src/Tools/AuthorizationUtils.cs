/*
 * Works out a user's authorization level for one permission. A superuser flag of "Y" grants full
 * access at once. Otherwise the user and group permission columns of each row are scanned, the
 * level is raised row by row, and the scan stops as soon as full access is reached.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    [PostSharp.Patterns.Diagnostics.Log(AttributeExclude = true)]
    public static class AuthorizationUtils
    {

        [Log(Level = LogLevel.Debug)]
        public static AuthorizationType GetAuthorizationType(string token,int userId, string permissionID)
        {
			if (QueryManager.ExecuteSimpleQuery<string>(token, "OUSR", "SUPERUSER", "USERID", userId).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
				return AuthorizationType.Full;

			// This is the starting level, so with no rows or no recognized codes the user gets no
			// authorization.
			AuthorizationType authtype = AuthorizationType.NoAuthorization;

			CylaLia.Core.DI.Database.CTRecordset recordset = CylaLia.Core.DI.Queries.Query.Queries.GetUserAuthorization(token, userId, permissionID);
			try
			{
				for (int i = 0; i < recordset.RecordCount; i++)
				{
					// On each row the user column is checked before the group column, and either
					// one reaching full ends the scan.
					if (CheckIfMaxPermissionIsFull(ref authtype, (string)recordset.Fields.Item("UserPermission").Value) == true)
						return authtype;
					if (CheckIfMaxPermissionIsFull(ref authtype, (string)recordset.Fields.Item("GroupPermission").Value) == true)
						return authtype;
					recordset.MoveNext();
				}				
			}
			finally
			{
				// The finally block disposes the recordset on the early returns as well.
				recordset?.Dispose();
			}

			return authtype;
        }


        /// <summary>
        /// Any code other than "F" or "R" leaves authType unchanged, so the level is never lowered.
        /// </summary>
        private static bool CheckIfMaxPermissionIsFull(ref AuthorizationType authType, string authTypeString)
        {
            switch (authTypeString)
            {
                case "F":
                    {
                        authType = AuthorizationType.Full;
                        break;
                    };
                case "R":
                    {
                        // Raising to read-only goes through Math.Max on the enum's numeric values,
                        // so the ordering NoAuthorization < ReadOnly < Full is what keeps a
                        // level already found from being lowered.
                        authType = (AuthorizationType)Math.Max((int)authType, (int)AuthorizationType.ReadOnly);
                        break;
                    }
            }
            return (authType == AuthorizationType.Full);
        }



    }
}

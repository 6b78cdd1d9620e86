/*
 * Runs resource-stored queries for authorization data and for looking up names from codes. Each
 * method builds a fresh QueryManager, loads its command text by key from QueryResourceManager,
 * binds parameters and executes under the caller's token. The two name lookups copy the rows into
 * a code-to-name dictionary and dispose the recordset. The two authorization-data methods return
 * the open recordset, and the read-only check reduces its result to a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Resources;

namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        public Dictionary<string, string> GetAccocuntsNamesForCodes(string token, IEnumerable<string> accountCodes)
        {
            Dictionary<string, string> accocuntsCodesToNamesDictionary = new Dictionary<string, string>();
            // An empty code list skips the database call and returns an empty dictionary.
            if (accountCodes.Any())
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetAccocuntsNamesForCodes");
                // All codes are bound through one parameter, built by GenerateSqlInStatment from
                // the whole collection.
                qm.AddParameter("AccountCodes", QueryManager.GenerateSqlInStatment(accountCodes));

                using (CTRecordset rs = qm.Execute(token))
                {
                    while (!rs.EoF)
                    {
                        // Column 0 is the key and column 1 the value. Assigning through the
                        // indexer means a repeated code keeps the last row's name instead of
                        // throwing as Add would.
                        accocuntsCodesToNamesDictionary[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;
                        rs.MoveNext();
                    }
                }
            }
            return accocuntsCodesToNamesDictionary;
        }

        public CTRecordset GetDocumentAuthorizationsData(string token, string PermissionID)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetDocumentAuthorizationsData");
            qm.AddParameter("PermisionID", PermissionID);
            // The recordset is returned still open, so the caller owns it and must dispose it.
            return qm.Execute(token);
        }

        public CTRecordset GetUserAuthorization(string token, Int32 userID, string PermissionID)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetUserAuthorization");
            qm.AddParameter("PermisionID", PermissionID);
            qm.AddParameter("UserID", userID);
            return qm.Execute(token);
        }

        public Dictionary<string, string> GetBPNamesForCodes(string token, IEnumerable<string> bpCodes)
        {
            Dictionary<string, string> accocuntsCodesToNamesDictionary = new Dictionary<string, string>();
            // As with accounts, an empty list returns an empty dictionary without querying.
            if (bpCodes.Any())
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetBPNamesForCodes");
                qm.AddParameter("BPCodes", QueryManager.GenerateSqlInStatment(bpCodes));

                using (CTRecordset rs = qm.Execute(token))
                {
                    while (!rs.EoF)
                    {
                        accocuntsCodesToNamesDictionary[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;
                        rs.MoveNext();
                    }
                }
            }
            return accocuntsCodesToNamesDictionary;
        }

        public bool HasReadOnlyPerrmissionForForm(string token, int UserSign, string AuthorizationID)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("HasReadOnlyPerrmissionForForm");

            qm.AddParameter("UserID", UserSign);
            qm.AddParameter("FormType", AuthorizationID);
            using (CTRecordset rs = qm.Execute(token))
            {
                // Any returned row means the permission exists; the rows' contents are never read.
                return rs.RecordCount > 0;
            }
        }
    }
}

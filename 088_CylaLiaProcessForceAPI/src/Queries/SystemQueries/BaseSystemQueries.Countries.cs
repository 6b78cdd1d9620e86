/*
 * Runs named query texts looked up by key in the query resource manager and returns either the
 * full recordset or one field from it. Each method builds a new QueryManager, sets its command
 * text from the resource key, binds named parameters and executes with the caller's token. The two
 * country lookups dispose their recordset themselves and return an empty string when nothing
 * matches. The other methods return the recordset undisposed, so the caller owns it.
 */
using CylaLia.Core.DI.Database;
using System;


namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// DocEntry is bound as a string here, unlike the integer DocEntry in the batch and serial
        /// query.
        /// </summary>
        public CTRecordset MORUpdateValuesSubstraction(string token, string DocEntry)
        {
            try
            {

                QueryManager qm = new QueryManager
                {
                    CommandText = Resources.System.QueryResourceManager.GetResurce("MORUpdateValuesSubstraction")
                };
                // The parameter name must match the placeholder used in the resource's query text.
                qm.AddParameter("DocEntry", DocEntry);
                return qm.Execute(token);
            }
            catch (Exception)

            {
                throw;
            }
        }
        /// <summary>
        /// The entry, type and line values are all bound as integers to locate one document line.
        /// </summary>
        public CTRecordset GetBatchSerialDocumentInfo(string Token, int DocEntry, int DocType, int DocLine)
        {
            try
            {

                QueryManager qm = new QueryManager
                {
                    CommandText = Resources.System.QueryResourceManager.GetResurce("GetBatchSerialDocumentInfo")
                };
                qm.AddParameter("DocEntry", DocEntry);
                qm.AddParameter("DocType", DocType);
                qm.AddParameter("DocLine", DocLine);
                return qm.Execute(Token);
            }
            catch (Exception)

            {
                throw;
            }
        }

        /// <summary>
        /// Needs no parameters and returns every row the resource query yields.
        /// </summary>
        public CTRecordset GetCountiresList(string Token)
        {
            QueryManager qm = new QueryManager
            {
                CommandText =Resources.System.QueryResourceManager.GetResurce("GetCountiresList")
            };
            return  qm.Execute(Token);
        }

        public string GetCountryName(string Token,string CountryCode)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = Resources.System.QueryResourceManager.GetResurce("GetCountryName")
            };
            qm.AddParameter("CountryCode", CountryCode);
            var rs = qm.Execute(Token);
            // The using block disposes the recordset on both return paths.
            using (rs)
            {
                // Reads Name from the current record when at least one row exists, and returns ""
                // when none do.
                if (rs.RecordCount != 0)
                    return rs.Fields.Item("Name").Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Does the reverse of GetCountryName, mapping a name to its Code with the same
        /// empty-string result on no match.
        /// </summary>
        public string GetCountryCode(string Token, string CountryName)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = Resources.System.QueryResourceManager.GetResurce("GetCountryCode")
            };
            qm.AddParameter("CountryName", CountryName);
            var rs = qm.Execute(Token);
            using (rs)
            {
                if (rs.RecordCount != 0)
                    return rs.Fields.Item("Code").Value;
                else
                    return "";
            }
        }

    }
}

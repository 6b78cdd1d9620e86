/*
 * Lists the storage-unit codes tied to a base document, taking the HANA or SQL Server query text
 * according to a flag set at construction.
 */
using System.Collections.Generic;

namespace CylaLia.WMS.API.Queries.Return
{
    public class ReturnPOQueries
    {
        /// <summary>
        /// Fixed per instance; it picks which resource set supplies the query text.
        /// </summary>
        private bool _isHana;
        public ReturnPOQueries(bool isHana)
        {
            _isHana = isHana;
        }

        public List<string> GetListOfSUFormBaseDoc(string token, int baseDocEntry)
        {
            List<string> SUList = new List<string>();
            var query = new CylaLia.Core2.DI.Database.QueryManager
            {
                CommandText = CylaLia.WMS.API.Resources.WMSAPIResourceManager.GetResource(_isHana, "ReturnPOGetListOfSUFormBaseDoc")
            };
            query.AddParameter("BaseDocEntry", baseDocEntry);
            using (CylaLia.Core2.DI.Database.CTRecordset cTRecordset = query.Execute(token))
            {
                var count = cTRecordset.RecordCount;

                // Reads the U_Code column of each row in order, advancing the cursor after each
                // one.
                for (var i = 0; i < count; i++)
                {
                    SUList.Add(cTRecordset.Fields.Item("U_Code").Value);
                    cTRecordset.MoveNext();
                }
            }
            return SUList;
        }
    }
}

/*
 * Runs quality-control lookups against the database, keyed by a test protocol number or, for
 * reference codes, by a property code. Each method builds its own QueryManager and loads a stored
 * query text by key from QueryResourceManager. It then binds one named parameter, executes the
 * query under the caller's token and returns the result as a CTRecordset. No state is shared
 * between calls, so they can be made in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        public CTRecordset GetTestProtocolItemProperties(string token, string testProtocolNo)
        {
            CTRecordset rs;

            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetTestProtocolItemProperties");
            qm.AddParameter("TestProtocolNo", testProtocolNo);
            // The as cast gives null instead of throwing when Execute returns something other than
            // a CTRecordset, so callers must check for null.
            rs = qm.Execute(token) as CTRecordset;
            return rs;
        }

        public CTRecordset GetTestProtocolResources(string token, string testProtocolNo)
        {
            CTRecordset rs;

            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetTestProtocolResources");
            qm.AddParameter("TestProtocolNo", testProtocolNo);
            rs = qm.Execute(token) as CTRecordset;
            return rs;
        }

        public CTRecordset GetTestProtocolItems(string token, string testProtocolNo)
        {
            CTRecordset rs;

            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetTestProtocolItems");
            qm.AddParameter("TestProtocolNo", testProtocolNo);
            rs = qm.Execute(token) as CTRecordset;
            return rs;
        }

        public CTRecordset GetTestProtocolAttachments(string token, string testProtocolNo)
        {
            CTRecordset rs;

            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetTestProtocolAttachments");
            qm.AddParameter("TestProtocolNo", testProtocolNo);
            rs = qm.Execute(token) as CTRecordset;
            return rs;
        }

        public CTRecordset GetReferenceCodes(string token, string prpCode)
        {
            CTRecordset rs;

            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetReferenceCodes");
            // The value is bound as PropertyCode, not as TestProtocolNo like the other lookups in
            // this class.
            qm.AddParameter("PropertyCode", prpCode);
            rs = qm.Execute(token) as CTRecordset;
            return rs;
        }
    }
}

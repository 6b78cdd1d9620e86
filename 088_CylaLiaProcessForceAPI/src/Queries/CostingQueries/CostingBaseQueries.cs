/*
 * Keeps a per-token cache of StructureMap containers and runs two costing queries, each built from
 * named SQL resource text and executed through a QueryManager under the caller's token.
 */
using CylaLia.Core.DI.Database;
using StructureMap;
using CylaLia.ProcessForce.API.Resources.Costing;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public void AddContainer(string token, IContainer container)
        {
            IContainer cont;
            // If the token is already cached, its first container is kept and the new one is
            // ignored rather than replacing it.
            if (!_containerCache.TryGetValue(token, out cont))
            {
                _containerCache.Add(token, container);

            }
        }

        public void RemoveContainer(string token)
        {
            IContainer cont;
            // Removing a token that is not cached does nothing.
            if (_containerCache.TryGetValue(token, out cont))
            {
                _containerCache.Remove(token);

            }
        }

        public IContainer GetContainer(string token)
        {
            IContainer cont=null;
            // An unknown token leaves cont null, so callers must check the result.
            _containerCache.TryGetValue(token, out cont);

            return cont;
        }

        public CTRecordset GetAllCostingData(string Token)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = string.Format(QueryResourceManager.GetResurce("GetAllCostingData"))
            };

            CTRecordset rs = qm.Execute(Token);

            return rs;
        }

        public CTRecordset GetITC7Records(string Token,string itemCode,string revisionCode,string costCategory)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetITC7Records")
            };

            // The three filters bind by name to the GetITC7Records query text and are passed as
            // given, including null or empty values.
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revisionCode);
            qm.AddParameter("CostCategory", costCategory);

            CTRecordset rs = qm.Execute(Token);

            return rs;
        }
    }
}

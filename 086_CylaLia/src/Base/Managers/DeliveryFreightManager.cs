/*
 * Decides whether a delivery would be the first one for a base document. For sales orders it runs
 * a stored count query and treats any positive count as not first; every other document type
 * counts as first.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Base.Managers
{
    public class DeliveryFreightManager
    {
        public static bool IsFirstDelivery(string token, int baseDocEntry, BoObjectTypes documentType)
        {
            // Defaults to true, so non-order types, empty results and zero counts all report a
            // first delivery.
            bool isFirst = true;

            if (documentType == BoObjectTypes.oOrders)
            {
                var q = new QueryManager()
                {
                    CommandText = CylaLia.Base.Resources.QueryResourceManager.GetResource("DeliveryCountForSalesOrder")
                };
                q.AddParameter("BaseDocEntry", baseDocEntry);
                using (var rst = q.Execute(token))
                {
                    // Only a single-row result is read; zero or several rows leave the default in
                    // place.
                    if (rst.RecordCount == 1)
                    {
                        if ((int)rst.Fields.Item(0).Value > 0)
                        {
                            isFirst = false;
                        }
                    }
                }
            }
            return isFirst;
        }
    }
}

using System;
using System.Globalization;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Resources.System;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    partial class AdditionalBatchDetails : UDOBean, IAdditionalBatchDetails
    {
        #region Load inventory functions
        /// <summary>
        /// Gets the sum of all quantities returned for the item and batch.
        /// </summary>
        /// <param name="token">Token from SBO</param>
        /// <param name="batchNo">batch number</param>
        /// <param name="itemCode">item code</param>
        internal static double GetBatchQty(string token, string itemCode = null, string batchNo = null)
        {
            try
            {
                // Each entry's Value is summed; an empty result gives 0.
                var data = ProcessForce.API.Queries.Query.SystemQueries.GetBatchQuantity(token, itemCode, batchNo);

                double result = 0;
                foreach (var item in data)
                {
                    result += item.Value;
                }

                return result;


            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            // Any failure of the query or the summing yields 0, the same value as a batch with no
            // quantity.
            return 0;


        }
        /// <summary>
        /// Stores the batch quantity in the form's user data source and,
        /// when it is not zero, loads the inventory rows into the given data table.
        /// </summary>
        /// <param name="form">SBO form</param>
        /// <param name="dataTableName">Table name where to store data</param>
        /// <param name="batchNo">batch number</param>
        /// <param name="itemCode">item code</param>
        internal static void LoadInventoryTable(Form form, string dataTableName, string itemCode = null, string batchNo = null)
        {
            var dataSources = form.DataSources;
            var userDataSources = dataSources.UserDataSources;
            var qtyDs = userDataSources.Item("QtyDs");
            // The token is passed as an empty string; the sum is read before the data source is
            // written so the same value drives the query check.
            double qty = GetBatchQty("", itemCode, batchNo);
            try
            {

                // Invariant culture keeps a dot as the decimal separator, so 12.5 is stored as
                // "12.5" on any regional setting.
                qtyDs.ValueEx = qty.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            Memory.ReleaseComObject(qtyDs);
            Memory.ReleaseComObject(userDataSources);
            Memory.ReleaseComObject(dataSources);

            var dataSourcesForm = form.DataSources;
            var dataTables = dataSourcesForm.DataTables;
          

            var residences = dataTables.Item(dataTableName);
            // Rows are cleared before the check so a batch without stock does not show rows left
            // from an earlier load.
            residences.Rows.Clear();
            // The query runs only for a non-zero total; with zero stock the target table is left
            // empty, which also holds when the quantity lookup failed and returned 0.
            if (qty != 0)
            {
                const string inventoryTableName = "tempInvData";
                QueryManager qm = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("AdditionalBatchDetailsInventory")
                };
                qm.AddParameter("itemCode", itemCode);
                qm.AddParameter("batchNo", batchNo);
                var query = qm.GetPreparedSQL();
                try
                {
                    var invDt = dataTables.Item(inventoryTableName);
                    invDt.ExecuteQuery(query);


                    // The query result is copied to the target table by XML data-only
                    // serialization; the two tables must have matching columns for the load to
                    // take the rows.
                    string resultXml = invDt.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
                    residences.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, resultXml);
                }
                catch (Exception e)
                {
                    e.Message.ToString();
                }
                finally
                {
                    Memory.ReleaseComObject(residences);

                    Memory.ReleaseComObject(dataTables);
                    Memory.ReleaseComObject(dataSourcesForm);
                }


            }
        }



        /// <summary>
        /// Final function loading data into inventory matrix.
        /// </summary>
        /// <param name="form">SBO form object where to store data.</param>
        /// <param name="itemCode">item code</param>
        /// <param name="batchNo">batch number</param>
        internal static void LoadInventoryData(Form form, string itemCode, string batchNo)
        {
            var items = form.Items;
            var matrixItem = items.Item("idtInvMtx");
            var matrix = matrixItem.Specific as Matrix;
            LoadInventoryTable(form, "InvData", itemCode, batchNo);


            // The matrix is refreshed only after its bound table "InvData" has been filled, so it
            // shows the new rows.
            matrix.LoadFromDataSourceEx(false);
            ColourTotalWhenNotSum(matrix);
            Memory.ReleaseComObject(matrix);
            Memory.ReleaseComObject(matrixItem);
            Memory.ReleaseComObject(items);
        }
        #endregion
    }
}

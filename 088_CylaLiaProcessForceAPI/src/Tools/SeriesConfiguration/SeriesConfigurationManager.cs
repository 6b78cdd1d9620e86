/*
 * Loads the document numbering series for manufacturing orders and production orders, shows the
 * saved pairing between them in a form matrix, and writes the user's edits back as series
 * configuration records. Initialize must run before InitializeForm, because the form is filled
 * from the dictionaries and relations it loads. SaveToDatabase reads the matrix rows back and adds
 * or updates one record per row. GetProductionOrderSeries maps a manufacturing-order series to its
 * production-order series through a static cache, which SaveToDatabase empties so that the next
 * lookup rereads the saved relations.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.SeriesConfiguration;
using CylaLia.ProcessForce.API.Queries.MRP;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.SeriesConfiguration
{
    internal class SeriesConfigurationManager
    {
        /// <summary>
        /// Static, so the static GetProductionOrderSeries can fall back on it. It is shared by all
        /// instances, and each new instance resets it to an empty string, so Initialize must run
        /// again after construction before any lookup.
        /// </summary>
        public static string ProductionOrderDefaultSeries { get; set; }
        /// <summary>
        /// Keyed by series id, with the series name as the value; the same holds for
        /// ProductionOrderSeries.
        /// </summary>
        public Dictionary<string, string> ManufacturingOrderSeries { get; set; }
        public Dictionary<string, string> ProductionOrderSeries { get; set; }
        public List<SeriesRelation> DatabaseSeriesRelations { get; set; }
        public List<SeriesRelation> FormSeriesRelations { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesConfigurationManager"/> class.
        /// </summary>
        public SeriesConfigurationManager()
        {
            ProductionOrderDefaultSeries = "";
            ManufacturingOrderSeries = new Dictionary<string, string>();
            ProductionOrderSeries = new Dictionary<string, string>();
            DatabaseSeriesRelations = new List<SeriesRelation>();
            FormSeriesRelations = new List<SeriesRelation>();
        }

        /// <summary>
        /// Reads DocNmMtd from CINF and returns true only when the first row holds "Y". When the
        /// table has no row, the answer is false.
        /// </summary>
        private bool AreSeriesEnabledForAllDocuments(string token)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "CINF";
            queryManager.SetSimpleResultFields("DocNmMtd");

            using (var rs = queryManager.ExecuteSimpleParameters(token))
            {
                if (rs.RecordCount == 0)
                    return false;

                return rs.Fields.Item("DocNmMtd").Value.ToString() == "Y";
            }
        }

        /// <summary>
        /// Order matters: the default production-order series is read first, so a missing default
        /// throws before anything else is loaded. Each dictionary is replaced, not merged, so
        /// calling this again discards earlier results.
        /// </summary>
        public void Initialize(string Token)
        {
            try
            {
                ProductionOrderDefaultSeries = GetDefaultProductionOrderSeries(Token);
                // When series are enabled for all documents, every series of each object type is
                // offered. Otherwise only the series that BaseTechnologyQueries relates to each
                // order type are offered.
                if (AreSeriesEnabledForAllDocuments(Token))
                {
                    ManufacturingOrderSeries = GetAllSeries(Token, "CT_PF_ManufacOrd");
                    ProductionOrderSeries = GetAllSeries(Token, "202");
                }
                else
                {
                    ManufacturingOrderSeries = new BaseTechnologyQueries().GetManufacturingOrderRelatedSeries(Token);
                    ProductionOrderSeries = new BaseTechnologyQueries().GetProductionOrderRelatedSeries(Token);
                }
                DatabaseSeriesRelations = GetDatabaseSeriesRelations(Token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds an id-to-name map from the SeriesId and SeriesName columns, walking the recordset
        /// with MoveNext. When an id repeats, the first name read is kept. No rows gives an empty
        /// map.
        /// </summary>
        private Dictionary<string, string> GetAllSeries(string token, string objType)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            using (var rs = new MRPBaseQueries().GetManufacturingOrderSeriesWhenAllSeriesAreEnabledForAllDocuments(token, objType))
            {
                var recordCount = rs.RecordCount;
                if (recordCount == 0)
                    return result;

                for (int i = 0; i < recordCount; i++)
                {
                    var key = rs.Fields.Item("SeriesId").Value.ToString();
                    var value = rs.Fields.Item("SeriesName").Value.ToString();
                    if (!result.ContainsKey(key))
                    {
                        result.Add(key, value);
                    }
                    rs.MoveNext();
                }

                return result;
            }
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        /// <param name="form">The form.</param>
        public void InitializeForm(Form form)
        {
            try
            {
                // Guards against being handed any form other than the series configuration form,
                // whose SeriesMtx matrix and SeriesData table are used below.
                if (form.TypeEx != "CT_PF_SrsConf")
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_InvalidFormError"));

                var items = form.Items;
                var item = items.Item("SeriesMtx");
                var matrix = item.Specific as Matrix;
                var columns = matrix.Columns;

                var morSeriesColumn = columns.Item("MorSeries");
                var porSeriesColumn = columns.Item("PorSeries");

                var dataSources = form.DataSources;
                var dataTables = dataSources.DataTables;
                var dataTable = dataTables.Item("SeriesData");
                var rows = dataTable.Rows;

                try
                {
                    // With description-only display the cells show series names, while the stored
                    // cell values stay the series ids that were added as valid values.
                    morSeriesColumn.ExpandType = BoExpandType.et_DescriptionOnly;
                    porSeriesColumn.ExpandType = BoExpandType.et_DescriptionOnly;


                    InitializeValidValues(morSeriesColumn, ManufacturingOrderSeries);
                    InitializeValidValues(porSeriesColumn, ProductionOrderSeries);

                    List<SeriesRelation> seriesRelations = GetSeriesRelations();
                    var index = 0;

                    foreach (var seriesRelation in seriesRelations)
                    {
                        // Rows are appended one by one, so index matches the new row's position;
                        // RowNo is shown one-based while index is zero-based (the first relation
                        // gets RowNo 1 at index 0).
                        rows.Add(1);
                        dataTable.SetValue("RowNo", index, index + 1);
                        dataTable.SetValue("Code", index, seriesRelation.Code);
                        dataTable.SetValue("MorSeries", index, seriesRelation.ManufacturingOrderSeries);
                        dataTable.SetValue("PorSeries", index, seriesRelation.ProductionOrderSeries);
                        index++;
                    }
                    // Copies the filled data table into the matrix; until this call the matrix
                    // shows none of the rows.
                    matrix.LoadFromDataSourceEx(false);
                }
                finally
                {
                    // Releases every COM object taken above, in reverse order of acquisition, even
                    // when filling the form fails.
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(rows);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataTable);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataTables);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataSources);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(porSeriesColumn);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(morSeriesColumn);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(columns);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(matrix);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(item);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(items);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds each dictionary entry as a valid value with the id as value and the name as
        /// description. Dictionary keys are unique, so no value is added twice from one call.
        /// </summary>
        private void InitializeValidValues(Column column, Dictionary<string, string> data)
        {
            var validValues = column.ValidValues;
            try
            {
                foreach (var item in data)
                {
                    validValues.Add(item.Key, item.Value);
                }
            }
            finally
            {
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(validValues);
            }
        }

        /// <summary>
        /// Saved relations come first, unchanged. Then every manufacturing-order series without a
        /// saved relation is paired with the default production-order series. Example: series 10,
        /// 11 and 12 with a saved relation only for 10 give the saved row for 10, then 11 and 12
        /// paired with the default. A saved relation whose series is no longer loaded is still
        /// listed.
        /// </summary>
        private List<SeriesRelation> GetSeriesRelations()
        {
            List<SeriesRelation> items = new List<SeriesRelation>();
            if (DatabaseSeriesRelations.Count > 0)
            {
                foreach (var item in DatabaseSeriesRelations)
                {
                    items.Add(new SeriesRelation(item.Code, item.ManufacturingOrderSeries, item.ProductionOrderSeries));
                }
                foreach (var morSeries in ManufacturingOrderSeries.Keys)
                {
                    // Only checks whether any saved relation uses this series; the relation itself
                    // is not used.
                    var relations = DatabaseSeriesRelations.Where(x => x.ManufacturingOrderSeries == morSeries).FirstOrDefault();
                    if (relations == null)
                        items.Add(new SeriesRelation(morSeries, ProductionOrderDefaultSeries));
                }
            }
            else
            {
                // With nothing saved, every manufacturing-order series starts out paired with the
                // default production-order series.
                foreach (var item in ManufacturingOrderSeries)
                {
                    items.Add(new SeriesRelation(item.Key, ProductionOrderDefaultSeries));
                }
            }
            return items;
        }

        /// <summary>
        /// Gets the default production order series.
        /// </summary>
        /// <param name="Token">The token.</param>
        /// <returns></returns>
        /// <exception cref="Exception">No default series for production order were found.</exception>
        private string GetDefaultProductionOrderSeries(string Token)
        {
            // Queries ONNM for the default series of object type "202", the same type Initialize
            // uses for production order series. It throws when no row comes back or the value is
            // empty, so callers always get a non-empty string.
            QueryManager queryManager = new QueryManager();

            queryManager.SimpleTableName = "ONNM";
            queryManager.SetSimpleResultFields("DfltSeries");
            queryManager.SetSimpleWhereFields("ObjectCode");

            using (var rs = queryManager.ExecuteSimpleParameters(Token, "202"))
            {
                if (rs.RecordCount == 0)
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_NoDefaultSeriesForProductionOrderWereFoundError"));

                var defaultSeries = rs.Fields.Item("DfltSeries").Value.ToString();

                if (String.IsNullOrEmpty(defaultSeries))
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_NoDefaultSeriesForProductionOrderWereFoundError"));

                return defaultSeries;
            }
        }

        private static List<SeriesRelation> GetDatabaseSeriesRelations(string Token)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.SimpleTableName = "@CT_PF_OMSC";
            queryManager.SetSimpleResultFields("Code", "U_ManOrderSeriesId", "U_ProdOrderSeriesId");

            List<SeriesRelation> result = new List<SeriesRelation>();
            using (var rs = queryManager.ExecuteSimpleParameters(Token))
            {
                var recordCount = rs.RecordCount;
                if (recordCount == 0)
                    return result;
                for (int i = 0; i < recordCount; i++)
                {
                    // The field values are passed to SeriesRelation as they are read, without
                    // converting them to strings here.
                    result.Add(new SeriesRelation(rs.Fields.Item("Code").Value, rs.Fields.Item("U_ManOrderSeriesId").Value, rs.Fields.Item("U_ProdOrderSeriesId").Value));
                    rs.MoveNext();
                }
                return result;
            }
        }

        /// <summary>
        /// Saves to database.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <exception cref="Exception">
        /// Invalid form type.
        /// or
        /// Series relation for manufacturing order series with id {seriesRelation.ManufacturingOrderSeries} and production order series with id {seriesRelation.ProductionOrderSeries} could not be added.
        /// or
        /// Series relation for manufacturing order series with id {seriesRelation.ManufacturingOrderSeries} and production order series with id {seriesRelation.ProductionOrderSeries} could not be retrieved.
        /// or
        /// Series relation for manufacturing order series with id {seriesRelation.ManufacturingOrderSeries} and production order series with id {seriesRelation.ProductionOrderSeries} could not be updated.
        /// </exception>
        public static void SaveToDatabase(Form form)
        {
            try
            {
                if (form.TypeEx != "CT_PF_SrsConf")
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_InvalidFormError"));

                var items = form.Items;
                var item = items.Item("SeriesMtx");
                var matrix = item.Specific as Matrix;

                try
                {
                    // Copies the user's matrix edits into the SeriesData table first; without
                    // this, GetFormSeriesRelations would read the values loaded when the form
                    // opened.
                    matrix.FlushToDataSource();
                    foreach (var seriesRelation in GetFormSeriesRelations(form))
                    {
                        // A new configuration document is created for every row, so an Add on one
                        // row never reuses the object fetched for another.
                        ISeriesConfiguration seriesConfiguration = Core.Factory.UdoFactoryClass.CreateDocument("", Core.ObjectTypes.ManufacturingOrderSeriesConfiguration);

                        // An empty Code marks a row with no stored record yet, so it is added; a
                        // row with a Code is fetched by that key and updated. Rows with both
                        // series empty are skipped in either case.
                        if (String.IsNullOrEmpty(seriesRelation.Code))
                        {
                            //insert
                            if (!String.IsNullOrEmpty(seriesRelation.ManufacturingOrderSeries) || !String.IsNullOrEmpty(seriesRelation.ProductionOrderSeries))
                            {
                                seriesConfiguration.U_ManOrderSeriesId = seriesRelation.ManufacturingOrderSeries;
                                seriesConfiguration.U_ProdOrderSeriesId = seriesRelation.ProductionOrderSeries;

                                // A non-zero return means the Add failed. The loop stops at the
                                // first failing row, and this method opens no transaction, so rows
                                // handled before it stay written.
                                if (seriesConfiguration.Add() != 0)
                                {
                                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_SeriesRelationCouldNotBeAddedError", seriesRelation.ManufacturingOrderSeries, seriesRelation.ProductionOrderSeries));
                                }
                            }
                        }
                        else
                        {
                            //update
                            if (!String.IsNullOrEmpty(seriesRelation.ManufacturingOrderSeries) || !String.IsNullOrEmpty(seriesRelation.ProductionOrderSeries))
                            {
                                // The record is loaded first so that Update changes the existing
                                // record with this Code rather than writing a new one.
                                if (seriesConfiguration.GetByKey(seriesRelation.Code) != 0)
                                {
                                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_SeriesRelationCouldNotBeRetrievedError", seriesRelation.ManufacturingOrderSeries, seriesRelation.ProductionOrderSeries));
                                }

                                seriesConfiguration.U_ManOrderSeriesId = seriesRelation.ManufacturingOrderSeries;
                                seriesConfiguration.U_ProdOrderSeriesId = seriesRelation.ProductionOrderSeries;

                                if (seriesConfiguration.Update() != 0)
                                {
                                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("SeriesConfiguration_SeriesRelationCouldNotBeUpdatedError", seriesRelation.ManufacturingOrderSeries, seriesRelation.ProductionOrderSeries));
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when saving fails, so the next GetProductionOrderSeries call
                    // rereads the relations from the database instead of using the old cache.
                    ClearSynchronizationSeries();
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(matrix);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(item);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(items);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the Code, MorSeries and PorSeries columns of every SeriesData row, in row order,
        /// and releases the data source COM objects afterwards whether or not reading succeeds.
        /// </summary>
        private static List<SeriesRelation> GetFormSeriesRelations(Form form)
        {
            var ds = form.DataSources;
            var dataTables = ds.DataTables;
            var dataTable = dataTables.Item("SeriesData");
            var dataRows = dataTable.Rows;

            try
            {
                int rowCount = dataRows.Count;

                List<SeriesRelation> seriesRelations = new List<SeriesRelation>();
                for (int i = 0; i < rowCount; i++)
                {
                    var codeVal = dataTable.GetValue("Code", i);
                    var morSeriesVal = dataTable.GetValue("MorSeries", i);
                    var porSeriesVal = dataTable.GetValue("PorSeries", i);
                    seriesRelations.Add(new SeriesRelation(codeVal, morSeriesVal, porSeriesVal));
                }

                return seriesRelations;
            }
            finally
            {
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataRows);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataTable);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataTables);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(ds);
            }
        }

        #region Synchronization Series
        private static void ClearSynchronizationSeries()
        {
            SynchronizationSeries.Clear();
        }
        /// <summary>
        /// Cache from manufacturing-order series id to production-order series id, shared by all
        /// callers. It is filled only when empty and emptied only by SaveToDatabase.
        /// </summary>
        private static Dictionary<string, string> SynchronizationSeries = new Dictionary<string, string>();

        /// <summary>
        /// Returns the production-order series paired with morSeries, or the default series when
        /// there is no pairing. ProductionOrderDefaultSeries must hold a number (Initialize sets
        /// it), because every path, including the fallback, converts it with Convert.ToInt32.
        /// </summary>
        public static int GetProductionOrderSeries(string Token, string morSeries)
        {
            try
            {
                string productionOrderSeries = "";
                try
                {
                    // When no relations are saved, the cache stays empty, so every later call
                    // queries the database again.
                    if (SynchronizationSeries.Count == 0)
                    {
                        var dbSeries = GetDatabaseSeriesRelations(Token);
                        if (dbSeries.Count == 0)
                        {
                            // The cache is empty on this path, so the lookup below also returns
                            // the default.
                            productionOrderSeries = ProductionOrderDefaultSeries;
                        }
                        else
                        {
                            foreach (var series in dbSeries)
                            {
                                // A manufacturing-order series saved twice keeps the first
                                // relation read.
                                if (!SynchronizationSeries.ContainsKey(series.ManufacturingOrderSeries))
                                    SynchronizationSeries.Add(series.ManufacturingOrderSeries, series.ProductionOrderSeries);
                            }
                        }
                    }
                    if (SynchronizationSeries.ContainsKey(morSeries))
                    {
                        productionOrderSeries = SynchronizationSeries[morSeries];
                    }
                    else
                    {
                        productionOrderSeries = ProductionOrderDefaultSeries;
                    }
                    // Example: a cache holding "10" to "25" returns 25 for morSeries "10", while
                    // an unknown morSeries returns the default series converted to a number.
                    return Convert.ToInt32(productionOrderSeries);
                }
                catch
                {
                    // Any failure above, such as a failed query or a stored series that is not
                    // numeric, falls back to the default series.
                    return Convert.ToInt32(ProductionOrderDefaultSeries);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
    }
}

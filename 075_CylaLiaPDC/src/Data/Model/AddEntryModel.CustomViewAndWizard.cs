/*
 * Validates a production resource row and opens a manual weight-entry wizard for the current
 * resource. CustomViewSelectionAndValidation builds a query by text substitution, runs it
 * synchronously and checks the first row in turn: status, then active flag, then issue type.
 * ExecOpenWeightWizard checks that the user has a warehouse, reloads the product list, and adds a
 * ResourceRecord with fresh manual-record parameters to Resources. Whether or not that succeeds,
 * it then clears Resources and calls SaveResource. When AutoFetch is on, it keeps refreshing the
 * selected production order on a background task while IsDataFetch stays true.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.UI.Resources.Translations;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns an empty string when the row passes, otherwise a translated reason; any
        /// exception becomes its message, so callers always get a string.
        /// </summary>
        private string CustomViewSelectionAndValidation(int docEntry, int rscLineNum)
        {
            try
            {
                var query = QueryBase.GetQuery(Query.CustomViewSelectionAndValidation, BaseModel.Configuration.IsHana);
                // The placeholders are replaced with integer text, so only numerals enter the
                // query.
                query = query.Replace("@DocEntry", docEntry.ToString());
                query = query.Replace("@LineNum", rscLineNum.ToString());
                // Result blocks the calling thread until the query finishes.
                dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                if (result.Count > 0)
                {
                    string status = result.First.U_Status.Value;
                    // Only "ST" or "RL" pass; for example "CL" returns the wrong-status message
                    // before the later checks run.
                    if (!new[] { "ST", "RL" }.Contains(status))
                        return Translations.TileValidationWrongStatus;


                    // The comparison ignores case, so "y" also counts as active.
                    if (!((string)result.First.U_Active.Value).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        return Translations.TileValidationResoruceRowNotActive;

                    if (!((string)result.First.U_IssueType.Value).Equals("M", StringComparison.CurrentCultureIgnoreCase))
                        return Translations.TileValidationNotManualIssueType;
                    return String.Empty;
                }

                // Reached only when the query returned no rows.
                return Translations.TileValidationNoMOR;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public async void ExecOpenWeightWizard(object param)
        {
            // Cleared before anything else, so it stays empty if the method returns early.
            this.TileSource = String.Empty;
                try
                {
                    // The null-conditional chain yields null when no row or warehouse comes back,
                    // which the whitespace check below also rejects.
                    var warehouse = BaseModel.AppEngineClient.Queries.GetCustomQuerySingleItem<dynamic>(User.UsermodelQuery(BaseModel.Configuration.IsHana))?.Warehouse?.Trim();
                    if (String.IsNullOrWhiteSpace(warehouse))
                    {
                        MessageBox.Show(Translations.UserDoesntHaveSetWarehouse);
                        return;
                    }
                    ResourceDataSource = await Product.UpdateItemList(ResourceId);
                    CheckProductData(ResourceDataSource);
                    ManualInputBtnSaveVisible = true;

                    var rsrc = MachineModel.Create(BaseModel.AppEngineClient.Queries.GetModelById<BO_RS_OVERVIEW>(ResourceId));
                    ResourceRecord resourceRecord;
                    // A null param and a param of -1 both give -1.
                    if (param == null || CylaLia.PDC.Core.Util.GetInt(param) == -1)
                        resourceRecord = new ResourceRecord(rsrc, BaseModel.UserData, -1);
                    else
                        resourceRecord = new ResourceRecord(rsrc, BaseModel.UserData, CylaLia.PDC.Core.Util.GetInt(param));

                    resourceRecord.ManualProdRecord = ManualProdRecordParameters.Create();
                    resourceRecord.ManualProdRecordResultList = ManualProdRecordResult.Create();

                    this.Resources.Add(resourceRecord);
                }
                catch (Exception ex)
                {
                    var exceptionMsg = ex.Message;
                    // The text before "[included" is kept; if it mentions "barcode" in any case,
                    // the translated uniqueness message replaces it.
                    if (exceptionMsg.Contains("[included object]"))
                    {
                        var innerExceptionMsg = exceptionMsg.Substring(0, exceptionMsg.IndexOf("[included"));
                        if(innerExceptionMsg.ToLower().Contains("barcode"))
                            exceptionMsg =Translations.BarcodeIsNotUnique;
                        else
                            exceptionMsg = innerExceptionMsg;

                    }
                    ProductModel.UnitsMsr = String.Empty;
                    MessageBox.Show(exceptionMsg);
                }

            // Runs after the try and catch, so it also runs when the wizard setup failed.
            Resources.Clear();
            // docEntry is null when there is no order selector.
            var docEntry = MdiContainer.Current.ProductionOrderSelector != null
                               ? MdiContainer.Current.ProductionOrderSelector.SelectionResult.Id
                               : null;

            SaveResource();

            if (AppSettings.Current.AutoFetch)
            {
                IsDataFetch = true;
                // IsDataFetch is checked before each pass, so setting it false stops the loop
                // after the current sleep.
                await Task.Run(() =>
                {
                    while (IsDataFetch)
                    {
                        try
                        {


                            // If no order matches docEntry, First throws; the empty catch ignores
                            // it and the loop continues.
                            DMIContext.Current
                              .UpdateEntry(MdiContainer.Current.ProductionOrderSelector.ProductionOrders.First(prodOrder => prodOrder.DocEntry == docEntry), true);

                        }
                        catch (Exception ex)
                        { }

                        // 1000 * 60 * 2 = 120000 ms, a two-minute wait between refreshes.
                        System.Threading.Thread.Sleep(1000 * 60 * 2);
                    }
                });
            }

        }
    }
}

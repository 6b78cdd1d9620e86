/*
 * Reads stock counting data and related warehouse settings from the database for the WMS API. Each
 * method builds a fresh QueryManager in one of two ways: it takes a named query text from
 * WMSAPIResourceManager, picking the variant for the database type set by _isHana, or it runs a
 * simple single-table lookup built from a table name, result fields and where fields. The method
 * then binds its arguments, executes with the caller's token, and turns the recordset into a
 * scalar, a flag, a list or a raw recordset. Instances share no state beyond the _isHana flag
 * fixed in the constructor and a static logger. Methods that return a CTRecordset hand it over
 * unread; every other method disposes its recordset in a using block before returning.
 */
using CylaLia.WMS.API.Services.InventoryCounting;
using NLog;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Queries.InventoryCounting
{
    public class InventoryCountingQueries
    {
        /// <summary>
        /// Passed as the first argument of every GetResource call, so one instance always reads the
        /// query variants for a single database type; simple-table lookups do not use it.
        /// </summary>
        private bool _isHana;
        /// <summary>
        /// Static and shared by all instances; only RunQuery writes to it, when its query throws.
        /// </summary>
        private static Logger _log = LogManager.GetLogger("InventoryCountingQueries");
        public InventoryCountingQueries(bool isHana)
        {
            _isHana = isHana;
        }
        /// <summary>
        /// Returns the recordset positioned at its start and still open, so the caller reads the
        /// rows and disposes it, as GetStockCountingOpenHeadersCount does with its own recordset.
        /// </summary>
        public Core2.DI.Database.CTRecordset GetExistingSAPStockCountingData(string token, string inventoryCountingWMSCode)
        {
            Core2.DI.Database.QueryManager qm = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "ExistingSAPStockCounting")

            };
            qm.AddParameter("WMSCode", inventoryCountingWMSCode);
            return qm.Execute(token);
        }

        /// <summary>
        /// Binds both the WMS code and maxCount by name; how MaxCount limits or filters rows is
        /// decided entirely by the resource query text, and the recordset goes back to the caller
        /// unread.
        /// </summary>
        public Core2.DI.Database.CTRecordset GetOINCWithFreeCapacity(string token, string inventoryCountingWMSCode, int maxCount)
        {
            Core2.DI.Database.QueryManager qm = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "OINCWithFreeCapacity")

            };
            qm.AddParameter("WMSCode", inventoryCountingWMSCode);
            qm.AddParameter("MaxCount", maxCount);
            return qm.Execute(token);
        }

        /// <summary>
        /// Chooses between two resource queries on isPFInstalled, and only the ItemDetailsPF
        /// variant receives includePickAlloc. The itemCode parameter is added after the branch, so
        /// both variants must declare it.
        /// </summary>
        public Core2.DI.Database.CTRecordset GetItemDetails(string token, string itemCode, bool includePickAlloc, bool isPFInstalled)
        {
            Core2.DI.Database.QueryManager qm = new Core2.DI.Database.QueryManager();
            if (isPFInstalled)
            {
                qm.CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "ItemDetailsPF");
                // bool.ToString binds the flag as the text True or False rather than as a boolean
                // value.
                qm.AddParameter("includePickAlloc", includePickAlloc.ToString());
            }
            else
            {
                qm.CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "ItemDetails");
            }
            qm.AddParameter("itemCode", itemCode);
            return qm.Execute(token);

        }
        /// <summary>
        /// Matches open stock counting headers by name rather than by WMS code and returns the open
        /// recordset to the caller.
        /// </summary>
        public Core2.DI.Database.CTRecordset GetStockCountingOpenHeadersByName(string token, string name)
        {
            Core2.DI.Database.QueryManager qm = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "StockCountingWMSListByName")

            };
            qm.AddParameter("HeaderName", name);

            return qm.Execute(token);
        }
        /// <summary>
        /// Counts headers by running the by-code query and reading RecordCount, then disposes the
        /// recordset before returning; a code with no open headers yields 0.
        /// </summary>
        public int GetStockCountingOpenHeadersCount(string token, string inventoryCountingWMSCode)
        {
            int result = 0;

            using (var recordSet = GetStockCountingOpenHeadersByCode(token, inventoryCountingWMSCode))
            {
                result = recordSet.RecordCount;
            }

            return result;
        }
        /// <summary>
        /// Private helper used only by GetStockCountingOpenHeadersCount, which takes care of
        /// disposing the result.
        /// </summary>
        private Core2.DI.Database.CTRecordset GetStockCountingOpenHeadersByCode(string token, string inventoryCountingWMSCode)
        {
            Core2.DI.Database.QueryManager qm = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "StockCountingWMSListByCode")

            };
            qm.AddParameter("WMSCode", inventoryCountingWMSCode);

            return qm.Execute(token);
        }
        /// <summary>
        /// Simple lookup of U_WMSCode in OIQR for the given DocEntry; only the first field of the
        /// first row is read, and an empty string comes back when no posting matches.
        /// </summary>
        public string GetInventoryCountingWMSCodeFromInventoryPosting(string token, int inventoryPostingDocEntry)
        {
            string wmsCode = string.Empty;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OIQR";
            queryManager.SetSimpleResultFields("U_WMSCode");
            queryManager.SetSimpleWhereFields("DocEntry");

            using (var recordSet = queryManager.ExecuteSimpleParameters(token, inventoryPostingDocEntry))
            {
                if (recordSet.RecordCount > 0)
                {
                    wmsCode = recordSet.Fields.Item(0).Value;
                }
            }
            return wmsCode;
        }
        /// <summary>
        /// Any row returned by the resource query counts as a match, so the result is true for one
        /// or more rows and false for none.
        /// </summary>
        public bool SUExistsInStockCounting(string token, string suCode)
        {
            bool s = false;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "CheckIfSUExistsInStockCounting")

            };
            queryManager.AddParameter("SUCode", suCode);
            using (var cTRecordset = queryManager.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = true;
                }
            }
            return s;

        }
        /// <summary>
        /// Checks the storage unit table for a row whose U_Code equals suCode, selecting that same
        /// column, and reduces the result to whether at least one row came back.
        /// </summary>
        public bool SUExists(string token, string suCode)
        {
            bool s = false;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OSTU";
            queryManager.SetSimpleResultFields("U_Code");
            queryManager.SetSimpleWhereFields("U_Code");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, suCode))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = true;
                }
            }
            return s;

        }
        /// <summary>
        /// Same lookup on U_Code as SUExists, but returns the row's Code column, or an empty string
        /// when no unit matches.
        /// </summary>
        public string GetKeyFromSU(string token, string suCode)
        {
            string s = string.Empty;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OSTU";
            queryManager.SetSimpleResultFields("Code");
            queryManager.SetSimpleWhereFields("U_Code");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, suCode))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = cTRecordset.Fields.Item(0).Value;
                }
            }
            return s;

        }
        /// <summary>
        /// Returns U_SSCC for the unit code; an empty string means either no matching unit or
        /// whatever value the first row holds.
        /// </summary>
        public string GetSSCCFromSU(string token, string suCode)
        {
            string s = string.Empty;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OSTU";
            queryManager.SetSimpleResultFields("U_SSCC");
            queryManager.SetSimpleWhereFields("U_Code");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, suCode))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = cTRecordset.Fields.Item(0).Value;
                }
            }
            return s;

        }
        /// <summary>
        /// Reverse of GetSSCCFromSU: searches by U_SSCC and returns U_Code, or an empty string when
        /// nothing matches.
        /// </summary>
        public string GetSUFromSSCC(string token, string sscc)
        {
            string s = string.Empty;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OSTU";
            queryManager.SetSimpleResultFields("U_Code");
            queryManager.SetSimpleWhereFields("U_SSCC");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, sscc))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = cTRecordset.Fields.Item(0).Value;
                }
            }
            return s;

        }
        /// <summary>
        /// The where fields are listed as entry then type, and the values are passed in that same
        /// order (trgDocEnt, trgDocType), which is the reverse of the method's parameter order;
        /// swapping either list would pair each value with the wrong column.
        /// </summary>
        public string GetKeyFromInventoryRegister(string token, int trgDocType, int trgDocEnt)
        {
            string s = string.Empty;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OIRG";
            queryManager.SetSimpleResultFields("Code");
            queryManager.SetSimpleWhereFields("U_TrgDocEnt", "U_TrgDocType");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, trgDocEnt, trgDocType))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = cTRecordset.Fields.Item(0).Value;
                }
            }
            return s;
        }
        /// <summary>
        /// Finds the batch row in OBTN by item code and batch number (DistNumber) and returns its
        /// AbsEntry, or 0 when no batch matches.
        /// </summary>
        public int GetAbsEntryFromBatch(string token, string itemCode, string batchNumber)
        {
            int s = 0;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OBTN";
            queryManager.SetSimpleResultFields("AbsEntry");
            queryManager.SetSimpleWhereFields("ItemCode", "DistNumber");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, itemCode, batchNumber))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = cTRecordset.Fields.Item(0).Value;
                }
            }
            return s;
        }
        /// <summary>
        /// Same as GetAbsEntryFromBatch but against OSRN, with the serial number matched on
        /// DistNumber; 0 means not found.
        /// </summary>
        public int GetAbsEntryFromSerial(string token,string itemCode,string serialNumber)
        {
            int s = 0;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OSRN";
            queryManager.SetSimpleResultFields("AbsEntry");
            queryManager.SetSimpleWhereFields("ItemCode", "DistNumber");
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, itemCode, serialNumber))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = cTRecordset.Fields.Item(0).Value;
                }
            }
            return s;
        }
        /// <summary>
        /// binAbs arrives as a string and is passed as the value for the AbsEntry where field; the
        /// BinCode of the first match is returned, or an empty string if none.
        /// </summary>
        public string GetBinCodeFromBinAbs(string token,string binAbs)
        {
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OBIN";
            queryManager.SetSimpleResultFields("BinCode");
            queryManager.SetSimpleWhereFields("AbsEntry");
            string binCode = string.Empty;
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, binAbs))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    binCode = cTRecordset.Fields.Item(0).Value;
                }
            }
            return binCode;
        }
        public bool GetMarkLineAsCountedOption(string token)
        {
            bool result = false;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OCCT";
            queryManager.SetSimpleResultFields("U_Value");
            queryManager.SetSimpleWhereFields("U_Key");
            string resultString = string.Empty;
            // The settings key is a fixed literal here, so the lookup always reads the same
            // configuration entry.
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, "StockCountingAfterUpdateLineMarkAsCounted"))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    resultString = cTRecordset.Fields.Item(0).Value;
                    if (!string.IsNullOrEmpty(resultString))
                    {
                        result = bool.Parse(resultString);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Walks every row of the resource query, reads the Code column by name and advances with
        /// MoveNext; no rows gives an empty list rather than null.
        /// </summary>
        public List<string> GetOpenWMSStockCountings(string token)
        {
            List<string> results = new List<string>();
            Core2.DI.Database.QueryManager qm = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "StockCountingWMSList")

            };

            using (var recordSet = qm.Execute(token))
            { 
                int resultCount = recordSet.RecordCount;
                if(resultCount == 0)
                {
                    return results;
                }
                // The loop runs exactly RecordCount times and calls MoveNext after each read, so
                // three rows produce three codes in recordset order.
                for (int i = 0; i < resultCount; i++)
                {
                    string wmsCode = recordSet.Fields.Item("Code").Value;
                    results.Add(wmsCode);
                    recordSet.MoveNext(); 
                }
            }
            return results;
        }
        /// <summary>
        /// Calls a resource-held procedure to resolve a serial to its system number within the
        /// given WMS code, warehouse and bin, returning -1 when no row comes back.
        /// </summary>
        public int GetSysNumberForSerial(string token, string ItemCode, string serialNumber, string MfnSerial, string LotNumber, string WMSCode, string Whs, int BinAbs)
        {
            int result = -1;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();

            // Null is turned into an empty string so the parameter is bound with a value rather
            // than null; an already empty string is left unchanged.
            if (string.IsNullOrEmpty(MfnSerial))
            {
                MfnSerial = string.Empty;
            }

            // Same normalisation for the lot number, so both optional values reach the query as
            // empty text when not supplied.
            if (string.IsNullOrEmpty(LotNumber))
            {
                LotNumber = string.Empty;
            }
            queryManager.CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "SP_GetSysNumberForSerial");           
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("DistNumber", serialNumber);
            queryManager.AddParameter("MfnSerial", MfnSerial);
            queryManager.AddParameter("LotNumber", LotNumber);
            queryManager.AddParameter("WMSCode", WMSCode);
            queryManager.AddParameter("Whs", Whs);
            queryManager.AddParameter("BinAbs", BinAbs);

            using (var cTRecordset = queryManager.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    // Only the first field of the first row is used; the cast expects a value
                    // convertible to int.
                    result = (int) cTRecordset.Fields.Item(0).Value;
                }
            }
            return result;
        }
        /// <summary>
        /// Builds one SUContent per row, reading the five columns by name and converting Quantity
        /// to decimal; a unit with no content returns an empty list.
        /// </summary>
        public List<Model.SUContent> GetSUContent(string token, string suCode)
        {
            List<Model.SUContent> list = new List<Model.SUContent>();
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "SUContent")

            };
            queryManager.AddParameter("SUCode", suCode);
            using (var cTRecordset = queryManager.Execute(token))
            {
                int num = cTRecordset.RecordCount;
                for (int index = 0; index < num; index++)
                {
                    Model.SUContent sUContent = new Model.SUContent
                    {
                        ItemCode = cTRecordset.Fields.Item("ItemCode").Value,
                        ManageType = cTRecordset.Fields.Item("ManageType").Value,
                        ItemType = cTRecordset.Fields.Item("ItemType").Value,
                        DistNumber = cTRecordset.Fields.Item("DistNumber").Value,
                        Quantity = (decimal)cTRecordset.Fields.Item("Quantity").Value
                    };
                    list.Add(sUContent);
                    // MoveNext is needed after each mapping, otherwise every iteration would read
                    // the first row again.
                    cTRecordset.MoveNext();
                }
            }
            return list;
        }
        /// <summary>
        /// Returns true when the resource query finds at least one row for this item, warehouse and
        /// bin under the given WMS code; the query text defines what counts as another counting.
        /// </summary>
        public bool CheckIfItemExistsInAnotherStockCounting(string token, string itemCode, string whs, string binAbs, string wMSCode)
        {
            bool s = false;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "StockCountingCheckIfItemExists")

            };
            queryManager.AddParameter("WMSCode", wMSCode);
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("WhsCode", whs);
            // A null or empty bin is bound as the text -1, so BinAbsEntry always carries a value
            // when the item is counted without a bin.
            if (string.IsNullOrEmpty(binAbs))
            {
                binAbs = "-1";
            }
            queryManager.AddParameter("BinAbsEntry", binAbs);
            using (var cTRecordset = queryManager.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = true;
                }
            }
            return s;

        }
        /// <summary>
        /// Binds the item, the serial system number (as returned by GetSysNumberForSerial), the
        /// warehouse code from wnsCode and the bin, and reports whether any row comes back.
        /// </summary>
        public bool SerialNumberExistsWithQtyOnLocationAndBin(string token, string itemCode, int sysNumber, string wnsCode, int binAbs)
        {
            bool s = false;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "StockCountingCheckSerial")

            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("SysNumber", sysNumber);
            queryManager.AddParameter("WhsCode", wnsCode);
            queryManager.AddParameter("BinAbs", binAbs);
            using (var cTRecordset = queryManager.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    s = true;
                }
            }
            return s;

        }
        /// <summary>
        /// Reads SriUniqFld from OADM with no where fields, using the first row returned. A missing
        /// row or empty value leaves None; otherwise Enum.Parse maps the text by member name or
        /// numeric value and throws ArgumentException for text that matches neither.
        /// </summary>
        public Model.SAPUniqueSerialNumbersByEnum GetSAPUniqueSerialNumbersBy(string token)
        {
            Model.SAPUniqueSerialNumbersByEnum returnValue = Model.SAPUniqueSerialNumbersByEnum.None;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OADM";
            queryManager.SetSimpleResultFields("SriUniqFld");
            string result = string.Empty;
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    result = cTRecordset.Fields.Item(0).Value;
                    if (!string.IsNullOrEmpty(result))
                    {
                        returnValue = (Model.SAPUniqueSerialNumbersByEnum)Enum.Parse(typeof(Model.SAPUniqueSerialNumbersByEnum), result);
                    }
                }
            }
            return returnValue;

        }
        /// <summary>
        /// Returns the first field of the first row as a decimal, or 0 when the item has no row for
        /// that bin.
        /// </summary>
        public decimal GetItemQtyInBin(string token, string itemCode, int binAbsEntry)
        {
            decimal result = default(decimal);
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "ItemQtyInBin")

            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("AbsEntry", binAbsEntry);
            using (var cTRecordset = queryManager.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    result = (decimal)cTRecordset.Fields.Item(0).Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Same settings pattern as GetMarkLineAsCountedOption with the ManagerEnableDimensionsSQL
        /// key: missing or empty gives false, and non-boolean text throws.
        /// </summary>
        public bool AreDimensionsEnabled(string token)
        {
            bool result = false;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OCCT";
            queryManager.SetSimpleResultFields("U_Value");
            queryManager.SetSimpleWhereFields("U_Key");
            string resultString = string.Empty;
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, "ManagerEnableDimensionsSQL"))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    resultString = cTRecordset.Fields.Item(0).Value;
                    if (!string.IsNullOrEmpty(resultString))
                    {
                        result = bool.Parse(resultString);
                    }
                }
            }
            return result;
        }
        public string GetDimensionQuery(string token, CylaLia.Tools.Documents.TransactionWMS transactionWMS, Dimensions.DimensionsTypeEnum dimensionsTypeEnum)
        {
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_OCCT";
            queryManager.SetSimpleResultFields("U_Value");
            queryManager.SetSimpleWhereFields("U_Key");
            string result = string.Empty;
            // The key must match the U_Key stored in settings exactly, so renaming either enum
            // member changes which setting is read.
            string keySettingsValue = PreparigKeySettingsValue(transactionWMS, dimensionsTypeEnum);
            using (var cTRecordset = queryManager.ExecuteSimpleParameters(token, keySettingsValue))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    result = cTRecordset.Fields.Item(0).Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Joins a fixed prefix with both enum names; a transaction member A and a dimension type B
        /// give the key DimensionsSQLAB. An undefined enum value would contribute its number
        /// instead of a name.
        /// </summary>
        private string PreparigKeySettingsValue(CylaLia.Tools.Documents.TransactionWMS transactionWMS, Dimensions.DimensionsTypeEnum dimensionsTypeEnum)
        {
            return "DimensionsSQL" + transactionWMS.ToString() + dimensionsTypeEnum.ToString();
        }

        /// <summary>
        /// Runs caller-supplied SQL text unchanged and returns the first field of the first row as
        /// a string. The token comes second here, unlike the other methods. Any exception is logged
        /// and turned into an empty string, so callers cannot tell a failure from an empty result.
        /// </summary>
        public string RunQuery(string query, string Token)
        {
            string s = string.Empty;
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager();
            queryManager.CommandText = query;
            try
            {
                using (var cTRecordset = queryManager.Execute(Token))
                {
                    if (cTRecordset.RecordCount > 0)
                    {
                        // The cast expects the first column to hold text; a value of another type
                        // raises an exception, which the catch below turns into an empty string.
                        s = (string)cTRecordset.Fields.Item(0).Value;
                    }
                }
            }
            catch(Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
                     
            return s;
        }

        /// <summary>
        /// Binds the document, item, warehouse, bin and the five costing codes plus project code,
        /// then collects one line number per returned row; an empty result gives an empty list.
        /// </summary>
        internal IEnumerable<int> GetRowsToUpdateDimensions(string token, int docEntry, string itemCode, string whsCode, int binEntry, InventoryCountingDimensions dimensions)
        {
            Core2.DI.Database.QueryManager queryManager = new Core2.DI.Database.QueryManager
            {
                CommandText = Resources.WMSAPIResourceManager.GetResource(_isHana, "StockCountingDimensionsRowsToUpdate")

            };
            queryManager.AddParameter("DocEntry", docEntry);
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("WhsCode", whsCode);
            queryManager.AddParameter("BinEntry", binEntry);
            queryManager.AddParameter("OcrCode", dimensions.CostingCode);
            queryManager.AddParameter("OcrCode2", dimensions.CostingCode2);
            queryManager.AddParameter("OcrCode3", dimensions.CostingCode3);
            queryManager.AddParameter("OcrCode4", dimensions.CostingCode4);
            queryManager.AddParameter("OcrCode5", dimensions.CostingCode5);
            queryManager.AddParameter("ProjCode", dimensions.ProjectCode);
            List<int> results = new List<int>();

            using (var cTRecordset = queryManager.Execute(token))
            {
                int resultCount = cTRecordset.RecordCount;
                if (resultCount > 0)
                {

                    for (int i = 0; i < resultCount; i++)
                    {
                        int lineNo = (int)cTRecordset.Fields.Item("rn").Value - 1;
                        results.Add(lineNo);
                        cTRecordset.MoveNext();
                    }
                }
            }
            return results;

        }
    }
}

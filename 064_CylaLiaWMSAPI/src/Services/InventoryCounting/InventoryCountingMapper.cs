/*
 * Moves inventory counting data between the WMS user-defined tables for counting headers and
 * lines, the in-memory cache object, and the SAP inventory counting documents. Load reads the
 * header by the WMS code given to the constructor and reads every line whose WMS code column
 * matches; when there is no header it builds a new one. Save writes the cache back. It updates the
 * header, copies the header's WMS code onto all lines, updates or adds lines by Code and DbAction,
 * then deletes the lines marked for deletion. UpdateOriginalData merges one cache into another,
 * and the SAP methods link counting documents to the WMS code through U_WMSCode.
 */
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    /// <summary>
    /// Each mapper instance is bound to one WMS counting code. Load and
    /// SetWMSCodeToSAPInventoryCounting use that code, while Save uses the code held in the cache's
    /// header.
    /// </summary>
    public class InventoryCountingMapper : IBaseCacheMapper<InventoryCountingCacheObject>
    {
        private string InventoryCountingWMSCode;

        public InventoryCountingMapper(string inventoryCountingWMSCode)
        {
            this.InventoryCountingWMSCode = inventoryCountingWMSCode;
        }

        /// <summary>
        /// Fills the cache in place, replacing both HeaderInformation and DocumentLines. An unknown
        /// code still gives a header, with status "new" and no name.
        /// </summary>
        public void Load(string token, InventoryCountingCacheObject cache)
        {
            IInventoryCountingHeader iInventoryCountingHeader = null;
            iInventoryCountingHeader = (CylaLia.Core2.CoreManager.GetUDO(token, "CT_WMS_OINC") as IInventoryCountingHeader);
            bool headerFound = false;
            try
            {
                // GetByKey throws when no row has this code. The catch below turns only that one
                // case into "not found".
                iInventoryCountingHeader.GetByKey(InventoryCountingWMSCode);
                headerFound = true;
            }
            catch (Exception ex)
            {
                // A missing header is recognised only by this exact exception message, compared
                // without regard to case. Any other failure is rethrown to the caller.
                if (ex.Message.Equals("Sequence contains no elements", StringComparison.InvariantCultureIgnoreCase))
                {
                    headerFound = false;
                }
                else
                {
                    throw ex;
                }
            }
            if (headerFound)
            {
                cache.HeaderInformation = HeaderUdoToModel(iInventoryCountingHeader);
            }
            else
            {
                cache.HeaderInformation = CreateNewHeader(InventoryCountingWMSCode);
            }
            // Lines are looked up by the method's WMS code, not by the code in the loaded header,
            // so they load even when the header row is missing.
            List<IInventoryCountingLines> IInventoryCountingLines = GetInventoryCountingLinesFromDB(token, InventoryCountingWMSCode);

            var scl = new List<StockCountingLine>();
            if (IInventoryCountingLines != null)
                foreach (IInventoryCountingLines baseLine in IInventoryCountingLines)
                {
                    var line = LineUdoToModel(baseLine);
                    scl.Add(line);
                }
            cache.DocumentLines = scl;
        }

        /// <summary>
        /// Gets every SAP counting document whose U_WMSCode equals the given code, fetching each
        /// one in full through the counting service, one call per code.
        /// </summary>
        public List<BaseLayer.DI.InventoryCounting> GetInvetoryCountingExistingDocuments(string Token, string inventoryCountingWMSCode)
        {
            List<BaseLayer.DI.InventoryCounting> results = new List<BaseLayer.DI.InventoryCounting>();
            GetSAPCountingCodes(Token, inventoryCountingWMSCode).ForEach(code => results.Add(GetSapInventoryObject(Token, code)));
            return results;
        }

        /// <summary>
        /// The docEntry string comes from GetSAPCountingCodes. int.Parse throws FormatException if
        /// it is not an integer.
        /// </summary>
        private BaseLayer.DI.InventoryCounting GetSapInventoryObject(string token, string docEntry)
        {
            var type = CylaLia.Core2.Connection.ConnectionManager.GetCompany(token).GetCompanyService();
            var businessService = (dynamic)type.GetBusinessService(BaseLayer.DI.ServiceTypes.InventoryCountingsService);
            var parameters = (dynamic)businessService.GetDataInterface(CylaLia.BaseLayer.DI.InventoryCountingsServiceDataInterfaces.icsInventoryCountingParams);
            parameters.DocumentEntry = int.Parse(docEntry);
            return businessService.Get(parameters);
        }

        /// <summary>
        /// Fetches the SAP counting document by its entry number, stamps this mapper's WMS code
        /// into U_WMSCode, and sends the update through the counting service. The company service
        /// object is disposed in the finally block.
        /// </summary>
        public void SetWMSCodeToSAPInventoryCounting(string Token, string docEntry)
        {

            var type = CylaLia.Core2.Connection.ConnectionManager.GetCompany(Token).GetCompanyService();
            var businessService = (dynamic)type.GetBusinessService(BaseLayer.DI.ServiceTypes.InventoryCountingsService);
            BaseLayer.DI.InventoryCounting businessObject = null;
            try
            {
                var parameters = (dynamic)businessService.GetDataInterface(CylaLia.BaseLayer.DI.InventoryCountingsServiceDataInterfaces.icsInventoryCountingParams);
                parameters.DocumentEntry = int.Parse(docEntry);

                businessObject = businessService.Get(parameters);
                if (businessObject != null)
                    businessObject.UserFields.Item("U_WMSCode").Value = InventoryCountingWMSCode;
            }
            finally
            {
                businessService.Update(businessObject);
                ((IDisposable)type).Dispose();
            }
        }

        /// <summary>
        /// Reads the Code column of OINC for rows whose U_WMSCode equals the parameter. Rows are
        /// walked by count with MoveNext, so the list keeps the order of the recordset.
        /// </summary>
        private List<string> GetSAPCountingCodes(string Token, string inventoryCountingWMSCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OINC";
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            queryManager.SetSimpleWhereFields(new string[] { "U_WMSCode" });
            List<string> resultIds = new List<string>();
            using (var recordSet = queryManager.ExecuteSimpleParameters(Token, inventoryCountingWMSCode))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    resultIds.Add(recordSet.Fields.Item(0).Value);
                    recordSet.MoveNext();
                }
            }
            return resultIds;
        }

        /// <summary>
        /// Same query pattern as GetSAPCountingCodes, but against the line table and its
        /// U_InventoryCountingWMSCode column. Each value is turned into a string so it can be used
        /// as a UDO key.
        /// </summary>
        private List<string> GetInventoryCountingLinesIdsFromDB(string Token, string inventoryCountingWMSCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_WMS_INC1";
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            queryManager.SetSimpleWhereFields(new string[] { "U_InventoryCountingWMSCode" });
            List<string> resultIds = new List<string>();
            using (var recordSet = queryManager.ExecuteSimpleParameters(Token, inventoryCountingWMSCode))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    resultIds.Add(recordSet.Fields.Item(0).Value.ToString());
                    recordSet.MoveNext();
                }
            }
            return resultIds;
        }

        /// <summary>
        /// Each line key gets its own UDO instance, because one instance holds only one loaded row.
        /// If no key matches, the result is an empty list, not null.
        /// </summary>
        public List<IInventoryCountingLines> GetInventoryCountingLinesFromDB(string Token, string inventoryCountingWMSCode)
        {
            List<IInventoryCountingLines> tmp = new List<IInventoryCountingLines>();
            List<string> ids = GetInventoryCountingLinesIdsFromDB(Token, inventoryCountingWMSCode);
            foreach (string Id in ids)
            {
                IInventoryCountingLines baseLine = CoreManager.GetUDO(Token, "CT_WMS_INC1") as IInventoryCountingLines;
                ((IUDOBean)baseLine).GetByKey(Id);
                if (baseLine != null)
                    tmp.Add(baseLine);
            }
            return tmp;
        }

        /// <summary>
        /// The header must already exist: an unknown header code throws rather than being added. A
        /// null HeaderInformation skips the header step but lines are still processed.
        /// </summary>
        public bool Save(string token, InventoryCountingCacheObject cache)
        {
            bool result = true;

            IInventoryCountingHeader iInventoryCountingHeader = null;
            if (cache.HeaderInformation != null)
            {
                iInventoryCountingHeader = (CylaLia.Core2.CoreManager.GetUDO(token, "CT_WMS_OINC") as IInventoryCountingHeader);
                bool headerFound = false;
                try
                {
                    iInventoryCountingHeader.GetByKey(cache.HeaderInformation.InventoryCountingWMSCode);
                    headerFound = true;
                }
                catch (Exception ex)
                {
                    if (ex.Message.Equals("Sequence contains no elements", StringComparison.InvariantCultureIgnoreCase))
                    {
                        headerFound = false;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                               
                // HeaderFill also rewrites Code and parses the status string, so an invalid status
                // fails here before any line is written.
                if (headerFound)
                {
                    iInventoryCountingHeader = HeaderFill(iInventoryCountingHeader, cache.HeaderInformation);
                    iInventoryCountingHeader.Update();
                }
                else
                {
                    throw new Exception("WMS Inventory Counting Header not found.");
                }
            }

            // Runs before the line loop, so added and updated lines get the header's current code.
            // Example: if the header code is "IC-7", every line gets InventoryCountingWMSCode
            // "IC-7" before LineFill copies it to the UDO.
            SetHeaderWMSCodeForLines(cache);
            if (cache.DocumentLines != null)
            {
                IInventoryCountingLines iInventoryCountingLine = null;
                // One UDO instance is reused for every line. Each update reloads it with GetByKey,
                // and each add overwrites all mapped fields with LineFill.
                iInventoryCountingLine = (CylaLia.Core2.CoreManager.GetUDO(token, "CT_WMS_INC1") as IInventoryCountingLines);

                // Code at or below zero means the line has no database key yet, so it is added. A
                // positive Code is written only when DbAction is Update. Example: Code 0 is added,
                // Code 15 with Update is updated, and Code 15 with None is skipped.
                foreach (var item in cache.DocumentLines.Where(x=>x.Code<=0 ||x.DbAction== BaseDbAction.Update))
                {                   
                    if (item.Code > 0)
                    {
                        if (item.DbAction == BaseDbAction.Update)
                        {
                            ((IUDOBean)iInventoryCountingLine).GetByKey(item.Code.ToString());    
                            iInventoryCountingLine = LineFill(iInventoryCountingLine, item);
                            ((IUDOBean)iInventoryCountingLine).Update();
                            item.DbAction = BaseDbAction.None;
                        }                           
                    }
                    else
                    {
                        iInventoryCountingLine = LineFill(iInventoryCountingLine, item);
                        ((IUDOBean)iInventoryCountingLine).Add();
                        // Stores the key the database assigned to the new row. A later Save then
                        // sees Code > 0 and does not add it again.
                        item.Code = Convert.ToInt32(((IUDOBean)iInventoryCountingLine).GetLastObjectCode());
                    }
                }

                // Deletes run after adds and updates. RemoveAll then drops the same lines from the
                // cache, so they are not deleted twice.
                foreach (var item in cache.DocumentLines.Where(x => x.DbAction == BaseDbAction.Delete))
                {
                    RemoveStocktakingLineFromDB(token, item);
                }
                cache.DocumentLines.RemoveAll(x => x.DbAction == BaseDbAction.Delete);
            }

            return result;
        }

        /// <summary>
        /// Uses a fresh UDO to load the row by the line's Code and delete it.
        /// </summary>
        private void RemoveStocktakingLineFromDB(string token, StockCountingLine item)
        {
            IUDOBean iUDObject = (IUDOBean)(CoreManager.GetUDO(token, "CT_WMS_INC1") as IInventoryCountingLines);
            iUDObject.GetByKey(item.Code.ToString());
            iUDObject.Delete();
        }


        /// <summary>
        /// Writes the header's WMS code onto every line. It does nothing when either the header or
        /// the line list is null.
        /// </summary>
        private void SetHeaderWMSCodeForLines(InventoryCountingCacheObject cache)
        {
            if (cache.HeaderInformation != null && cache.DocumentLines != null)
            {
                string wmsCode = cache.HeaderInformation.InventoryCountingWMSCode;
                // All is used only to visit each element. Its lambda always returns true, so the
                // walk never stops early.
                cache.DocumentLines.All(c => { c.InventoryCountingWMSCode = wmsCode; return true; });
            }
        }

        /// <summary>
        /// Merges inCache into outCache. Header fields are copied, and each incoming line updates
        /// its matching line or is appended. Lines in outCache with no incoming match are kept,
        /// except those already marked Delete.
        /// </summary>
        public void UpdateOriginalData(InventoryCountingCacheObject inCache, InventoryCountingCacheObject outCache)
        {
            if (inCache == null || outCache == null) return;
            if (inCache.HeaderInformation != null)
            {
                if (outCache.HeaderInformation == null)
                    outCache.HeaderInformation = new StockCountingHeader();
                UpdateHeader(inCache.HeaderInformation, outCache.HeaderInformation);
            }
            if (inCache.DocumentLines != null)
            {
                if (outCache.DocumentLines == null)
                    outCache.DocumentLines = new List<StockCountingLine>();
                // Lines marked Delete are removed from the target before matching, so an incoming
                // line can never match a deleted one. It gets a new entry instead.
                outCache.DocumentLines.RemoveAll(x => x.DbAction == BaseDbAction.Delete);
                foreach (var line in inCache.DocumentLines)
                {
                    StockCountingLine existingLine = null;
                    // Lines with an empty Guid are matched by Code, and all others by Guid.
                    // Example: an incoming line with Guid.Empty and Code 12 updates the first
                    // target line whose Code is 12.
                    if (line.Guid == Guid.Empty)
                        existingLine = outCache.DocumentLines.Where(l => l.Code == line.Code).FirstOrDefault();
                    else
                        existingLine = outCache.DocumentLines.Where(l => l.Guid == line.Guid).FirstOrDefault();
                    if (existingLine == null)
                    {
                        existingLine = new StockCountingLine();
                        outCache.DocumentLines.Add(existingLine);
                    }
                    UpdateLine(line, existingLine);
                }
            }
        }

        /// <summary>
        /// Copies every mapped field, including Code and DbAction, so the target takes over the
        /// source's save state. Guid is not copied.
        /// </summary>
        private void UpdateLine(StockCountingLine line, StockCountingLine existingLine)
        {
            existingLine.Code = line.Code;
            existingLine.EmplID = line.EmplID;
            existingLine.InventoryCountingWMSCode = line.InventoryCountingWMSCode;
            existingLine.Quantity = line.Quantity;
            existingLine.Whs = line.Whs;
            existingLine.BinAbs = line.BinAbs;
            existingLine.SUCode = line.SUCode;
            existingLine.ItemCode = line.ItemCode;
            existingLine.Revision = line.Revision;
            existingLine.AddmisionDate = line.AddmisionDate;
            existingLine.BatchNumber = line.BatchNumber;
            existingLine.ExpiryDate = line.ExpiryDate;
            existingLine.InternalSerialNumber = line.InternalSerialNumber;
            existingLine.ManufactureDate = line.ManufactureDate;
            existingLine.ManufacturerSerialNumber = line.ManufacturerSerialNumber;
            existingLine.CatchWeightQuantity = line.CatchWeightQuantity;
            existingLine.UpdatedInSAP = line.UpdatedInSAP;
            existingLine.MasterSUCode = line.MasterSUCode;
            existingLine.DbAction = line.DbAction;
        }

        /// <summary>
        /// Copies only status, WMS code and name.
        /// </summary>
        private void UpdateHeader(StockCountingHeader inHeader, StockCountingHeader outHeader)
        {
            outHeader.InventoryCountingStatus = inHeader.InventoryCountingStatus;
            outHeader.InventoryCountingWMSCode = inHeader.InventoryCountingWMSCode;
            outHeader.InventoryCountingName = inHeader.InventoryCountingName;
        }

        #region Mapper
        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException when
        /// InventoryCountingStatus does not name a StatusType member.
        /// </summary>
        private IInventoryCountingHeader HeaderFill(IInventoryCountingHeader udo, StockCountingHeader model)
        {
            udo.Code = model.InventoryCountingWMSCode;
            udo.U_Status =(StatusType)Enum.Parse(typeof(StatusType),model.InventoryCountingStatus);
            udo.Name = model.InventoryCountingName;
            return udo;
        }
        /// <summary>
        /// The enum status is stored in the model as its name string, which is what HeaderFill
        /// parses back.
        /// </summary>
        private StockCountingHeader HeaderUdoToModel(IInventoryCountingHeader udo)
        {
            var model = new StockCountingHeader();
            model.InventoryCountingWMSCode = udo.Code;
            model.InventoryCountingStatus = udo.U_Status.ToString();
            model.InventoryCountingName = udo.Name;

            return model;
        }
        /// <summary>
        /// Builds a header for a code with no stored row. Its name stays unset.
        /// </summary>
        private StockCountingHeader CreateNewHeader(string inventoryCountingWMSCode)
        {
            var model = new StockCountingHeader();
            model.InventoryCountingWMSCode = inventoryCountingWMSCode;
            model.InventoryCountingStatus = "new";
            return model;
        }

        private StockCountingLine LineUdoToModel(IInventoryCountingLines udo)
        {
            var model = new StockCountingLine();
            model.Code = udo.Code;
            model.EmplID = udo.EmplID;
            model.InventoryCountingWMSCode = udo.InventoryCountingWMSCode;
            // The stored quantity is a double and the model uses decimal. The cast throws
            // OverflowException for NaN, infinity, or values outside the decimal range.
            model.Quantity = (decimal)udo.Quantity;
            model.Whs = udo.Whs;
            model.BinAbs = udo.BinAbs;
            model.SUCode = udo.SUCode;
            model.ItemCode = udo.ItemCode;
            model.Revision = udo.Revision;
            model.AddmisionDate = udo.AddmisionDate;
            model.BatchNumber = udo.BatchNumber;
            model.ExpiryDate = udo.ExpiryDate;
            model.InternalSerialNumber = udo.InternalSerialNumber;
            model.ManufactureDate = udo.ManufactureDate;
            model.ManufacturerSerialNumber = udo.ManufacturerSerialNumber;
            model.CatchWeightQuantity = udo.CatchWeightQuantity;
            model.UpdatedInSAP = udo.UpdatedInSAP;
            model.MasterSUCode = udo.MasterSUCode;
            return model;
        }

        /// <summary>
        /// Copies the model onto the UDO, including Code, and returns the same UDO instance. The
        /// decimal-to-double quantity cast can lose precision beyond what a double holds.
        /// </summary>
        private IInventoryCountingLines LineFill(IInventoryCountingLines udo, StockCountingLine model)
        {
            udo.Code = model.Code;
            udo.EmplID = model.EmplID;
            udo.InventoryCountingWMSCode = model.InventoryCountingWMSCode;
            udo.Quantity = (double)model.Quantity;
            udo.Whs = model.Whs;
            udo.BinAbs = model.BinAbs;
            udo.SUCode = model.SUCode;
            udo.ItemCode = model.ItemCode;
            udo.Revision = model.Revision;
            udo.AddmisionDate = model.AddmisionDate;
            udo.BatchNumber = model.BatchNumber;
            udo.ExpiryDate = model.ExpiryDate;
            udo.InternalSerialNumber = model.InternalSerialNumber;
            udo.ManufactureDate = model.ManufactureDate;
            udo.ManufacturerSerialNumber = model.ManufacturerSerialNumber;
            udo.CatchWeightQuantity = model.CatchWeightQuantity;
            udo.UpdatedInSAP = model.UpdatedInSAP;
            udo.MasterSUCode = model.MasterSUCode;
            return udo;
        }
        #endregion
    }
}

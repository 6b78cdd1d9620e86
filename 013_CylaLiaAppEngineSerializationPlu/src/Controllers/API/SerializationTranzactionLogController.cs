/*
 * Saves a batch of serialization transaction records. Each one is written as a new
 * CT_SR_Transactions UDO row, and then, by transaction type, the master data record named by
 * U_ParentCode may be updated. Types "15" and "60" set U_LStatus to 2 or 1, "67" with direction 1
 * copies warehouse, bin and storage unit code, "21" and "16" set U_LStatus to 7 or 5, and "59"
 * sets it to 5. Other types are only logged.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.Core2;
using NLog;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class SerializationTranzactionLogController : AppEngineSecureController
    {
        [HttpPost]
        [HttpPut]
        [Route("SaveTransactionLog")]
        public IHttpActionResult Post([FromBody] List<SerializationTransactions> serializationLogs)
        {
            try
            {
                // An odd count is only written to the log, and every record is still processed.
                // For example, 3 records log "not even: 3" and then all three are saved.
                if (serializationLogs.Count % 2 == 1)
                    LogManager.GetLogger("AppEngine").Error("SaveTransactionLog logs not even: " + serializationLogs.Count);
                foreach (var item in serializationLogs)
                {
                    // A new UDO object is fetched from CoreManager for every record rather than
                    // reused across the loop.
                    var logs = (CylaLia.Serialization.Objects.SerializationTransactions.ISerializationTransactions)CoreManager.GetUDO(Session.Token, "CT_SR_Transactions");

                    // Null numeric fields become 0, and string fields such as U_ParentCode and
                    // U_WhsCode are copied as they are, null included.
                    logs.U_BinAbs = item.U_BinAbs ?? 0;
                    logs.U_Direction = item.U_Direction ?? 0;
                    logs.U_EmplID = item.U_EmplID ?? 0;
                    logs.U_ParentCode = item.U_ParentCode;
                    logs.U_SUCode = item.U_SUCode;
                    logs.U_TransEntry = item.U_TransEntry ?? 0;
                    logs.U_TransLineNum = item.U_TransLineNum ?? 0;
                    logs.U_TransType = item.U_TransType;
                    logs.U_UserID = item.U_UserID ?? 0;
                    logs.U_WhsCode = item.U_WhsCode;
                    // The log row is added before any master data change, so a later failure in
                    // the same record still leaves its log row added.
                    logs.Add();
                    if (item.U_TransType == "15" || item.U_TransType == "60")
                    {
                        var mkin = (CylaLia.Serialization.Objects.SerializationMasterData.ISerializationMasterData)CoreManager.GetUDO(Session.Token, "CT_SR_MasterData");
                        // A GetByKey result of 0 is treated as the record being found. Any other
                        // result skips the update without an error.
                        if (mkin.GetByKey(item.U_ParentCode) == 0)
                        {
                            mkin.U_LStatus = (item.U_TransType == "15" ? 2 : 1);
                            mkin.Update();
                        }
                    }
                    else if (item.U_TransType == "67" && item.U_Direction == 1)
                    {
                        var mkin = (CylaLia.Serialization.Objects.SerializationMasterData.ISerializationMasterData)CoreManager.GetUDO(Session.Token, "CT_SR_MasterData");
                        if (mkin.GetByKey(item.U_ParentCode) == 0)
                        {
                            mkin.U_WhsCode = item.U_WhsCode;
                            // The bin code is resolved from the numeric bin entry, and 0 is used
                            // when U_BinAbs is null.
                            mkin.U_BinCode = new SerializationTools().GetBinCode(Session.Token, item.U_BinAbs ?? 0);
                            mkin.U_SUCode = item.U_SUCode;
                            mkin.Update();
                        }
                    }
                    else if (item.U_TransType == "21" || item.U_TransType == "16")
                    {
                        var mkin = (CylaLia.Serialization.Objects.SerializationMasterData.ISerializationMasterData)CoreManager.GetUDO(Session.Token, "CT_SR_MasterData");
                        if (mkin.GetByKey(item.U_ParentCode) == 0)
                        {
                            // Example: type "21" sets U_LStatus to 7 and type "16" sets it to 5.
                            mkin.U_LStatus = item.U_TransType == "21" ? 7 : 5;
                            mkin.Update();
                        }
                    }
                    else if (item.U_TransType == "59")
                    {
                        var mkin = (CylaLia.Serialization.Objects.SerializationMasterData.ISerializationMasterData)CoreManager.GetUDO(Session.Token, "CT_SR_MasterData");
                        if (mkin.GetByKey(item.U_ParentCode) == 0)
                        {
                            mkin.U_LStatus = 5;
                            mkin.Update();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged and then rethrown. Records handled earlier in
                // the batch stay added, and the caller gets an error instead of Ok.
                LogManager.GetLogger("AppEngine").Error("SaveTransactionLog: " + ex.ToString());
                throw;
            }

            return Ok();
        }
    }
}

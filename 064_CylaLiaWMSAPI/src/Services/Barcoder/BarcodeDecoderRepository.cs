/*
 * Reads and writes barcode decoder headers and their assignments, and picks the decoder that
 * applies to a business item. Writes fetch a UDO from CoreManager with the session token, fill it
 * through BarcodeMapper, save it and dispose it. Reads run query resources chosen by the _isHana
 * flag and copy recordset columns into models. GetCurrentDecoder tries assignments for the
 * transaction and form id, then the transaction only, then global ones. At each level, SQL
 * conditions with @ placeholders filled from the item's header properties are checked before
 * falling back to an unconditional assignment, and the winner's decoder is loaded with GetByCode.
 */
using CylaLia.Core2;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WMS.API.Barcoder;
using CylaLia.WMS.API.BusinessObjects.Barcoder;
using CylaLia.WMS.API.Resources;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public class BarcodeDecoderRepository : IBarcodeDecoderRepository
    {
        /// <summary>
        /// Shared by all instances and used only to log failures while evaluating assignment
        /// conditions.
        /// </summary>
        private static Logger _log = LogManager.GetLogger("BarcodeDecoderRepository");
        /// <summary>
        /// Session token passed to every CoreManager.GetUDO and QueryManager execution, so every
        /// read and write runs in the caller's session.
        /// </summary>
        private string _token;
        /// <summary>
        /// Passed to WMSAPIResourceManager.GetResource on every named query, which selects the SQL
        /// text variant used.
        /// </summary>
        private bool _isHana;

        public BarcodeDecoderRepository(string token, bool isHana)
        {
            _token = token;
            _isHana = isHana;
        }

        public string Add(CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader decoder) => AddOrUpdate(decoder, true);
        public string Update(CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader decoder) => AddOrUpdate(decoder, false);

        /// <summary>
        /// Returns the saved object's code, or an empty string when Add or Update returns a
        /// non-zero result. For an update the record is loaded by decoder.Code first, so the mapper
        /// writes over the stored values rather than into a blank object.
        /// </summary>
        private string AddOrUpdate(CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader decoder, bool isAdding)
        {
            IBarcodeDecoderUDO decoderUdo = CoreManager.GetUDO(_token, "CT_WMS_OBAR") as IBarcodeDecoderUDO;
            string code = string.Empty;

            if (isAdding)
            {
                BarcodeMapper.MapDecoder2UDO(decoder, decoderUdo);
                if (decoderUdo.Add() == 0)
                    code = Convert.ToString(decoderUdo.GetLastObjectCode());
            }
            else
            {
                decoderUdo.GetByKey(decoder.Code);
                BarcodeMapper.MapDecoder2UDO(decoder, decoderUdo);
                if (decoderUdo.Update() == 0)
                    code = decoderUdo.Code;
            }
            // Reached on both success and failure, so the UDO is released whichever branch ran.
            decoderUdo.Dispose();
            return code;
        }

        /// <summary>
        /// Loads every stored header through GetBarcodeDecoderHeadersFromDB and maps each one,
        /// passing true and an empty string to the mapper where GetByCode passes false and the
        /// token. Returns an empty list when no headers are stored.
        /// </summary>
        public List<CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader> GetAll()
        {
            List<CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader> headers = new List<CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader>();

            List<IBarcodeDecoderUDO> decoders = GetBarcodeDecoderHeadersFromDB(this._token);
            if (decoders != null)
                foreach (IBarcodeDecoderUDO decoderUdo in decoders)
                {
                    CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader decoder = BarcodeMapper.MapUDO2Decoder(decoderUdo, true, "");
                    headers.Add(decoder);
                }
            return headers;
        }

        public CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader GetAssignedDecoder(string workflowID, string stepName, string user)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads the UDO by key and maps it with the token, so the mapper receives whatever
        /// GetByKey left in the object when the code does not exist.
        /// CreateCurrentDecoderPlaceholder relies on this to resolve an assignment's decoder.
        /// </summary>
        public CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader GetByCode(string code)
        {
            IBarcodeDecoderUDO decoderUdo = CoreManager.GetUDO(_token, "CT_WMS_OBAR") as IBarcodeDecoderUDO;
            decoderUdo.GetByKey(code);
            
            return BarcodeMapper.MapUDO2Decoder(decoderUdo, false, this._token);
        }

        /// <summary>
        /// Loads the record by the decoder's Code and deletes it, then disposes the UDO; the Delete
        /// result is not checked or returned.
        /// </summary>
        public void Remove(CylaLia.WMS.API.Barcoder.BarcodeDecoderHeader decoder)
        {
            IBarcodeDecoderUDO decoderUdo = CoreManager.GetUDO(_token, "CT_WMS_OBAR") as IBarcodeDecoderUDO;
            decoderUdo.GetByKey(decoder.Code);
            decoderUdo.Delete();
            decoderUdo.Dispose();
        }

        /// <summary>
        /// Reads only the Code column of the header table, one string per row, advancing with
        /// MoveNext for RecordCount rows.
        /// </summary>
        private List<string> GetBarcodeDecoderHeaderIdsFromDB(string Token)
        {
            QueryManager qManager = new QueryManager();
            qManager.SimpleTableName = "@CT_WMS_OBAR";

            qManager.SetSimpleResultFields("Code");

            List<string> list = new List<string>();
            using (CTRecordset ctRecordset = qManager.ExecuteSimpleParameters(Token))
            {
                for (int index = 0; index < ctRecordset.RecordCount; ++index)
                {
                    list.Add(ctRecordset.Fields.Item(0).Value.ToString());
                    ctRecordset.MoveNext();
                }
            }
            return list;
        }

        /// <summary>
        /// Each key gets its own UDO instance loaded with GetByKey, so the returned list holds one
        /// loaded object per stored code.
        /// </summary>
        private List<IBarcodeDecoderUDO> GetBarcodeDecoderHeadersFromDB(string Token)
        {
            List<IBarcodeDecoderUDO> list = new List<IBarcodeDecoderUDO>();
            List<string> barcodeDecoderHeaderKeysFromDb = GetBarcodeDecoderHeaderIdsFromDB(Token);
            // Sorting with the default string comparer fixes the order in which GetAll returns
            // headers, e.g. codes "10", "2", "1" come back as "1", "10", "2".
            barcodeDecoderHeaderKeysFromDb.Sort();
            foreach (string objKey in barcodeDecoderHeaderKeysFromDb)
            {
                IBarcodeDecoderUDO decoder = CoreManager.GetUDO(Token, "CT_WMS_OBAR") as IBarcodeDecoderUDO;

                decoder.GetByKey(objKey);
                if (decoder != null)
                    list.Add(decoder);
            }
            return list;
        }

        public string AddAssignment(CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment assignment) => AddOrUpdateAssignment(assignment, true);
        public string UpdateAssignment(CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment assignment) => AddOrUpdateAssignment(assignment, false);

        /// <summary>
        /// Same add/update flow as AddOrUpdate, but on the assignment object type and
        /// BarcodeMapper.MapAssignment2UDO; returns an empty string when the save fails.
        /// </summary>
        private string AddOrUpdateAssignment(CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment assignment, bool isAdding)
        {
            IBarcodeDecoderAssignmentUDO decoderUdo = CoreManager.GetUDO(_token, "CT_WMS_OBDA") as IBarcodeDecoderAssignmentUDO;
            string code = string.Empty;

            if (isAdding)
            {
                BarcodeMapper.MapAssignment2UDO(assignment, decoderUdo);
                if (decoderUdo.Add() == 0)
                    code = Convert.ToString(decoderUdo.GetLastObjectCode());
            }
            else
            {
                decoderUdo.GetByKey(assignment.Code);
                BarcodeMapper.MapAssignment2UDO(assignment, decoderUdo);
                if (decoderUdo.Update() == 0)
                    code = decoderUdo.Code;
            }
            decoderUdo.Dispose();
            return code;
        }

        /// <summary>
        /// When no row matches, the freshly constructed empty assignment is returned rather than
        /// null. Only the first row is read.
        /// </summary>
        public CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment GetAssignmentByCode(string code)
        {
            CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment assignment = new CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment();

            QueryManager qManager = new QueryManager();
            string query = WMSAPIResourceManager.GetResource(_isHana, "BarcodeDecoderAssignmentByCode");

            qManager.AddParameter("Code", code);
            qManager.CommandText = query;
            using (CTRecordset recordset = qManager.Execute(this._token))
            {
                if (recordset.RecordCount > 0)
                {
                    CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment assignmentModel = new CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment();

                    assignmentModel.Code = recordset.Fields.Item(0).Value.ToString();
                    assignmentModel.WMSTransaction = recordset.Fields.Item(1).Value.ToString();
                    assignmentModel.WMSFormId = recordset.Fields.Item(2).Value.ToString();
                    assignmentModel.Condition = recordset.Fields.Item(3).Value.ToString();
                    assignmentModel.BarcodeDecoderCode = recordset.Fields.Item(4).Value.ToString();
                    // Column 5 is unboxed straight to int, so the query must return it as a 32-bit
                    // integer or the cast throws InvalidCastException.
                    assignmentModel.OrderId = (int)recordset.Fields.Item(5).Value;
                    assignmentModel.BarcodeDecoderName = recordset.Fields.Item(6).Value.ToString();

                    assignment = assignmentModel;
                }
            }
            return assignment;
        }


        /// <summary>
        /// Both filters are optional, and null or empty means no filtering. Columns are read by
        /// position in the same order as GetAssignmentByCode.
        /// </summary>
        public List<BarcodeDecoderAssignment> GetAssignments(string transactionFilter, string formIdFilter)
        {
            var assignments = new List<BarcodeDecoderAssignment>();

            QueryManager qManager = new QueryManager();
            string query = WMSAPIResourceManager.GetResource(_isHana, "BarcodeDecoderAssignments");

            // The query resource must contain the @WMSTransactionFilter and @WMSFormIdFilter
            // tokens; "'' = ''" is always true, so an unused filter leaves the predicate neutral.
            string transactionWhere = "'' = ''";
            string formIdWhere = "'' = ''";

            if (!string.IsNullOrEmpty(transactionFilter))
            {
                // Exact match on transaction; single quotes are doubled, so "A'B" becomes 'A''B'
                // inside the SQL literal.
                transactionWhere = " \"U_WMSTransaction\" = '" + transactionFilter.Replace("'", "''") + "' ";
            }

            if (!string.IsNullOrEmpty(formIdFilter))
            {
                // Case-insensitive substring match: both column and filter are lowercased, and the
                // filter is wrapped in %, so "rec" matches form ids like "GoodsReceipt".
                formIdWhere = " LOWER(\"U_WMSFormId\") like '%" + formIdFilter.Replace("'", "''").ToLowerInvariant() + "%' ";
            }

            query = query.Replace("@WMSTransactionFilter", transactionWhere);
            query = query.Replace("@WMSFormIdFilter", formIdWhere);

            qManager.CommandText = query;
            using (CTRecordset recordset = qManager.Execute(this._token))
            {
                // Rows are read sequentially; MoveNext must come after reading each row or every
                // entry would repeat the first record.
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    var assignment = new CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment();

                    assignment.Code = recordset.Fields.Item(0).Value.ToString();
                    assignment.WMSTransaction = recordset.Fields.Item(1).Value.ToString();
                    assignment.WMSFormId = recordset.Fields.Item(2).Value.ToString();
                    assignment.Condition = recordset.Fields.Item(3).Value.ToString();
                    assignment.BarcodeDecoderCode = recordset.Fields.Item(4).Value.ToString();
                    assignment.OrderId = (int)recordset.Fields.Item(5).Value;
                    assignment.BarcodeDecoderName = recordset.Fields.Item(6).Value.ToString();

                    assignments.Add(assignment);

                    recordset.MoveNext();
                }
            }
            return assignments;
        }

        public void RemoveAssignment(CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment assignment)
        {
            IBarcodeDecoderAssignmentUDO decoderUdo = CoreManager.GetUDO(_token, "CT_WMS_OBDA") as IBarcodeDecoderAssignmentUDO;
            decoderUdo.GetByKey(assignment.Code);
            decoderUdo.Delete();
            decoderUdo.Dispose();
        }

        /// <summary>
        /// Falls back from the most specific scope to the least: transaction plus form id, then
        /// transaction, then global. A level that has rows but no matching assignment also returns
        /// null and moves on to the next level. Returns null when nothing matches at any level.
        /// </summary>
        public CylaLia.WMS.API.Barcoder.CurrentDecoderPlaceholder GetCurrentDecoder(BusinessItem value,
            string wMSTransaction, string wMSFormId)
        {
            CylaLia.WMS.API.Barcoder.CurrentDecoderPlaceholder currentDecoderPlaceholder =
                GetDecodersByTransactionAndFormId(value, wMSTransaction, wMSFormId);
            if (currentDecoderPlaceholder != null)
            {
                return currentDecoderPlaceholder;
            }

            currentDecoderPlaceholder = GetDecodersByTransaction(value, wMSTransaction);
            if (currentDecoderPlaceholder != null)
            {
                return currentDecoderPlaceholder;
            }

            currentDecoderPlaceholder = GetDecodersGlobal(value);
            if (currentDecoderPlaceholder != null)
            {
                return currentDecoderPlaceholder;
            }

            return null;
        }

        /// <summary>
        /// Loads every global assignment and hands Code, decoder code and condition to
        /// GetDecoderMatchingCondition. It shares the same read-and-match flow as the two scoped
        /// lookups below, differing only in the query resource and its parameters.
        /// </summary>
        private CylaLia.WMS.API.Barcoder.CurrentDecoderPlaceholder
            GetDecodersGlobal(CylaLia.WebAPI.Model.BusinessItem.BusinessItem value)
        {
            var qManager = new QueryManager();

            qManager.CommandText = WMSAPIResourceManager.GetResource(_isHana,
                "BarcodeDecoderAssignmentsGlobal");
            var decodersAssignmentsToCheck = new List<BarcodeDecoderAssignment>();
            using (CTRecordset ctRecordset = qManager.Execute(_token))
            {
                int recordCount = ctRecordset.RecordCount;
                // Returning inside the using block still disposes the recordset.
                if (recordCount == 0)
                {
                    return null;
                }

                for (int i = 0; i < recordCount; i++)
                {
                    var decoderAssignment = new CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment();

                    decoderAssignment.Code = ctRecordset.Fields.Item("Code").Value;
                    decoderAssignment.BarcodeDecoderCode = ctRecordset.Fields.Item("U_BarcodeDecoderCode").Value;
                    decoderAssignment.Condition = ctRecordset.Fields.Item("U_Condition").Value;

                    decodersAssignmentsToCheck.Add(decoderAssignment);

                    ctRecordset.MoveNext();
                }
            }

            return GetDecoderMatchingCondition(decodersAssignmentsToCheck, value);
        }

        /// <summary>
        /// Same flow as GetDecodersGlobal, with the WMSTransaction parameter bound to the
        /// transaction-level query.
        /// </summary>
        private CylaLia.WMS.API.Barcoder.CurrentDecoderPlaceholder
            GetDecodersByTransaction(CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, string wMSTransaction)
        {
            var qManager = new QueryManager();

            qManager.CommandText = WMSAPIResourceManager.GetResource(_isHana,
                "BarcodeDecoderAssignmentsByTransaction");
            qManager.AddParameter("WMSTransaction", wMSTransaction);
            var decodersAssignmentsToCheck = new List<BarcodeDecoderAssignment>();
            using (CTRecordset ctRecordset = qManager.Execute(_token))
            {
                int recordCount = ctRecordset.RecordCount;
                if (recordCount == 0)
                {
                    return null;
                }

                for (int i = 0; i < recordCount; i++)
                {
                    var decoderAssignment = new CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment();

                    decoderAssignment.Code = ctRecordset.Fields.Item("Code").Value;
                    decoderAssignment.BarcodeDecoderCode = ctRecordset.Fields.Item("U_BarcodeDecoderCode").Value;
                    decoderAssignment.Condition = ctRecordset.Fields.Item("U_Condition").Value;

                    decodersAssignmentsToCheck.Add(decoderAssignment);

                    ctRecordset.MoveNext();
                }
            }

            return GetDecoderMatchingCondition(decodersAssignmentsToCheck, value);
        }

        /// <summary>
        /// Same flow, binding both WMSTransaction and WMSFormId. Public, unlike the other two
        /// levels, so it can be called without the fallback chain.
        /// </summary>
        public CylaLia.WMS.API.Barcoder.CurrentDecoderPlaceholder GetDecodersByTransactionAndFormId(
            CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, string wMSTransaction, string wMSFormId)
        {
            var qManager = new QueryManager();

            qManager.CommandText = WMSAPIResourceManager.GetResource(_isHana,
                "BarcodeDecoderAssignmentsByTransactionAndFormId");
            qManager.AddParameter("WMSTransaction", wMSTransaction);
            qManager.AddParameter("WMSFormId", wMSFormId);
            var decodersAssignmentsToCheck = new List<BarcodeDecoderAssignment>();
            using (CTRecordset ctRecordset = qManager.Execute(_token))
            {
                int recordCount = ctRecordset.RecordCount;
                if (recordCount == 0)
                {
                    return null;
                }

                for (int i = 0; i < recordCount; i++)
                {
                    var decoderAssignment = new CylaLia.WMS.API.Barcoder.BarcodeDecoderAssignment();

                    decoderAssignment.Code = ctRecordset.Fields.Item("Code").Value;
                    decoderAssignment.BarcodeDecoderCode = ctRecordset.Fields.Item("U_BarcodeDecoderCode").Value;
                    decoderAssignment.Condition = ctRecordset.Fields.Item("U_Condition").Value;

                    decodersAssignmentsToCheck.Add(decoderAssignment);

                    ctRecordset.MoveNext();
                }
            }

            return GetDecoderMatchingCondition(decodersAssignmentsToCheck, value);
        }

        /// <summary>
        /// Conditional assignments win over unconditional ones regardless of their order in the
        /// list. Example: with rows A (condition false), B (no condition), C (condition true), C is
        /// chosen; if C were false too, B would be.
        /// </summary>
        private CurrentDecoderPlaceholder GetDecoderMatchingCondition(
            List<BarcodeDecoderAssignment> matchingAssignments, BusinessItem value)
        {
            if (matchingAssignments.Any() == false)
            {
                return null;
            }

            // Conditions are evaluated in query order and each runs its own SQL query, stopping at
            // the first one that returns true.
            foreach (BarcodeDecoderAssignment matchingAssignment in matchingAssignments.Where(x =>
                !string.IsNullOrEmpty(x.Condition)))
            {
                if (ResolveAssignmentCondition(value, matchingAssignment.Condition))
                {
                    return CreateCurrentDecoderPlaceholder(matchingAssignment);
                }
            }

            // Only the first unconditional assignment is used; any later unconditional ones at the
            // same level are ignored.
            BarcodeDecoderAssignment firstWithoutCondition =
                matchingAssignments.Where(x => string.IsNullOrEmpty(x.Condition)).FirstOrDefault();
            if (firstWithoutCondition != null)
            {
                return CreateCurrentDecoderPlaceholder(firstWithoutCondition);
            }

            return null;
        }

        /// <summary>
        /// Resolves the decoder through GetByCode, which makes one more UDO load per selection.
        /// </summary>
        CurrentDecoderPlaceholder CreateCurrentDecoderPlaceholder(BarcodeDecoderAssignment assignment)
        {
            return new CurrentDecoderPlaceholder
            {
                Decoder =
                    GetByCode(assignment.BarcodeDecoderCode),
                AssignmentCode = assignment.Code
            };
        }

        /// <summary>
        /// Treats the condition as SQL returning a column named Value. It is true only when exactly
        /// one row comes back and Value unboxes to the int 1. Any exception is logged and counted
        /// as false, including a non-int Value or a null property value.
        /// </summary>
        private bool ResolveAssignmentCondition(BusinessItem value, string condition)
        {
            try
            {
                string query = PrepareConditionQuery(value, condition);

                QueryManager qManager = new QueryManager();
                qManager.CommandText = query;
                using (CTRecordset recordset = qManager.Execute(_token))
                {
                    // Zero rows or several rows both mean the condition does not hold.
                    if (recordset.RecordCount != 1)
                    {
                        return false;
                    }
                    if (((int)recordset.Fields.Item("Value").Value) == 1)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "ResolveAssignmentCondition error");
                return false;
            }
            return false;
        }

        private string PrepareConditionQuery(BusinessItem value, string sqlQuery)
        {
            // Matches "@" followed by letters, digits or underscores; a bare "@" also matches with
            // an empty name.
            var regex = new Regex("@[a-zA-Z_0-9]*");
            return regex.Replace(sqlQuery, match =>
            {
                // match.Index refers to the original sqlQuery, not the partly replaced result, so
                // the literal check below counts quotes in the unmodified text.
                string propertyName = match.Value.Trim(new char[] {'@'});
                CylaLia.WebAPI.Model.BusinessItem.BusinessProperty businessProperty =
                    value?.Header?.FirstOrDefault(p => p.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase));
                if (businessProperty == null)
                {
                    return match.Value;
                }

                string rawValue = businessProperty.Value.ToString();
                string replacement = rawValue.Replace("'", "''");
                // Inside a quoted literal only quote doubling is applied, e.g. 'X@ItemCode' with
                // ItemCode A'1 becomes 'XA''1'.
                if (IsInsideStringLiteral(sqlQuery, match.Index))
                {
                    return replacement;
                }

                decimal number;
                // Values that parse as invariant-culture decimals (sign, decimal point and
                // exponent allowed) are inserted bare. Example: @Qty with value 10 turns "@Qty >
                // 5" into "10 > 5".
                if (decimal.TryParse(rawValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    return rawValue;
                }

                // Any other value becomes a quoted literal, e.g. A'1 turns into 'A''1'.
                return "'" + replacement + "'";
            });
        }

        private static bool IsInsideStringLiteral(string sqlQuery, int index)
        {
            int quotes = 0;
            for (int i = 0; i < index; i++)
            {
                if (sqlQuery[i] == '\'')
                    quotes++;
            }
            return quotes % 2 == 1;
        }
    }
}

/*
 * Reads and updates serialization records through UDO objects and recordsets. It rewrites rule
 * positions, deletes the allocated serial numbers of a pool, and looks up document codes,
 * DocEntries, code lists and serial counts. It also picks a template code for an item. Ancestor
 * signatures follow one path: the DocEntry overload resolves a code, then the code overload builds
 * a storage-unit tree keyed by SSCC through GetClusteringTreeOfCodes. That overload writes each
 * serial number's signature first, and only then merges those signatures per batch, so serials
 * must be updated before batches. A signature is a delimiter-wrapped SSCC path, such as "-A-B-"
 * for unit B under root A.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.AllocatedSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using CylaLia.Serialization.Objects.SerializationRule;
using static CylaLia.Serialization.Queries.Query;

/// <summary>
/// Dostepne metody: 
///     RecalculateRulesPositions
///     UpdateAncestorsSignatures
///     RemoveAllAllocatedSerialNumbers
///     GetDocumentMasterDataBatchesCodes
///     GetCADocumentMasterDataBatchesCodes
///     GetDocumentMasterDataSerialsCodes
///     GetCADocumentMasterDataSerialsCodes
///     GetDocumentMasterDataSUCodes
///     GetCADocumentMasterDataSUCodes
///     GetDocumentMasterDataBatchesCodes
///     GetDocumentMasterDataCodeByDocEntry
///     GetDocumentMasterDataDocEntryByCode
///     GetCADocumentMasterDataDocEntryByCode
///     GetCADocumentMasterDataCodeByCABaseEntry
///     GetCADocumentMasterDataCodeByDocEntry
///     CountSerializationDocumentSerialNumbersForBatch
///     CountCASerializationDocumentSerialNumbersForBatch
///     GetTemplateCodeBaseOnRule
///     GetClusteringTreeOfCodes
/// </summary>
namespace CylaLia.Serialization.Tools
{
    /// <summary>
    /// Holds no instance fields, only a constant and an enum, so every method works only from its
    /// token and arguments.
    /// </summary>
    public class SerializationTools : ISerializationTools
    {
        /// <summary>
        /// Signautre opertor
        /// </summary>
        public const char ANCESTORS_SIGNATURE_DELIMITER = '-';

        /// <summary>
        /// Draft selects the certificate-of-analysis UDO "CT_SR_CA_Document" and the CA lookups;
        /// any other value, including Base, selects "CT_SR_Document".
        /// </summary>
        public enum SerializationDocumentType : int
        {
            Base = 0,
            Draft = 1,
        }

        #region Rules

        /// <summary>
        /// Recalculate every rule Positions
        /// </summary>
        /// <param name="Token">Connection token</param>
        public void RecalculateRulesPositions(string Token)
        {
            // The query supplies one row per rule with its Code and the requested position in
            // ReqPosition; each row is applied to its rule one by one.
            CTRecordset rst = BaseQueries.GetRecalculatedRulesPositions(Token);
            if (rst.RecordCount > 0)
            {
                while (!rst.EoF)
                {
                    // A new rule UDO is fetched for every row and loaded by key before its
                    // position is overwritten.
                    ISerializationRule rule = CoreManager.GetUDO(Token, "CT_SR_Rule");
                    string sCode = rst.Fields.Item("Code").Value;
                    int sPosition = rst.Fields.Item("ReqPosition").Value;

                    rule.GetByKey(sCode);
                    rule.U_Position = sPosition;
                    // The flag is cleared on the loaded rule before Update, so this save only
                    // stores the new U_Position.
                    rule.RecalculatePositions = false;

                    rule.Update();

                    // Without MoveNext the EoF check would never turn true and the loop would
                    // repeat the same row.
                    rst.MoveNext();
                }
            }
        }

        #endregion Rules

        #region Document Ancestors Signatures

        /// <summary>
        /// Update ancestors signatures on document
        /// </summary>
        /// <param name="token">Connection token</param>
        /// <param name="docEntry">Document docEntry ( Serialization / Certificate Of Analysis )</param>
        /// <param name="serializationDocumentType">Base/Draft</param>
        public void UpdateAncestorsSignatures(string token, int docEntry, SerializationDocumentType serializationDocumentType)
        {
            string sCode;
            string sUDOCode;
            // Only the lookup differs between the two types: Draft resolves the code from the CA
            // document table, Base from the serialization document table.
            if (serializationDocumentType.Equals(SerializationDocumentType.Draft))
            {
                sUDOCode = "CT_SR_CA_Document";
                sCode = GetCADocumentMasterDataCodeByDocEntry(token, docEntry);
            }
            else
            {
                sUDOCode = "CT_SR_Document";
                sCode = GetDocumentMasterDataCodeByDocEntry(token, docEntry);
            }

            // Both lookups return null when no row matches, so an unknown DocEntry ends here with
            // a UDOException naming the chosen UDO.
            if (String.IsNullOrEmpty(sCode))
                throw new UDOException(string.Format("Document with DocEntry {0} don't exist", docEntry), sUDOCode);

            this.UpdateAncestorsSignatures(token, sCode, serializationDocumentType);
        }

        /// <summary>
        /// Writes signatures for all serial-number lines first and then derives each batch line's
        /// signature from the serial lines of the same batch.
        /// </summary>
        public void UpdateAncestorsSignatures(string token, string code, SerializationDocumentType serializationDocumentType)
        {
            string sUDOCode;
                
            if (serializationDocumentType.Equals(SerializationDocumentType.Draft))
                sUDOCode = "CT_SR_CA_Document";
            else
                sUDOCode = "CT_SR_Document";

            IDocumentMasterData document = CoreManager.GetUDO(token, sUDOCode);
            document.GetByKey(code);
            // Despite its name, suList holds the transaction serial numbers; the storage units are
            // read separately by GetClusteringTreeOfCodes.
            var suList = document.GetTransactionSerialNumbers();
            Dictionary<string, ClusteringTreeOfCodes> index;

            // Only the out index is used here: it maps every SSCC placed in the tree to its node
            // and full ancestor path.
            GetClusteringTreeOfCodes(document, out index);

            foreach (var sn in suList)
            {
                // A serial number whose SSCC is not in the tree keeps its stored signature. A
                // failed Update throws at once, leaving the serials already updated saved.
                if (index.ContainsKey(sn.U_SSCC))
                {
                    sn.U_AncestorsSignature = index[sn.U_SSCC].Signature;
                    int result = sn.Update();
                    if (result != 0)
                        throw new UDOException(string.Format("Exception when updating ancestors signatures for serial number {0}. {1}", sn.U_SN, result), sUDOCode);
                }
            }

            var batchList = document.GetTransactionBatchNumbers();

            foreach (var batch in batchList)
            {
                // The serial objects were changed in place above, so this reads the new signatures
                // of serials with the same DistNumber, plus the stored ones of serials that were
                // skipped.
                IEnumerable<string> allSignatures =
                        suList
                        .Where(s => s.U_DistNumber.Equals(batch.U_DistNumber))
                        .Select(s => s.U_AncestorsSignature)
                        .Distinct();
                // A batch with no serial signature parts gets an empty string, which is still
                // written by the Update below.
                string newSignature = "";
                List<string> signatureCodes = new List<string>();

                foreach (string signature in allSignatures)
                {
                    // RemoveEmptyEntries drops the empty parts left by the leading and trailing
                    // delimiters, so "-P1-C1-" yields P1 and C1.
                    string[] separatedCodes = signature.ToString().Split(new char[] {ANCESTORS_SIGNATURE_DELIMITER },StringSplitOptions.RemoveEmptyEntries);
                    signatureCodes.AddRange(separatedCodes);
                }
                if (signatureCodes.Count > 0)
                {
                    // Example: serial signatures "-P1-C1-" and "-P1-C2-" give codes P1, C1, P1,
                    // C2. The distinct ones, in first-seen order, build "-" + "P1-" + "C1-" +
                    // "C2-" = "-P1-C1-C2-".
                    newSignature = String.Format("{0}",ANCESTORS_SIGNATURE_DELIMITER);
                    foreach (string signatureCode in signatureCodes.Distinct())
                    {
                        newSignature += String.Format("{0}{1}", signatureCode,ANCESTORS_SIGNATURE_DELIMITER);
                    }
                }
            
                batch.U_AncestorsSignature = newSignature;
                // A nonzero result means the batch update failed. Batches already updated stay
                // saved when the exception is thrown.
                int documentLinesCreationResult = batch.Update();

                if (documentLinesCreationResult != 0)
                    throw new UDOException(string.Format("Exception when updating ancestors signatures for batch number {0}. {1}", batch.U_DistNumber, documentLinesCreationResult), sUDOCode);
            }   
        }

        #region SU

        /// <summary>
        /// Get Clustering Tree of Codes from SU collection. index allows to find any element
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public ClusteringTreeOfCodes GetClusteringTreeOfCodes(IDocumentMasterData Document, out Dictionary<string, ClusteringTreeOfCodes> index)
        {
            // Reads the document's storage units and passes that list on. The overload removes
            // attached children from it, so callers should not reuse the list.
            List<ITransactionStorageUnitHierarchy> suList = Document.GetTransactionStorageUnits();
            return GetClusteringTreeOfCodes(Document, suList, out index);
        }

        /// <summary>
        /// Builds the tree in two phases. Units with a blank U_ParentSSCC become children of an
        /// empty root node. Then the other units are attached one per pass under a parent already
        /// in the index, each extending the parent's signature with its own SSCC and a delimiter.
        /// </summary>
        public ClusteringTreeOfCodes GetClusteringTreeOfCodes(IDocumentMasterData Document, List<ITransactionStorageUnitHierarchy> suList, out Dictionary<string, ClusteringTreeOfCodes> index)
        {
            ClusteringTreeOfCodes rootClusteringTree = new ClusteringTreeOfCodes();
            index = new Dictionary<string, ClusteringTreeOfCodes>();

            foreach (var suElement in suList.Where(s => string.IsNullOrWhiteSpace(s.U_ParentSSCC)))
            {
                // A root's signature is its SSCC between two delimiters, e.g. "-A-".
                ClusteringTreeOfCodes child = new ClusteringTreeOfCodes() { SSCC = suElement.U_SSCC, Signature = string.Format("{0}{1}{2}", ANCESTORS_SIGNATURE_DELIMITER, suElement.U_SSCC, ANCESTORS_SIGNATURE_DELIMITER) };
                // A repeated root SSCC is skipped, so only its first occurrence enters the tree.
                if (!index.ContainsKey(suElement.U_SSCC))
                {
                    index.Add(suElement.U_SSCC, child);
                    rootClusteringTree.Childs.Add(child);
                }
            }

            // lastCount stays the number of distinct roots, so the loop runs until suList has
            // shrunk to that many items, i.e. until every non-root unit has been attached.
            int lastCount = index.Count;
            int lastSUListCount = suList.Count;
            while (suList.Count > lastCount)
            {
                lastSUListCount = suList.Count;
                // Scans in list order, so a child listed before its parent is attached on a later
                // pass. Example: root A, then C (parent B), then B (parent A): pass one attaches B
                // as "-A-B-", pass two attaches C as "-A-B-C-".
                foreach (var suElement in suList.Where(s => !string.IsNullOrWhiteSpace(s.U_ParentSSCC)))
                {
                    if (index.ContainsKey(suElement.U_ParentSSCC))
                    {
                        ClusteringTreeOfCodes parent = index[suElement.U_ParentSSCC];
                        ClusteringTreeOfCodes newCluster = new ClusteringTreeOfCodes() { SSCC = suElement.U_SSCC, Signature = parent.Signature + string.Format("{0}{1}", suElement.U_SSCC, ANCESTORS_SIGNATURE_DELIMITER) };
                        parent.Childs.Add(newCluster);
                        index.Add(suElement.U_SSCC, newCluster);
                        // The attached unit is removed from the list being enumerated, so the scan
                        // must stop here; continuing the foreach after Remove would throw
                        // InvalidOperationException.
                        suList.Remove(suElement);
                        break;
                    }
                }
                // If a pass attached nothing, for example because a parent SSCC is not in the
                // list, the remaining units can never be placed and an exception reports how many
                // are left.
                if (lastSUListCount == suList.Count) //failsafe -> suList is not changed
                {
                    throw new Exception(string.Format("Couldn't compose Storage Units tree for: {0} elements.", suList.Count));
                }

            }
            return rootClusteringTree;
        }

        #endregion SU

        #endregion Document Ancestors Signatures

        #region AllocatedSerialNumber

        /// <summary>
        /// Remove all AllocatedSerialNumber for PoolCode
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="PoolCode"></param>
        public void RemoveAllAllocatedSerialNumbers(string Token, string PoolCode)
        {
            // The query returns the Code of every allocated serial number in the pool, and each
            // record is loaded and deleted in turn.
            CTRecordset rstCode = BaseQueries.GetCodesOfAllAllocatedSerialNumbers(Token, PoolCode);
            if (rstCode.RecordCount > 0)
            {
                while (!rstCode.EoF)
                {
                    IAllocatedSerialNumber allocatedSerialNumber = CoreManager.GetUDO(Token, "CT_SR_AllocatedSN");
                    string CodeValue = rstCode.Fields.Item("Code").Value;
                    allocatedSerialNumber.GetByKey(CodeValue);
                    int result = allocatedSerialNumber.Delete();
                    // A failed Delete throws with the code and result; records deleted before it
                    // stay deleted.
                    if (result != 0)
                        throw new UDOException(string.Format("Exception when rmoving Allocated Serial Number {0}. {1}", CodeValue, result), "CT_SR_AllocatedSN");

                    rstCode.MoveNext();
                }
            }
        }

        #endregion AllocatedSerialNumber

        #region DocumentMasterData

        /// <summary>
        /// Every code-list method below works the same way: the array is sized from RecordCount and
        /// filled in recordset order. An empty array, never null, is returned when no row matches.
        /// </summary>
        public string[] GetDocumentMasterDataBatchesCodes(string Token, int BaseEntry)
        {
            CTRecordset rst = BaseQueries.GetDocumentMasterDataBatchesCodes(Token, BaseEntry);
            if (rst.RecordCount > 0)
            {
                string[] codes = new string[rst.RecordCount];
                int i = 0;
                while (!rst.EoF)
                {
                    string codeValue = rst.Fields.Item("Code").Value;
                    codes[i] = codeValue;
                    i++;
                    rst.MoveNext();
                }
                return codes;
            }
            return new string[0];
        }

        public string[] GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry)
        {
            // Passing both flags combined asks the query for serial codes of both directions.
            return GetDocumentMasterDataSerialsCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public string[] GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            CTRecordset rst = BaseQueries.GetDocumentMasterDataSerialsCodes(Token, BaseEntry, direction);
            if (rst.RecordCount > 0)
            {
                string[] codes = new string[rst.RecordCount];
                int i = 0;
                while (!rst.EoF)
                {
                    string codeValue = rst.Fields.Item("Code").Value;
                    codes[i] = codeValue;
                    i++;
                    rst.MoveNext();
                }
                return codes;
            }
            return new string[0];
        }

        public string[] GetDocumentMasterDataSUCodes(string Token, int BaseEntry)
        {
            // As with serials, both directions are combined when no direction is given.
            return GetDocumentMasterDataSUCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public string[] GetDocumentMasterDataSUCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            CTRecordset rst = BaseQueries.GetDocumentMasterDataSUCodes(Token, BaseEntry, direction);
            if (rst.RecordCount > 0)
            {
                string[] codes = new string[rst.RecordCount];
                int i = 0;
                while (!rst.EoF)
                {
                    string codeValue = rst.Fields.Item("Code").Value;
                    codes[i] = codeValue;
                    i++;
                    rst.MoveNext();
                }
                return codes;
            }
            return new string[0];
        }

        public string[] GetCADocumentMasterDataBatchesCodes(string Token, int BaseEntry)
        {
            CTRecordset rst = BaseQueries.GetCADocumentMasterDataBatchesCodes(Token, BaseEntry);
            if (rst.RecordCount > 0)
            {
                string[] codes = new string[rst.RecordCount];
                int i = 0;
                while (!rst.EoF)
                {
                    string codeValue = rst.Fields.Item("Code").Value;
                    codes[i] = codeValue;
                    i++;
                    rst.MoveNext();
                }
                return codes;
            }
            return new string[0];
        }

        public string[] GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry)
        {
            // Same default of both directions as the non-CA overload, but read through the CA
            // query.
            return GetCADocumentMasterDataSerialsCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public string[] GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            CTRecordset rst = BaseQueries.GetCADocumentMasterDataSerialsCodes(Token, BaseEntry, direction);
            if (rst.RecordCount > 0)
            {
                string[] codes = new string[rst.RecordCount];
                int i = 0;
                while (!rst.EoF)
                {
                    string codeValue = rst.Fields.Item("Code").Value;
                    codes[i] = codeValue;
                    i++;
                    rst.MoveNext();
                }
                return codes;
            }
            return new string[0];
        }

        public string[] GetCADocumentMasterDataSUCodes(string Token, int BaseEntry)
        {
            // Defaults to both directions for the CA storage-unit codes.
            return GetCADocumentMasterDataSUCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public string[] GetCADocumentMasterDataSUCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            CTRecordset rst = BaseQueries.GetCADocumentMasterDataSUCodes(Token, BaseEntry, direction);
            if (rst.RecordCount > 0)
            {
                string[] codes = new string[rst.RecordCount];
                int i = 0;
                while (!rst.EoF)
                {
                    string codeValue = rst.Fields.Item("Code").Value;
                    codes[i] = codeValue;
                    i++;
                    rst.MoveNext();
                }
                return codes;
            }
            return new string[0];
        }

        /// <summary>
        /// Reads only the first row's Code and returns null when none exists;
        /// UpdateAncestorsSignatures relies on that null.
        /// </summary>
        public string GetDocumentMasterDataCodeByDocEntry(string Token, int DocEntry)
        {
            CTRecordset rst = BaseQueries.GetDocumentMasterDataCodeByDocEntry(Token, DocEntry);
            if (rst.RecordCount > 0)
            {
                string codeValue = rst.Fields.Item("Code").Value;
                return codeValue;
            }
            return null;
        }

        public int GetDocumentMasterDataDocEntryByCode(string Token, string Code)
        {
            // Reads DocEntry from the "@CT_SR_OSDO" table where Code equals the given value.
            return QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_SR_OSDO", "DocEntry", "Code", Code);
        }

        public int GetCADocumentMasterDataDocEntryByCode(string Token, string Code)
        {
            // Same lookup on the CA table "@CT_SR_OCAD".
            return QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_SR_OCAD", "DocEntry", "Code", Code);
        }

        public string GetCADocumentMasterDataCodeByCABaseEntry(string Token, int CADocEntry)
        {
            // Finds the CA document whose U_CABaseDocEntry equals the given entry and returns its
            // Code.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_SR_OCAD", "Code", "U_CABaseDocEntry", CADocEntry);
        }

        /// <summary>
        /// CA counterpart of GetDocumentMasterDataCodeByDocEntry, also returning null when no row
        /// matches.
        /// </summary>
        public string GetCADocumentMasterDataCodeByDocEntry(string Token, int DocEntry)
        {
            CTRecordset rst = BaseQueries.GetCADocumentMasterDataCodeByDocEntry(Token, DocEntry);
            if (rst.RecordCount > 0)
            {
                string codeValue = rst.Fields.Item("Code").Value;
                return codeValue;
            }
            return null;
        }

        #endregion DocumentMasterData

        #region Serial Numbers

        public int CountSerializationDocumentSerialNumbersForBatch(string Token, int BaseEntry, string DistNumber, string ItemCode)
        {
            // The count is the number of rows the query returns for the base entry, batch and
            // item.
            return BaseQueries.GetSerializationDocumentSNumbersForBatch(Token, BaseEntry, DistNumber, ItemCode).RecordCount;
        }

        public int CountCASerializationDocumentSerialNumbersForBatch(string Token, int CABaseEntry, string DistNumber, string ItemCode)
        {
            // Same count, taken from the CA query with the CA base entry.
            return BaseQueries.GetCASerializationDocumentSNumbersForBatch(Token, CABaseEntry, DistNumber, ItemCode).RecordCount;
        }

        #endregion Serial Numbers

        #region Templates

        public string GetTemplateCodeBaseOnRule(string Token, string ItemCode, string RevisionCode)
        {
            // -1 tells the full overload that no item group is given.
            return GetTemplateCodeBaseOnRule(Token, -1, ItemCode, RevisionCode);
        }

        public string GetTemplateCodeBaseOnRule(string Token, int ItemGroupCode, string ItemCode, string RevisionCode)
        {
            string templateCode = null;
            // SQL Server takes TOP 1 after SELECT and ISNULL; HANA takes LIMIT 1 at the end and
            // IFNULL. Any other type gets IFNULL and neither limit.
            string top = ConnectionHolder.DbType == DatabaseType.SQL ? "TOP 1" : string.Empty;
            string limit = ConnectionHolder.DbType == DatabaseType.Hana ? "LIMIT 1" : string.Empty;
            string isNullFunction = ConnectionHolder.DbType == DatabaseType.SQL ? "ISNULL" : "IFNULL";
            // The item master is left-joined on the rule's item code so the last group branch can
            // compare the rule's group with the item's group.
            StringBuilder query = new StringBuilder("SELECT " + top + " R.\"U_TemplateCode\" FROM \"@CT_SR_OSRU\" R LEFT OUTER JOIN OITM M ON M.\"ItemCode\" = R.\"U_ItemCode\" WHERE ");
            List<string> conditions = new List<string>();

            // An explicit group is used as given. Otherwise a given item's group is read from
            // OITM, and any count other than one row throws.
            if (ItemGroupCode != -1)
            {
                conditions.Add(string.Format("R.\"U_ItmsGrpCod\" = {0}", ItemGroupCode));
            }
            else if (!string.IsNullOrWhiteSpace(ItemCode))
            {
                QueryManager itemQuery = new QueryManager();
                itemQuery.SimpleTableName = "OITM";
                itemQuery.SetSimpleResultFields(new string[] { "ItmsGrpCod" });
                itemQuery.SetSimpleWhereFields(new string[] { "ItemCode" });
                CTRecordset itemRst = itemQuery.ExecuteSimpleParameters(Token, new object[] { ItemCode });
                if (itemRst.RecordCount != 1)
                    throw new Exception("Item " + ItemCode + " don't exists");

                int itemGroup = itemRst.Fields.Item("ItmsGrpCod").Value;
                conditions.Add(string.Format("R.\"U_ItmsGrpCod\" = '{0}'", itemGroup));
            }
            else
            {
                conditions.Add("R.\"U_ItmsGrpCod\" = M.\"ItmsGrpCod\"");
            }

            // A rule matches the item when it names that item or leaves U_ItemCode empty; single
            // quotes are doubled so the code stays one SQL literal.
            if (!string.IsNullOrWhiteSpace(ItemCode))
                conditions.Add("(R.\"U_ItemCode\" = '" + ItemCode.Replace("'", "''") + "' OR " + isNullFunction + "(R.\"U_ItemCode\",'')='')");
            else
                conditions.Add(isNullFunction + "(R.\"U_ItemCode\",'')=''");

            // Revision follows the same rule: an exact match or an empty U_Revision; with no
            // revision given, only rules without one match.
            if (!string.IsNullOrWhiteSpace(RevisionCode))
                conditions.Add("(R.\"U_Revision\" = '" + RevisionCode.Replace("'", "''") + "' OR " + isNullFunction + "(R.\"U_Revision\",'')='')");
            else
                conditions.Add(isNullFunction + "(R.\"U_Revision\",'')=''");

            if (conditions.Count > 0)
            {
                // Conditions are joined with AND.
                for (int i = 0; i < conditions.Count; i++)
                {
                    query.Append(" " + conditions[i] + " ");
                    if (i < conditions.Count - 1)
                        query.Append(" AND ");
                }
                // Ascending U_Position with TOP 1 or LIMIT 1 keeps the lowest position. Example:
                // matching rules at positions 1 and 3 return the template of position 1.
                query.Append(" ORDER BY \"U_Position\" ASC " + limit);

                QueryManager ruleQuery = new QueryManager() { CommandText = query.ToString() };
                ruleQuery.GetPreparedSQL();
                CTRecordset ruleRst = ruleQuery.Execute(Token);
                if (ruleRst.RecordCount > 0)
                {
                    // The query selects only U_TemplateCode, so column 0 is that value.
                    templateCode = ruleRst.Fields.Item(0).Value;
                }
            }

            // The default rule has U_ItmsGrpCod -1 and empty item and revision codes; if it is
            // missing too, null is returned.
            if (string.IsNullOrEmpty(templateCode))
            {
                QueryManager defaultQuery = new QueryManager();
                defaultQuery.SimpleTableName = "@CT_SR_OSRU";
                defaultQuery.SetSimpleResultFields(new string[] { "U_TemplateCode" });
                defaultQuery.SetSimpleWhereFields(new string[] { "U_ItmsGrpCod", "U_ItemCode", "U_Revision" });
                CTRecordset defaultRst = defaultQuery.ExecuteSimpleParameters(Token, new object[] { -1, string.Empty, string.Empty });
                if (defaultRst.RecordCount > 0)
                {
                    templateCode = defaultRst.Fields.Item(0).Value;
                }
            }

            return templateCode;
        }

        #endregion Templates

    }
}

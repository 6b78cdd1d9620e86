/*
 * Runs named database lookups for serialization data. Each query method fetches its SQL text from
 * a resource store by a string key, binds the caller's values as named parameters and passes Token
 * to Execute, returning the resulting CTRecordset as is. A fresh QueryManager is built on every
 * call and nothing is kept in fields, so calls share no state and can come in any order. The
 * overloads without a direction forward to their direction-taking twins with In and Out combined.
 * Those twins turn the flags into a list of names through the private helper before binding it.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using CylaLia.Serialization.Resources;
using System.Collections.Generic;

namespace CylaLia.Serialization.Queries.BaseQueries
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls. Every result is a raw
    /// CTRecordset, and the caller must read its rows to learn a value or whether something exists.
    /// </summary>
    class BaseQueries:IBaseQueries
    {


        #region LastPoolValue
        /// <summary>
        /// The command is set up in three steps that must all come before Execute: first the SQL
        /// text, then the parameters it refers to, then the run with Token.
        /// </summary>
        public CTRecordset GetPoolLastItemCode(string Token, string Code)
        {
            QueryManager qm = new QueryManager();
            // The resource key is a plain string that the compiler does not tie to the method
            // name, so it must match the resource entry exactly. Renaming the method is harmless,
            // but renaming the key is not.
            qm.CommandText = ResourceMenager.GetResurce("GetPoolLastItemCode");
            qm.AddParameter("Code", Code);
            return qm.Execute(Token);
        }
        #endregion LastPoolValue

        #region LastPoolValue
        /// <summary>
        /// Takes the same single Code parameter as GetPoolLastItemCode and differs from it only in
        /// the resource entry it loads.
        /// </summary>
        public CTRecordset GetPoolLastRevision(string Token, string Code)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetPoolLastRevision");
            qm.AddParameter("Code", Code);
            return qm.Execute(Token);
        }
        #endregion LastPoolValue

        #region PoolUsedRecords
        /// <summary>
        /// Follows the same one-parameter pattern, with the pool code bound under the name Code.
        /// </summary>
        public CTRecordset GetPoolUsedRecords(string Token, string Code)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetPoolUsedRecords");
            qm.AddParameter("Code", Code);
            return qm.Execute(Token);
        }
        #endregion PoolUsedRecords

        #region AttributeDataType
        public CTRecordset GetAttributeDataType(string Token, string AttributeCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetAttributeDataType");
            // The attribute code is bound under the name Code, while
            // CheckIfAttributeIsUsedInTemplates binds the same kind of value as AttributeCode.
            // Each name has to match its own resource SQL, so the two cannot be made consistent
            // without editing both texts.
            qm.AddParameter("Code", AttributeCode);
            return qm.Execute(Token);
        }
        #endregion AttributeDataType

        #region GetAttributeName
        public CTRecordset GetAttributeName(string Token, string AttributeCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetAttributeName");
            qm.AddParameter("Code", AttributeCode);
            return qm.Execute(Token);
        }
        #endregion GetAttributeName



        #region GetTemplateAttributesGS1Dsc
        /// <summary>
        /// Binds no parameters, so the loaded SQL must not expect any, and the result depends only
        /// on the stored data and Token.
        /// </summary>
        public CTRecordset GetTemplateAttributesGS1Dsc(string Token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetTemplateAttributesGS1Dsc");
            return qm.Execute(Token);
        }
        #endregion GetTemplateAttributesGS1Dsc

        #region GetPoolName
        public CTRecordset GetPoolName(string Token, string PoolCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetPoolName");
            // The pool code goes in as Code here, but as PoolCode in the pool existence, usage and
            // serial-number queries further down, following each resource text.
            qm.AddParameter("Code", PoolCode);
            return qm.Execute(Token);
        }
        #endregion GetPoolName

        #region CheckIfTemplateIsUsedInSerialMasterData
        public CTRecordset CheckIfTemplateIsUsedInSerialMasterData(string Token, string TemplateCode)
        {
            QueryManager qm = new QueryManager();
            // Existence checks return the recordset rather than a bool, leaving the caller to
            // decide from its rows or values whether the template is in use.
            qm.CommandText = ResourceMenager.GetResurce("CheckIfTemplateIsUsedInSerialMasterData");
            qm.AddParameter("TemplateCode", TemplateCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfTemplateIsUsedInSerialMasterData

        #region CheckIfTemplateIsUsedInRules
        public CTRecordset CheckIfTemplateIsUsedInRules(string Token, string TemplateCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfTemplateIsUsedInRules");
            qm.AddParameter("TemplateCode", TemplateCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfTemplateIsUsedInRules

        #region CheckIfAttributeIsUsedInTemplates
        public CTRecordset CheckIfAttributeIsUsedInTemplates(string Token, string AttributeCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfAttributeIsUsedInTemplates");
            // Unlike GetAttributeDataType and GetAttributeName, this query expects the attribute
            // code under the name AttributeCode.
            qm.AddParameter("AttributeCode", AttributeCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfAttributeIsUsedInTemplates

        #region CheckIfItemCodeExists
        /// <summary>
        /// Binds the value under the name ItemCode, the same name reused by the revision, batch,
        /// rule and per-batch serial queries below.
        /// </summary>
        public CTRecordset CheckIfItemCodeExists(string Token, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfItemCodeExists");
            qm.AddParameter("ItemCode", ItemCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfItemCodeExists

        #region CheckIfRevisionForItemCodeExists
        public CTRecordset CheckIfRevisionForItemCodeExists(string Token, string ItemCode,string Revision)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfRevisionForItemCodeExists");
            qm.AddParameter("ItemCode", ItemCode);
            // Two values are bound here, so a caller must supply both the item code and the
            // revision; each is passed to the query under its own name.
            qm.AddParameter("Revision", Revision);
            return qm.Execute(Token);
        }
        #endregion CheckIfRevisionForItemCodeExists

        #region CheckIfBatchExistsForItemCode
        public CTRecordset CheckIfBatchExistsForItemCode(string Token, string ItemCode, string DistNumber)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfBatchExistsForItemCode");
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("DistNumber", DistNumber);
            return qm.Execute(Token);
        }
        #endregion CheckIfBatchExistsForItemCode

        #region CheckIfWarehouseExists
        public CTRecordset CheckIfWarehouseExists(string Token, string WhsCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfWarehouseExists");
            qm.AddParameter("WhsCode", WhsCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfWarehouseExists

        #region CheckIfLocalizationForWarehouseExists
        /// <summary>
        /// The bin code is bound together with the warehouse code, both as strings under the names
        /// WhsCode and BinCode.
        /// </summary>
        public CTRecordset CheckIfLocalizationForWarehouseExists(string Token, string WhsCode, string BinCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfLocalizationForWarehouseExists");
            qm.AddParameter("WhsCode", WhsCode);
            qm.AddParameter("BinCode", BinCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfLocalizationForWarehouseExists


        #region CheckIfPoolCodeExists
        public CTRecordset CheckIfPoolCodeExists(string Token, string PoolCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfPoolCodeExists");
            qm.AddParameter("PoolCode", PoolCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfPoolCodeExists

        #region CheckIfCADocumentMasterDataExists
        public CTRecordset CheckIfCADocumentMasterDataExists(string Token, int BaseDocEntry)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfCADocumentMasterDataExists");
            // BaseDocEntry is an int, so the value reaches AddParameter with its numeric type
            // rather than as text.
            qm.AddParameter("BaseDocEntry", BaseDocEntry);
            return qm.Execute(Token);
        }
        #endregion CheckIfCADocumentMasterDataExists

        #region CheckIfCAStorageUnitExists
        public CTRecordset CheckIfCAStorageUnitExists(string Token, string SSCC)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfCAStorageUnitExists");
            qm.AddParameter("SSCC", SSCC);
            return qm.Execute(Token);
        }
        #endregion CheckIfCAStorageUnitExists

        #region CheckIfSnForPoolCodeExists
        /// <summary>
        /// The pool code and the serial number are passed as two separate string parameters.
        /// </summary>
        public CTRecordset CheckIfSnForPoolCodeExists(string Token, string PoolCode, string SerialNumber)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfSnForPoolCodeExists");
            qm.AddParameter("PoolCode", PoolCode);
            qm.AddParameter("SerialNumber", SerialNumber);
            return qm.Execute(Token);
        }
        #endregion CheckIfSnForPoolCodeExists

        #region CheckIfPoolUsedInTemplates
        public CTRecordset CheckIfPoolUsedInTemplates(string Token, string PoolCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfPoolUsedInTemplates");
            qm.AddParameter("PoolCode", PoolCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfPoolUsedInTemplates

        #region CheckIfPoolUsedInSerialMasterData
        public CTRecordset CheckIfPoolUsedInSerialMasterData(string Token, string PoolCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfPoolUsedInSerialMasterData");
            qm.AddParameter("PoolCode", PoolCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfPoolUsedInSerialMasterData

        #region GetCodesOfAllAllocatedSerialNumbers
        public CTRecordset GetCodesOfAllAllocatedSerialNumbers(string Token, string PoolCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetCodesOfAllAllocatedSerialNumbers");
            qm.AddParameter("PoolCode", PoolCode);
            return qm.Execute(Token);
        }
        #endregion GetCodesOfAllAllocatedSerialNumbers

        #region CheckIfTemplateExists
        public CTRecordset CheckIfTemplateExists(string Token, string TemplateCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfTemplateExists");
            qm.AddParameter("TemplateCode", TemplateCode);
            return qm.Execute(Token);
        }
        #endregion CheckIfTemplateExists

        #region CheckIfItemGroupExists
        public CTRecordset CheckIfItemGroupExists(string Token, int ItmsGrpCod)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfItemGroupExists");
            // The group code is an int, unlike the string codes used by most other methods in this
            // class.
            qm.AddParameter("ItmsGrpCod", ItmsGrpCod);
            return qm.Execute(Token);
        }
        #endregion CheckIfItemGroupExists

        #region CheckIfRuleForGroupItemRevisionAlradyExists
        public CTRecordset CheckIfRuleForGroupItemRevisionAlradyExists(string Token, int ItmsGrpCod, string ItemCode, string Revision, string RuleCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("CheckIfRuleForGroupItemRevisionAlradyExists");
            // Four values are bound under their own names: the int group code alongside the item
            // code, revision and rule code strings.
            qm.AddParameter("ItmsGrpCod", ItmsGrpCod);
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("Revision", Revision);
            qm.AddParameter("RuleCode", RuleCode);
            return qm.Execute(Token);
        }
        #endregion  CheckIfRuleForGroupItemRevisionAlradyExists

        #region GetRecalculatedRulesPositions
        public CTRecordset GetRecalculatedRulesPositions(string Token)
        {
            QueryManager qm = new QueryManager();
            // Takes only Token, and no parameters are supplied for the loaded SQL.
            qm.CommandText = ResourceMenager.GetResurce("GetRecalculatedRulesPositions");
            return qm.Execute(Token);
        }
        #endregion GetRecalculatedRulesPositions

        #region GetDocumentMasterDataBatchesCodes
        public CTRecordset GetDocumentMasterDataBatchesCodes(string Token, int BaseEntry)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetDocumentMasterDataBatchesCodes");
            // Batch codes take no direction argument, unlike the serial and SU code lists that
            // follow.
            qm.AddParameter("BaseEntry", BaseEntry);

            return qm.Execute(Token);
        }
        #endregion GetDocumentMasterDataBatchesCodes

        #region GetDocumentMasterDataSerialsCodes
        public CTRecordset GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry)
        {
            // Passes In | Out, so the helper yields the list In, Out, and the Directions parameter
            // is built from both names.
            return GetDocumentMasterDataSerialsCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public CTRecordset GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            // For example, Directions.Out alone gives a one-item list holding Out. A value with
            // neither flag set gives an empty list, which is still passed on.
            List<string> directionsList = GetDocumentsDirectionsList(direction);

            
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetDocumentMasterDataSerialsCodes");
            qm.AddParameter("BaseEntry", BaseEntry);
            // GenerateSqlInStatment turns the whole list into one parameter value instead of
            // adding one parameter per direction, so the resource SQL receives a single Directions
            // value.
            qm.AddParameter("Directions", QueryManager.GenerateSqlInStatment(directionsList));
            return qm.Execute(Token);
        }
        #endregion GetDocumentMasterDataSerialsCodes

        #region GetDocumentMasterDataSUCodes
        public CTRecordset GetDocumentMasterDataSUCodes(string Token, int BaseEntry)
        {
            return GetDocumentMasterDataSUCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        /// <summary>
        /// Handles directions the same way as the serial-number query and differs only in the
        /// resource entry it loads.
        /// </summary>
        public CTRecordset GetDocumentMasterDataSUCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            List<string> directionsList = GetDocumentsDirectionsList(direction);
  
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetDocumentMasterDataSUCodes");
            qm.AddParameter("BaseEntry", BaseEntry);
            qm.AddParameter("Directions", QueryManager.GenerateSqlInStatment(directionsList));

            return qm.Execute(Token);
        }
        #endregion  GetDocumentMasterDataSUCodes

        #region GetCADocumentMasterDataBatchesCodes
        public CTRecordset GetCADocumentMasterDataBatchesCodes(string Token, int BaseEntry)
        {
            QueryManager qm = new QueryManager();
            // The CA variants mirror the methods above, each loading its own resource entry; as
            // with the non-CA batches, this one takes no direction.
            qm.CommandText = ResourceMenager.GetResurce("GetCADocumentMasterDataBatchesCodes");
            qm.AddParameter("BaseEntry", BaseEntry);

            return qm.Execute(Token);
        }
        #endregion GetCADocumentMasterDataBatchesCodes

        #region GetCADocumentMasterDataSerialsCodes
        public CTRecordset GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry)
        {
            return GetCADocumentMasterDataSerialsCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public CTRecordset GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            // Builds the same direction list as the non-CA serial query, so the same In then Out
            // ordering applies.
            List<string> directionsList = GetDocumentsDirectionsList(direction);

            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetCADocumentMasterDataSerialsCodes");
            qm.AddParameter("BaseEntry", BaseEntry);
            qm.AddParameter("Directions", QueryManager.GenerateSqlInStatment(directionsList));
            return qm.Execute(Token);
        }
        #endregion GetCADocumentMasterDataSerialsCodes

        #region GetCADocumentMasterDataSUCodes
        public CTRecordset GetCADocumentMasterDataSUCodes(string Token, int BaseEntry)
        {
            return GetCADocumentMasterDataSUCodes(Token, BaseEntry, DocumentMasterData.Directions.In | DocumentMasterData.Directions.Out);
        }

        public CTRecordset GetCADocumentMasterDataSUCodes(string Token, int BaseEntry, DocumentMasterData.Directions direction)
        {
            // Uses the same direction handling as GetDocumentMasterDataSUCodes, applied to this
            // resource entry.
            List<string> directionsList = GetDocumentsDirectionsList(direction);

            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetCADocumentMasterDataSUCodes");
            qm.AddParameter("BaseEntry", BaseEntry);
            qm.AddParameter("Directions", QueryManager.GenerateSqlInStatment(directionsList));

            return qm.Execute(Token);
        }
        #endregion  GetCADocumentMasterDataSUCodes

        #region GetSerializationDocumentSNumbersForBatch
        public CTRecordset GetSerializationDocumentSNumbersForBatch(string Token, int BaseEntry, string DistNumber, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetSerializationDocumentSNumbersForBatch");
            qm.AddParameter("BaseEntry", BaseEntry);
            qm.AddParameter("DistNumber", DistNumber);
            qm.AddParameter("ItemCode", ItemCode);
            return qm.Execute(Token);
        }
        #endregion GetSerializationDocumentSNumbersForBatch


        #region GetCASerializationDocumentSNumbersForBatch
        public CTRecordset GetCASerializationDocumentSNumbersForBatch(string Token, int CABaseEntry, string DistNumber, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = ResourceMenager.GetResurce("GetCASerializationDocumentSNumbersForBatch");
            // The document entry is bound as CABaseEntry, not as BaseEntry like in
            // GetSerializationDocumentSNumbersForBatch, to match this query's own resource text.
            qm.AddParameter("CABaseEntry", CABaseEntry);
            qm.AddParameter("DistNumber", DistNumber);
            qm.AddParameter("ItemCode", ItemCode);
            return qm.Execute(Token);
        }
        #endregion GetCASerializationDocumentSNumbersForBatch
        #region GetDocumentMasterDataCodeByDocEntry
        public CTRecordset GetDocumentMasterDataCodeByDocEntry(string Token, int DocEntry)
        {
            QueryManager qm = new QueryManager();
            // Looks up by DocEntry and binds it under that name, whereas the code-list queries
            // above use BaseEntry.
            qm.CommandText = ResourceMenager.GetResurce("GetDocumentMasterDataCodeByDocEntry");
            qm.AddParameter("DocEntry", DocEntry);
            return qm.Execute(Token);
        }
        #endregion GetDocumentMasterDataCodeByDocEntry
        #region GetCADocumentMasterDataCodeByDocEntry
        public CTRecordset GetCADocumentMasterDataCodeByDocEntry(string Token, int DocEntry)
        {
            QueryManager qm = new QueryManager();
            // This is the CA counterpart of the previous lookup and differs only in the resource
            // entry it loads.
            qm.CommandText = ResourceMenager.GetResurce("GetCADocumentMasterDataCodeByDocEntry");
            qm.AddParameter("DocEntry", DocEntry);
            return qm.Execute(Token);
        }
        #endregion GetCADocumentMasterDataCodeByDocEntry


        #region Private Methods
        /// <summary>
        /// Builds the list of direction names from a flags value by testing In and then Out, so In
        /// always comes before Out. For In | Out it returns In, Out, and any other bits in the
        /// value are ignored.
        /// </summary>
        private List<string> GetDocumentsDirectionsList(DocumentMasterData.Directions direction)
        {
            List<string> directionsList = new List<string>();
            // A bitwise test is used so that a combined value matches each flag it contains.
            // ToString on the single flag gives its member name, here In.
            if ((direction & DocumentMasterData.Directions.In) != 0) { directionsList.Add(DocumentMasterData.Directions.In.ToString()); }
            if ((direction & DocumentMasterData.Directions.Out) != 0) { directionsList.Add(DocumentMasterData.Directions.Out.ToString()); }

            return directionsList;
        }
        #endregion Private Methods
    }
}

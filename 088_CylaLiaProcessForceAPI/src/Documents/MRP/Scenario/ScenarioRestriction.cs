/*
 * Wraps one restriction row of an MRP scenario, kept as named entries in the inherited
 * FieldDictionary, and adds read-only DS_ properties that look up details of the document the row
 * points to. U_ObjectCode picks the document kind and U_DocEntry the key value. Each DS_ getter
 * first asks the private mapping functions at the end of the class for a table name and column
 * names for that object code. It then runs a one-column query and returns a default value (empty
 * string or DateTime.MinValue) when the code has no mapping. Nothing is cached, so every read of a
 * DS_ property runs a new query through the inherited Token.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    /// <summary>
    /// A scenario restriction row that serves both as a child bean and as the enumerable
    /// IScenarioRestrictions collection. Its field values are stored in FieldDictionary under the
    /// same keys as the property names.
    /// </summary>
    class ScenarioRestriction : ChildBeans, IScenarioRestrictions 
    {
        /// <summary>
        /// Passes the master flag unchanged to the ChildBeans base constructor.
        /// </summary>
        public ScenarioRestriction(bool master)
            : base(master)
        {
        }

        /// <summary>
        /// Builds the row from an existing ChildBeans instance by handing it to the base
        /// constructor.
        /// </summary>
        public ScenarioRestriction(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        /// <summary>
        /// Passes the master flag and the owning UDO bean to the base constructor.
        /// </summary>
        public ScenarioRestriction(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        /// <summary>
        /// A row counts as filled only when it names an object code and has either a positive
        /// document key or a code. For example, U_ObjectCode "17" with U_DocEntry 0 and an empty
        /// U_Code gives false, while the same row with U_DocEntry 5 gives true.
        /// </summary>
        public override bool IsRowFilled()
        {

            return !string.IsNullOrEmpty(U_ObjectCode) && (U_DocEntry > 0 || !string.IsNullOrEmpty(U_Code));
        }


        /// <summary>
        /// Delegates enumeration to a ChildBeansEnum built around this instance, typed as
        /// IScenarioRestrictions.
        /// </summary>
        public IEnumerator<IScenarioRestrictions> GetEnumerator()
        {
            return new ChildBeansEnum<IScenarioRestrictions>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable form forwards to the generic enumerator, so both kinds of
        /// enumeration behave the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// The plain properties below read and write FieldDictionary entries by key and return
        /// Value unconverted. Each key must exist in the dictionary for the accessor to work.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        /// <summary>
        /// Object has a getter and no setter, so this class exposes it for reading only.
        /// </summary>
        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        /// <summary>
        /// LogInst is also exposed for reading only.
        /// </summary>
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
        }

        public string U_Code
        {
            get { return FieldDictionary["U_Code"].Value; }
            set { FieldDictionary["U_Code"].Value = value; }
        }

        public string U_ObjectCode
        {
            get { return FieldDictionary["U_ObjectCode"].Value; }
            set { FieldDictionary["U_ObjectCode"].Value = value; }
        }

        /// <summary>
        /// Holds the key value that every DS_ lookup passes to the query as its parameter.
        /// </summary>
        public int U_DocEntry
        {
            get { return FieldDictionary["U_DocEntry"].Value; }
            set { FieldDictionary["U_DocEntry"].Value = value; }
        }

        public YesNoType U_Selected
        {
            get { return FieldDictionary["U_Selected"].Value; }
            set { FieldDictionary["U_Selected"].Value = value; }
        }

        public CardType U_BpType
        {
            get { return FieldDictionary["U_BpType"].Value; }
            set { FieldDictionary["U_BpType"].Value = value; }
        }

        /// <summary>
        /// Looks up the document number of the referenced document and returns it as text. It
        /// returns an empty string when U_ObjectCode has no table mapping. The value is converted
        /// with ToString, so a numeric column still comes back as a string.
        /// </summary>
        public string DS_DocumentNumber
        {
            get
            {
                string documentNumber = string.Empty;
                QueryManager transactionQuery = new QueryManager();
                // A null or empty table name means the object code is unknown here, and the query
                // is skipped.
                string tableName = ObjectTableName(U_ObjectCode);
                if (!string.IsNullOrEmpty(tableName))
                {
                    transactionQuery.SimpleTableName = tableName;
                    // For "1250000025" this selects "Number" and filters on "AbsID" in table
                    // "OOAT". For any other mapped code, such as "22", it selects "DocNum" and
                    // filters on "DocEntry" in "OPOR".
                    transactionQuery.SetSimpleResultFields(new string[] { DocumentNumberColumnName(U_ObjectCode) });
                    transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                    // The using block disposes the recordset as soon as the first field has been
                    // read.
                    using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                    {
                        // Reads only the first field of the current record.
                        documentNumber = transactionRecordset.Fields.Item(0).Value.ToString();
                    }
                }
                return documentNumber;
            }
        }

        /// <summary>
        /// Returns the Requester column of the referenced document. It returns an empty string when
        /// the object code is not one of the seven codes accepted by HasRequesterColumn, or when
        /// that code has no table name.
        /// </summary>
        public string DS_Requester
        {
            get
            {
                string requester = string.Empty;
                // Checking the column support first keeps the query from naming a Requester column
                // for codes such as "1250000025" or "CT_PF_ManufacOrd". For those codes the result
                // stays empty.
                if (HasRequesterColumn(U_ObjectCode))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { "Requester" });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            // The field value is cast directly to string, unlike
                            // DS_DocumentNumber, which uses ToString.
                            requester = (string)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return requester;
            }
        }

        /// <summary>
        /// Returns the CardCode column of the referenced document, using the same guard pattern as
        /// DS_Requester with HasCardCodeColumn.
        /// </summary>
        public string DS_CardCode
        {
            get
            {
                string cardCode = string.Empty;
                // HasCardCodeColumn accepts the same seven codes as HasRequesterColumn. Any other
                // code gives an empty string without a query.
                if (HasCardCodeColumn(U_ObjectCode))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { "CardCode" });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            cardCode = (string)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return cardCode;
            }
        }

        /// <summary>
        /// Returns the required date of the referenced document, or DateTime.MinValue when the code
        /// has no required-date column or no table. The value read from the database is also
        /// replaced by MinValue when it equals the sentinel date in the comparison below.
        /// </summary>
        public DateTime DS_RequiredDate
        {
            get
            {
                DateTime requiredDate = DateTime.MinValue;
                // The column name depends on the code. "CT_PF_ManufacOrd" maps to
                // "U_RequiredDate", the seven standard codes map to "ReqDate", and anything else
                // gives null.
                string columnName = RequiredDateColumnName(U_ObjectCode);
                if (!string.IsNullOrEmpty(columnName))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { columnName });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            // The first field is compared with the constructed sentinel date. Only
                            // a different value is stored, so a stored sentinel becomes
                            // DateTime.MinValue for callers.
                            if ((DateTime)transactionRecordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                                requiredDate = (DateTime)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return requiredDate;
            }
        }

        /// <summary>
        /// Returns the document date column of the referenced document, with the same sentinel and
        /// MinValue handling as DS_RequiredDate.
        /// </summary>
        public DateTime DS_DocumentDate
        {
            get
            {
                DateTime documentDate = DateTime.MinValue;
                // Six codes map to "TaxDate". "1250000001" is not among them, so it gets MinValue
                // here even though it has a table.
                string columnName = DocumentDateColumnName(U_ObjectCode);
                if (!string.IsNullOrEmpty(columnName))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { columnName });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            if ((DateTime)transactionRecordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                                documentDate = (DateTime)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return documentDate;
            }
        }

        /// <summary>
        /// Returns the due date of the referenced document, with the same sentinel and MinValue
        /// handling as the other date getters.
        /// </summary>
        public DateTime DS_DocDueDate
        {
            get
            {
                DateTime docDate = DateTime.MinValue;
                string columnName = DocDueDateColumnName(U_ObjectCode);
                if (!string.IsNullOrEmpty(columnName))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { columnName });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            if ((DateTime)transactionRecordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                                docDate = (DateTime)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return docDate;
            }
        }

        /// <summary>
        /// Returns the end date of the referenced document. Only "CT_PF_ManufacOrd"
        /// ("U_PlannedEndDate") and "1250000025" ("EndDate") have a column, so every other code
        /// returns MinValue.
        /// </summary>
        public DateTime DS_EndDate
        {
            get
            {
                DateTime endDate = DateTime.MinValue;
                string columnName = EndDateColumnName(U_ObjectCode);
                if (!string.IsNullOrEmpty(columnName))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { columnName });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            if ((DateTime)transactionRecordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                                endDate = (DateTime)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return endDate;
            }
        }

        /// <summary>
        /// Returns the start date of the referenced document. Only "CT_PF_ManufacOrd"
        /// ("U_PlannedStartDate") and "1250000025" ("StartDate") have a column.
        /// </summary>
        public DateTime DS_StartDate
        {
            get
            {
                DateTime startDate = DateTime.MinValue;
                string columnName = StartDateColumnName(U_ObjectCode);
                if (!string.IsNullOrEmpty(columnName))
                {
                    QueryManager transactionQuery = new QueryManager();
                    string tableName = ObjectTableName(U_ObjectCode);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        transactionQuery.SimpleTableName = tableName;
                        transactionQuery.SetSimpleResultFields(new string[] { columnName });
                        transactionQuery.SetSimpleWhereFields(new string[] { KeyColumnName(U_ObjectCode) });
                        using (CTRecordset transactionRecordset = transactionQuery.ExecuteSimpleParameters(Token, U_DocEntry))
                        {
                            // This getter reads the field only when the recordset reports at least
                            // one record. With no matching document it returns MinValue.
                            if (transactionRecordset.RecordCount > 0)
                                if ((DateTime)transactionRecordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                                    startDate = (DateTime)transactionRecordset.Fields.Item(0).Value;
                        }
                    }
                }
                return startDate;
            }
        }

        #region Functions
        /// <summary>
        /// Maps an object code to its required-date column. Seven codes share "ReqDate",
        /// "CT_PF_ManufacOrd" uses "U_RequiredDate", and unlisted codes, including "1250000025",
        /// return null.
        /// </summary>
        private string RequiredDateColumnName(string objectCode)
        {
            string columnName = null;
            switch (objectCode)
            {
                case "1470000113":
                    columnName = "ReqDate";
                    break;
                case "540000006":
                    columnName = "ReqDate";
                    break;
                case "22":
                    columnName = "ReqDate";
                    break;
                case "23":
                    columnName = "ReqDate";
                    break;
                case "17":
                    columnName = "ReqDate";
                    break;
                case "1250000001":
                    columnName = "ReqDate";
                    break;
                case "13":
                    columnName = "ReqDate";
                    break;
                case "CT_PF_ManufacOrd":
                    columnName = "U_RequiredDate";
                    break;
            }
            return columnName;
        }
        /// <summary>
        /// Maps an object code to its document-date column. Six codes return "TaxDate" and all
        /// others return null.
        /// </summary>
        private string DocumentDateColumnName(string objectCode)
        {
            string columnName = null;
            switch (objectCode)
            {
                case "1470000113":
                    columnName = "TaxDate";
                    break;
                case "540000006":
                    columnName = "TaxDate";
                    break;
                case "22":
                    columnName = "TaxDate";
                    break;
                case "23":
                    columnName = "TaxDate";
                    break;
                case "17":
                    columnName = "TaxDate";
                    break;
                case "13":
                    columnName = "TaxDate";
                    break;
            }
            return columnName;
        }
        /// <summary>
        /// Maps an object code to its due-date column. The seven standard codes return "DocDueDate"
        /// and all others return null.
        /// </summary>
        private string DocDueDateColumnName(string objectCode)
        {
            string columnName = null;
            switch (objectCode)
            {
                case "1470000113":
                    columnName = "DocDueDate";
                    break;
                case "540000006":
                    columnName = "DocDueDate";
                    break;
                case "22":
                    columnName = "DocDueDate";
                    break;
                case "23":
                    columnName = "DocDueDate";
                    break;
                case "17":
                    columnName = "DocDueDate";
                    break;
                case "1250000001":
                    columnName = "DocDueDate";
                    break;
                case "13":
                    columnName = "DocDueDate";
                    break;
            }
            return columnName;
        }
        /// <summary>
        /// Maps an object code to its start-date column. Only two codes are listed, and each has
        /// its own column name.
        /// </summary>
        private string StartDateColumnName(string objectCode)
        {
            string columnName = null;
            switch (objectCode)
            {
                case "CT_PF_ManufacOrd":
                    columnName = "U_PlannedStartDate";
                    break;
                case "1250000025":
                    columnName = "StartDate";
                    break;
            }
            return columnName;
        }
        /// <summary>
        /// Maps an object code to its end-date column, listing the same two codes as
        /// StartDateColumnName.
        /// </summary>
        private string EndDateColumnName(string objectCode)
        {
            string columnName = null;
            switch (objectCode)
            {
                case "CT_PF_ManufacOrd":
                    columnName = "U_PlannedEndDate";
                    break;
                case "1250000025":
                    columnName = "EndDate";
                    break;
            }
            return columnName;
        }
        /// <summary>
        /// Returns true for the seven codes whose tables are queried for a Requester column, and
        /// false for every other code, including null.
        /// </summary>
        private bool HasRequesterColumn(string objectCode)
        {
            switch (objectCode)
            {
                case "1470000113":
                    return true;
                case "540000006":
                    return true;
                case "22":
                    return true;
                case "23":
                    return true;
                case "17":
                    return true;
                case "1250000001":
                    return true;
                case "13":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Returns true for the same seven codes as HasRequesterColumn. A code added to one list is
        /// not added to the other automatically.
        /// </summary>
        private bool HasCardCodeColumn(string objectCode)
        {
            switch (objectCode)
            {
                case "1470000113":
                    return true;
                case "540000006":
                    return true;
                case "22":
                    return true;
                case "23":
                    return true;
                case "17":
                    return true;
                case "1250000001":
                    return true;
                case "13":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Maps an object code to the table every DS_ query reads from. Nine codes are listed and
        /// any other code returns null, which makes each DS_ getter return its default.
        /// </summary>
        private string ObjectTableName(string objectCode)
        {
            switch (objectCode)
            {
                case "1470000113":
                    return "OPRQ";
                case "540000006":
                    return "OPQT";
                case "22":
                    return "OPOR";
                case "1250000025":
                    return "OOAT";
                case "23":
                    return "OQUT";
                case "17":
                    return "ORDR";
                case "CT_PF_ManufacOrd":
                    return "@CT_PF_OMOR";
                case "1250000001":
                    return "OWTQ";
                case "13":
                    return "OINV";
                default:
                    return null;
            }
        }
        /// <summary>
        /// "1250000025" is the only code with its own document number column. Every other code,
        /// including unmapped ones, gets "DocNum".
        /// </summary>
        private string DocumentNumberColumnName(string objectCode)
        {
            return objectCode == "1250000025" ? "Number" : "DocNum";
        }
        /// <summary>
        /// The key column that U_DocEntry is matched against is "AbsID" for "1250000025" and
        /// "DocEntry" for all other codes.
        /// </summary>
        private string KeyColumnName(string objectCode)
        {
            return objectCode == "1250000025" ? "AbsID" : "DocEntry";
        }
        #endregion
    }
}

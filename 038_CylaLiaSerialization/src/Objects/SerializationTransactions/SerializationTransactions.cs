/*
 * Represents one record of a serialization transaction table as a bean whose typed properties read
 * and write entries of the inherited FieldDictionary. Before a record is added, BeforeAdd assigns
 * a generated code to both Code and Name and fills in any unset creation date and time. The DS_
 * properties are read-only lookups that query other tables through QueryManager with the bean's
 * Token, keyed on the stored codes and IDs. The warehouse, bin and document lookups return an
 * empty string or zero when the key is unset or no row matches. User and employee rows are fetched
 * on first use and kept in two private fields, so several name properties share one query.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Database;
using static CylaLia.Serialization.Tools.Tools;
using System;

namespace CylaLia.Serialization.Objects.SerializationTransactions
{
    public class SerializationTransactions : UDOBean, ISerializationTransactions
    {
        /// <summary>
        /// Cached user lookup result; stays null until GetUserRecordset runs with a positive
        /// U_UserID, and is then reused without re-querying even if U_UserID later changes.
        /// </summary>
        private CTRecordset UserRecordset;
        /// <summary>
        /// Cached employee lookup result, filled and reused the same way as UserRecordset but keyed
        /// on U_EmplID.
        /// </summary>
        private CTRecordset EmployeeRecordset;

        /// <summary>
        /// Binds the bean to its UDO code and table name and registers empty child collections.
        /// </summary>
        public SerializationTransactions()
        {
            Childs = new System.Collections.Generic.Dictionary<string, CylaLia.Core2.Beans.ChildBeans>();
            UDOCode = @"CT_SR_Transactions";
            TableName = @"CT_SR_OSTR";
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
        }

        /// <summary>
        /// Runs before the record is inserted: asks the generator for the next value of the Code
        /// column and copies it into Name too, so both columns hold the same key.
        /// </summary>
        protected override bool BeforeAdd()
        {
            var UDOCodeGeneratorEx = new CylaLia.Core2.Beans.UDOCodeGeneratorEx(this, true, "Code");
            var newCode = UDOCodeGeneratorEx.NextCode();
            this.Code = newCode;
            this.Name = newCode;

            // DateTime.MinValue marks an unset date, so a caller-supplied date is kept; otherwise
            // the date becomes today at midnight.
            if (U_CreateDate == DateTime.MinValue)
            {
                U_CreateDate = DateTime.Today;
            }

            // An unset time gets the full current timestamp rather than a date-only value.
            if (U_CreateTime == DateTime.MinValue)
            {
                U_CreateTime = DateTime.Now;
            }

            // Delegating last means the base step runs with Code, Name and the dates already
            // filled.
            return base.BeforeAdd();
        }

        /// <summary>
        /// Each column property reads and writes the FieldDictionary entry named like the property,
        /// so renaming a property means renaming its key string as well.
        /// </summary>
        public string Code
        {
            get => (FieldDictionary["Code"].Value);
            set => FieldDictionary["Code"].Value = value;
        }

        public string Name
        {
            get => (FieldDictionary["Name"].Value);
            set => FieldDictionary["Name"].Value = value;
        }

        public string U_ParentCode
        {
            get => (FieldDictionary["U_ParentCode"].Value);
            set => FieldDictionary["U_ParentCode"].Value = value;
        }

        public string U_TransType
        {
            get => (FieldDictionary["U_TransType"].Value);
            set => FieldDictionary["U_TransType"].Value = value;
        }

        public int U_TransEntry
        {
            get => (FieldDictionary["U_TransEntry"].Value);
            set => FieldDictionary["U_TransEntry"].Value = value;
        }

        public int U_TransLineNum
        {
            get => (FieldDictionary["U_TransLineNum"].Value);
            set => FieldDictionary["U_TransLineNum"].Value = value;
        }

        public DateTime U_CreateDate
        {
            get => (FieldDictionary["U_CreateDate"].Value);
            set => FieldDictionary["U_CreateDate"].Value = value;
        }

        [CylaLia.Core2.DI.Attributes.TimeType]
        public DateTime U_CreateTime
        {
            get => (FieldDictionary["U_CreateTime"].Value);
            set => FieldDictionary["U_CreateTime"].Value = value;
        }

        public int U_UserID
        {
            get => (FieldDictionary["U_UserID"].Value);
            set => FieldDictionary["U_UserID"].Value = value;
        }

        public int U_EmplID
        {
            get => (FieldDictionary["U_EmplID"].Value);
            set => FieldDictionary["U_EmplID"].Value = value;
        }

        public string U_SUCode
        {
            get => (FieldDictionary["U_SUCode"].Value);
            set => FieldDictionary["U_SUCode"].Value = value;
        }

        public int U_Direction
        {
            get => (FieldDictionary["U_Direction"].Value);
            set => FieldDictionary["U_Direction"].Value = value;
        }

        public int U_BinAbs
        {
            get => (FieldDictionary["U_BinAbs"].Value);
            set => FieldDictionary["U_BinAbs"].Value = value;
        }

        public string U_WhsCode
        {
            get => (FieldDictionary["U_WhsCode"].Value);
            set => FieldDictionary["U_WhsCode"].Value = value;
        }

        /// <summary>
        /// Looks up WhsName in OWHS for the stored warehouse code; a null or empty code skips the
        /// query, and a code with no matching row also yields an empty string.
        /// </summary>
        public string DS_WhsName
        {
            get
            {
                string ret = string.Empty;
                if (!string.IsNullOrEmpty(U_WhsCode))
                {
                    var queryManager = new CylaLia.Core2.DI.Database.QueryManager()
                    {
                        SimpleTableName = "OWHS",
                    };
                    queryManager.SetSimpleResultFields(new string[] { "WhsName" });
                    queryManager.SetSimpleWhereFields(new string[] { "WhsCode" });
                    var recordset = queryManager.ExecuteSimpleParameters(Token, U_WhsCode);
                    if (recordset.RecordCount > 0)
                        ret = recordset.Fields.Item(0).Value;
                }
                return ret;
            }
        }

        public string DS_BinCode
        {
            get
            {
                string ret = string.Empty;
                // Only a positive U_BinAbs is looked up, so 0 means no bin and gives an empty
                // string.
                if (U_BinAbs > 0)
                {
                    var queryManager = new CylaLia.Core2.DI.Database.QueryManager()
                    {
                        SimpleTableName = "OBIN",
                    };
                    queryManager.SetSimpleResultFields(new string[] { "BinCode" });
                    queryManager.SetSimpleWhereFields(new string[] { "AbsEntry" });
                    var recordset = queryManager.ExecuteSimpleParameters(Token, U_BinAbs);
                    if (recordset.RecordCount > 0)
                        ret = recordset.Fields.Item(0).Value;
                }

                return ret;
            }
        }

        /// <summary>
        /// When U_UserID is 0 or less no query runs, GetUserRecordset returns null, and the
        /// null-conditional chain falls back to an empty string.
        /// </summary>
        public string DS_UserCode => GetUserRecordset()?.Fields.Item("USER_CODE").Value ?? string.Empty;

        public string DS_UserName => GetUserRecordset()?.Fields.Item("U_Name").Value ?? string.Empty;

        /// <summary>
        /// The employee name properties share one cached recordset and fall back to an empty string
        /// when U_EmplID is 0 or less.
        /// </summary>
        public string DS_EmployeeFirstName => GetEmployeeRecordset()?.Fields.Item("firstName").Value ?? string.Empty;

        public string DS_EmployeeLastName => GetEmployeeRecordset()?.Fields.Item("lastName").Value ?? string.Empty;

        /// <summary>
        /// Maps U_TransType to a document table and reads DocNum for the row whose DocEntry equals
        /// U_TransEntry; for example, with U_TransEntry 15 the result is that table's DocNum for
        /// DocEntry 15. An unmapped type or a missing row gives 0.
        /// </summary>
        public int DS_DocumentNumber
        {
            get
            {
                int ret = 0;
                var tableName = CommonTools.getTableNameForSAPObjectType(this.U_TransType);
                if (!string.IsNullOrEmpty(tableName))
                {
                    var queryManager = new CylaLia.Core2.DI.Database.QueryManager()
                    {
                        SimpleTableName = tableName,
                    };
                    queryManager.SetSimpleResultFields(new string[] { "DocNum" });
                    queryManager.SetSimpleWhereFields(new string[] { "DocEntry" });
                    var recordset = queryManager.ExecuteSimpleParameters(Token, U_TransEntry);
                    if (recordset.RecordCount > 0)
                        ret = recordset.Fields.Item(0).Value;
                }

                return ret;
            }
        }

        /// <summary>
        /// Queries OUSR by USERID only on the first call made with a positive U_UserID; later calls
        /// return the stored recordset, and null is returned while no query has been made.
        /// </summary>
        private CTRecordset GetUserRecordset()
        {
            if (UserRecordset is null && U_UserID > 0)
            {
                QueryManager queryManager = new QueryManager()
                {
                    SimpleTableName = "OUSR",
                };
                queryManager.SetSimpleResultFields(new string[] { "USER_CODE", "U_NAME" });
                queryManager.SetSimpleWhereFields(new string[] { "USERID" });
                UserRecordset = queryManager.ExecuteSimpleParameters(Token, U_UserID);
            }

            return UserRecordset;
        }

        /// <summary>
        /// Queries OHEM by empID only once, on the first call with a positive U_EmplID; until then
        /// the method returns null.
        /// </summary>
        private CTRecordset GetEmployeeRecordset()
        {
            if (EmployeeRecordset is null && U_EmplID > 0)
            {
                QueryManager queryManager = new QueryManager()
                {
                    SimpleTableName = "OHEM",
                };
                queryManager.SetSimpleResultFields(new string[] { "firstName", "lastName" });
                queryManager.SetSimpleWhereFields(new string[] { "empID" });
                EmployeeRecordset = queryManager.ExecuteSimpleParameters(Token, U_EmplID);
            }

            return EmployeeRecordset;
        }
    }
}

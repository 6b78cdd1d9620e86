/*
 * Supplies helper lookups and the header field properties for a quality control test document.
 * GetConditionTypeAbbrev turns a ConditionType into a two-letter code. GetNextQcTestNo asks for
 * the next test number. Two methods read the batch and serial numbers stored against the complaint
 * in U_ComplaintNo, and two generic lookups fetch one string or integer by key. Every property
 * reads and writes its own entry in the shared FieldDictionary, so the properties and the helpers
 * see the same stored values.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{

    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        /// <summary>
        /// Maps each condition to a two-letter code. Between and any value not listed both give
        /// "BT", so a condition added to the enum later gets the Between code rather than an error.
        /// </summary>
        public static string GetConditionTypeAbbrev(ConditionType conditionType)
        {
            switch (conditionType)
            {
                case ConditionType.Equal:
                    return "EQ";
                case ConditionType.NotEqual:
                    return "NE";
                case ConditionType.GratherThan:
                    return "GT";
                case ConditionType.GratherThanOrEqual:
                    return "GE";
                case ConditionType.LessThan:
                    return "LT";
                case ConditionType.LessThanOrEqual:
                    return "LE";
                case ConditionType.Between:
                    return "BT";
                default:
                    return "BT";
            }
        }

        /// <summary>
        /// Asks QualityControlBaseQueries for the next test number under this object's Token. If
        /// that throws, the error is passed to ExceptionHandler.RegisterError with a second
        /// argument of true, and 1 is returned, so the caller still gets a number when the query
        /// fails.
        /// </summary>
        private int GetNextQcTestNo()
        {
            try
            {
                var buffer = new QualityControlBaseQueries().GetNextQualityControlTestNo(this.Token);
                return buffer;
            }
            catch (Exception e)
            {
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(e.Message, true, e);
                return 1;
            }
        }

        private List<string> GetComplaintBatches()
        {
            var batches = new List<string>();

            // A complaint number of zero or below means no complaint is linked, so the method
            // returns an empty list without running a query.
            if (U_ComplaintNo <= 0) return batches;

            /*Batch numbers*/
            try
            {
                var qmg = new QueryManager();
                qmg.SimpleTableName = "@CT_PF_CPL2";
                qmg.SetSimpleResultFields("U_Batch");
                qmg.SetSimpleWhereFields("U_ComplaintNo");
                // The using block disposes the record set on every way out, including the early
                // return when no rows are found.
                using (var rs = qmg.ExecuteSimpleParameters(Token, U_ComplaintNo))
                {
                    var rc = rs.RecordCount;

                    if (0 == rc)
                    {
                        return batches;
                    }

                    // The loop reads exactly RecordCount rows. MoveNext after each read moves the
                    // cursor, so each pass reads the next row instead of the first one again.
                    for (var i = 0; i < rc; i++)
                    {
                        batches.Add(rs.Fields.Item("U_Batch").Value);
                        rs.MoveNext();
                    }
                }
                return batches;
            }
            catch (Exception e)
            {
                // Unlike GetStringValue and GetIntValue, these list readers do not swallow
                // failures. They rethrow as a new Exception with the same message and the original
                // as its inner exception.
                throw new Exception(e.Message, e);
            }
        }

        private List<int> GetComplaintSerialNo()
        {
            var serialNumbers = new List<int>();

            // Same guard as the batch reader: a complaint number of zero or below returns an empty
            // list with no query.
            if (U_ComplaintNo <= 0) return serialNumbers;

            /*Serial numbers*/
            try
            {
                var qmg = new QueryManager();
                qmg.SimpleTableName = "@CT_PF_CPL3";
                qmg.SetSimpleResultFields("U_SysNumber");
                qmg.SetSimpleWhereFields("U_ComplaintNo");
                using (var rs = qmg.ExecuteSimpleParameters(Token, U_ComplaintNo))
                {
                    var rc = rs.RecordCount;

                    if (0 == rc)
                    {
                        return serialNumbers;
                    }

                    for (var i = 0; i < rc; i++)
                    {
                        serialNumbers.Add(rs.Fields.Item("U_SysNumber").Value);
                        rs.MoveNext();
                    }
                }

                return serialNumbers;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the value of columnName in tableName from the row where compareColumn equals
        /// compareValue. A null or empty argument returns an empty string before any query runs.
        /// Any exception from the query also returns an empty string, so callers get the same empty
        /// result for bad arguments and for a failed lookup.
        /// </summary>
        private string GetStringValue(string tableName, string columnName, string compareColumn, string compareValue)
        {
            if (string.IsNullOrEmpty(tableName)) return string.Empty;
            if (string.IsNullOrEmpty(columnName)) return string.Empty;
            if (string.IsNullOrEmpty(compareColumn)) return string.Empty;
            if (string.IsNullOrEmpty(compareValue)) return string.Empty;

            try
            {
                // All four arguments are passed straight through to
                // QueryManager.ExecuteSimpleQuery, which is typed as string here.
                return QueryManager.ExecuteSimpleQuery<string>(Token, tableName, columnName, compareColumn, compareValue);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Integer counterpart of GetStringValue. It returns 0 for a blank argument or for any
        /// exception, so to the caller a stored value of 0 looks the same as a failed lookup.
        /// </summary>
        private int GetIntValue(string tableName, string columnName, string compareColumn, string compareValue)
        {
            if (string.IsNullOrEmpty(tableName)) return 0;
            if (string.IsNullOrEmpty(columnName)) return 0;
            if (string.IsNullOrEmpty(compareColumn)) return 0;
            if (string.IsNullOrEmpty(compareValue)) return 0;

            try
            {
                return QueryManager.ExecuteSimpleQuery<int>(Token, tableName, columnName, compareColumn, compareValue);
            }
            catch
            {
                return 0;
            }
        }

        #region Properties

        /// <summary>
        /// Each header property reads and writes the FieldDictionary entry of the same name, so
        /// setting a property changes the value in that shared dictionary, and the reverse.
        /// </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }


        public int DocNum { get { return FieldDictionary["DocNum"].Value; } set { FieldDictionary["DocNum"].Value = value; } }


        public int Period { get { return FieldDictionary["Period"].Value; } set { FieldDictionary["Period"].Value = value; } }


        public int Instance { get { return FieldDictionary["Instance"].Value; } set { FieldDictionary["Instance"].Value = value; } }


        public int Series { get { return FieldDictionary["Series"].Value; } set { FieldDictionary["Series"].Value = value; } }


        public string Handwrtten { get { return FieldDictionary["Handwrtten"].Value; } set { FieldDictionary["Handwrtten"].Value = value; } }


        public string Canceled { get { return FieldDictionary["Canceled"].Value; } set { FieldDictionary["Canceled"].Value = value; } }


        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }


        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }


        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }


        public string Transfered { get { return FieldDictionary["Transfered"].Value; } set { FieldDictionary["Transfered"].Value = value; } }


        public string Status { get { return FieldDictionary["Status"].Value; } set { FieldDictionary["Status"].Value = value; } }


        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }


        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }

        /// <summary>
        /// UpdateTime is the only property here marked with TimeType, although CreateDate and
        /// UpdateDate are also declared as DateTime.
        /// </summary>
        [TimeType]
        public DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }


        public string DataSource { get { return FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }


        public string U_PFVersion { get { return FieldDictionary["U_PFVersion"].Value; } set { FieldDictionary["U_PFVersion"].Value = value; } }


        public string U_PFDBVersion { get { return FieldDictionary["U_PFDBVersion"].Value; } set { FieldDictionary["U_PFDBVersion"].Value = value; } }


        /// <summary>
        /// Holds the header's QC test number as an integer, stored under the U_QcTestNo entry.
        /// </summary>
        public int U_QcTestNo { get { return FieldDictionary["U_QcTestNo"].Value; } set { FieldDictionary["U_QcTestNo"].Value = value; } }


        public int U_QcPoolNo { get { return FieldDictionary["U_QcPoolNo"].Value; } set { FieldDictionary["U_QcPoolNo"].Value = value; } }


        public string U_TestProtocolNo { get { return FieldDictionary["U_TestProtocolNo"].Value; } set { FieldDictionary["U_TestProtocolNo"].Value = value; } }


        public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }


        public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }


        public string U_ItemName { get { return FieldDictionary["U_ItemName"].Value; } set { FieldDictionary["U_ItemName"].Value = value; } }


        public string U_ItemUoM { get { return FieldDictionary["U_ItemUoM"].Value; } set { FieldDictionary["U_ItemUoM"].Value = value; } }


        /// <summary>
        /// U_RevCode is the last header field in this part. Like the rest, it is stored only in
        /// FieldDictionary under its own name.
        /// </summary>
        public string U_RevCode { get { return FieldDictionary["U_RevCode"].Value; } set { FieldDictionary["U_RevCode"].Value = value; } }

        #endregion Properties
    }
}

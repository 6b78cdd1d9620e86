/*
 * Builds per-user records that pair a form with a user-defined field, for visibility settings, and
 * filters out those already stored in the CPRF table. Master-data and document UDO tables supply
 * form IDs with their field names. These are flattened to form/field pairs and then crossed with
 * every USERID read from OUSR. Existing CPRF rows are read as FormID/ItemID/UserSign triples,
 * trimmed to the forms in the process, and subtracted from the full set. The subtraction depends
 * on the value equality defined on UdfFieldWithHisFormIdPerUser, and each catch block rethrows the
 * exception unchanged.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.Core2.DI.Tools
{
    public static class SettingsUDFVisibilityTools
    {
        public static List<UdfFieldWithHisFormIdPerUser> RemoveUsersDefinedFieldsThatWereAlreadyInCprfTable(List<UdfFieldWithHisFormIdPerUser> userDefinedValuesAlreadyInDatabase, List<UdfFieldWithHisFormIdPerUser> wholeDatasForSettingsVisibility)
        {
            try
            {
                // Except uses the Equals and GetHashCode overrides below, so an entry is dropped
                // only when its form, U_-prefixed field and user sign all match a database row.
                // Except also removes duplicates within the remaining set.
                return wholeDatasForSettingsVisibility.Except(userDefinedValuesAlreadyInDatabase).ToList();
            }
            catch
            {
                throw;
            }
        }
        public static void DeleteUserDefinedFieldsNotConcernedInProcessFromCollection(List<UdfFieldWithHisFormIdPerUser> userDefinedValuesAlreadyInDatabase, List<string> listOfFormsConcernedInProcess)
        {
            try
            {
                // Changes the caller's list in place rather than returning a new one.
                // List.Contains is a linear search, so the cost grows with both list sizes.
                userDefinedValuesAlreadyInDatabase.RemoveAll(p => !listOfFormsConcernedInProcess.Contains(p.Form));
            }
            catch
            {
                throw;
            }
        }
        public static List<UdfFieldWithHisFormIdPerUser> GetUserDefinedFieldsAlreadyInCprfTable(string Token)
        {
            try
            {
                List<UdfFieldWithHisFormIdPerUser> ret = new List<UdfFieldWithHisFormIdPerUser>();
                var q = new QueryManager();
                q.SimpleTableName = "CPRF";
                q.SetSimpleResultFields("FormID", "ItemID", "UserSign");
                q.Distinct = true;
                string rs;
                // The record is disposed once its XML has been read, before any parsing happens.
                using (var record = q.ExecuteSimpleParameters(Token))
                {
                    rs = record.GetAsXML();
                }
                XDocument doc = XDocument.Parse(rs);
                // Matching on LocalName finds the row elements whatever XML namespace the
                // recordset output carries.
                XElement[] rows = doc.Descendants().Where(p => p.Name.LocalName == "row").ToArray();
                foreach (var row in rows)
                {
                    // First throws InvalidOperationException if a row lacks one of the three
                    // elements. ItemID is passed as the field name, so it gains a U_ prefix if it
                    // has none.
                    var formID = row.Descendants().First(p => p.Name.LocalName == "FormID").Value;
                    var itemID = row.Descendants().First(p => p.Name.LocalName == "ItemID").Value;
                    var userSign = row.Descendants().First(p => p.Name.LocalName == "UserSign").Value;
                    ret.Add(new UdfFieldWithHisFormIdPerUser(formID, itemID, userSign));
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a cross product with users in the outer loop. For example, 2 users and 3 fields
        /// give 6 records, grouped user by user in the order of usersIDs.
        /// </summary>
        public static List<UdfFieldWithHisFormIdPerUser> MultiplyFieldsSingularlyByUsers(List<string> usersIDs, List<UdfFieldWithHisFormId> allUserDefinedFieldsEachFieldSingular)
        {
            try
            {
                List<UdfFieldWithHisFormIdPerUser> ret = new List<UdfFieldWithHisFormIdPerUser>();
                foreach (var userID in usersIDs)
                {
                    foreach (var udfField in allUserDefinedFieldsEachFieldSingular)
                    {
                        UdfFieldWithHisFormIdPerUser singularFieldPerEachUser = new UdfFieldWithHisFormIdPerUser(udfField.form, udfField.udf, userID);
                        ret.Add(singularFieldPerEachUser);
                    }
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }
        public static List<string> GetAllUsers(string Token)
        {
            try
            {
                List<string> ret = new List<string>();
                QueryManager g = new QueryManager();
                g.SimpleTableName = "OUSR";
                g.SetSimpleResultFields("USERID");
                using (var rs = g.ExecuteSimpleParameters(Token))
                {
                    // Reads RecordCount rows, takes the first result column of each, and advances
                    // with MoveNext after every read.
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        ret.Add(rs.Fields.Item(0).Value.ToString());
                        rs.MoveNext();
                    }
                }
                g.RecordSet.CleanMemory();
                return ret;
            }
            catch
            {
                throw;
            }
        }
        public static List<string> CatchAllFormsConcernedInProcess(List<FormWithUdfEnumerable> allUserDefinedFieldsByForm)
        {
            try
            {
                List<string> ret = new List<string>();
                foreach (var form in allUserDefinedFieldsByForm)
                {
                    // Removes duplicate form IDs while keeping the order in which each first
                    // appears.
                    if (!ret.Contains(form.form))
                        ret.Add(form.form);
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }
        public static List<UdfFieldWithHisFormId> MultiplyFieldsFromIEnumerableToStrings(List<FormWithUdfEnumerable> allUserDefinedFieldsByForm)
        {
            try
            {
                List<UdfFieldWithHisFormId> ret = new List<UdfFieldWithHisFormId>();
                foreach (var formWithUdf in allUserDefinedFieldsByForm)
                {
                    foreach (var udf in formWithUdf.udfs)
                        ret.Add(new UdfFieldWithHisFormId(formWithUdf.form, udf));
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Each item is cast to UDOManager, so any other type raises InvalidCastException. Only
        /// master-data and document tables with non-null Authorizations add entries, one per
        /// authorization.
        /// </summary>
        public static List<FormWithUdfEnumerable> GetAllUserDefinedFieldsOfProcessForce(List<object> TablesToCheck)
        {
            try
            {
                List<FormWithUdfEnumerable> ret = new List<FormWithUdfEnumerable>();
                foreach (var item in TablesToCheck)
                {
                    UDOManager udoManager = (UDOManager)item;
                    var udoTable = udoManager.GetUDOTable();
                    if (udoTable.Type == CylaLia.BaseLayer.DI.BoUTBTableType.bott_MasterData ||
                        udoTable.Type == CylaLia.BaseLayer.DI.BoUTBTableType.bott_Document)
                    {
                        if (udoTable.Authorizations != null)
                        {
                            foreach (var a in udoTable.Authorizations.Authorizations)
                            {
                                var form = (string.IsNullOrWhiteSpace(a.FormType[0].ToString()) || a.FormType[0].ToString().Length < 19) ? a.FormType[0].ToString() : a.FormType[0].ToString().Substring(0, 19);
                                var udfs = new List<string>();
                                foreach (var field in udoTable.UDOFields)
                                {
                                    var name = field.GetName();
                                    // Field names are cut to 20 characters. The U_ prefix added
                                    // later by UdfFieldWithHisFormIdPerUser can lengthen them
                                    // again.
                                    name = (string.IsNullOrEmpty(name) || name.Length < 20) ? name : name.Substring(0, 20);
                                    udfs.Add(name);

                                }
                                // The "-" prefix is part of the stored form ID, so the form lists
                                // and CPRF comparisons elsewhere in this class see the prefixed
                                // value.
                                ret.Add(new FormWithUdfEnumerable("-" + form, udfs));
                            }
                        }
                    }
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Plain holder for one form ID and the field names gathered for it.
        /// </summary>
        public class FormWithUdfEnumerable
        {
            public string form { get; set; }
            public List<string> udfs { get; set; }
            public FormWithUdfEnumerable()
            {

            }
            public FormWithUdfEnumerable(string form, List<string> udfs)
            {
                this.form = form;
                this.udfs = udfs;
            }
        }
        /// <summary>
        /// Plain holder for one form/field pair before it is crossed with users.
        /// </summary>
        public class UdfFieldWithHisFormId
        {
            public string form { get; set; }
            public string udf { get; set; }
            public UdfFieldWithHisFormId()
            {

            }
            public UdfFieldWithHisFormId(string form, string udf)
            {
                this.form = form;
                this.udf = udf;
            }
        }
        /// <summary>
        /// Immutable once constructed. The field name is normalised to start with U_, so "Price"
        /// becomes "U_Price" while "U_Price" stays as it is. A null udf throws
        /// NullReferenceException at StartsWith.
        /// </summary>
        public class UdfFieldWithHisFormIdPerUser
        {
            public string Form { get; private set; }
            public string Udf { get; private set; }
            public string UserSign { get; private set; }
            public UdfFieldWithHisFormIdPerUser(string form, string udf, string userSign)
            {
                this.Form = form;
                this.Udf = udf;
                this.UserSign = userSign;
                if (!udf.StartsWith("U_"))
                    this.Udf = "U_" + udf;
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as UdfFieldWithHisFormIdPerUser);
            }

            public bool Equals(UdfFieldWithHisFormIdPerUser udfFieldWithHisFormIdPerUser)
            {
                // Compares all three strings ordinally and case-sensitively. A null argument, or
                // an object of another type cast to null, compares unequal.
                return udfFieldWithHisFormIdPerUser != null && udfFieldWithHisFormIdPerUser.Form == Form && udfFieldWithHisFormIdPerUser.Udf == Udf && udfFieldWithHisFormIdPerUser.UserSign == UserSign;
            }

            public override int GetHashCode()
            {
                // The arithmetic is unchecked, so multiplying by 397 wraps on overflow instead of
                // throwing. A null Form or UserSign throws NullReferenceException here, and that
                // would also surface from Except.
                unchecked
                {
                    var hashCode = 0;
                    hashCode = (hashCode * 397) ^ Form.GetHashCode();
                    hashCode = (hashCode * 397) ^ Udf.GetHashCode();
                    hashCode = (hashCode * 397) ^ UserSign.GetHashCode();
                    return hashCode;
                }
            }
        }
    }
}

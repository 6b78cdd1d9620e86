/*
 * Works out which user-defined fields of user-defined object (UDO) forms each SAP Business One
 * user does not yet have column preferences for, and hides them in those forms. The methods chain
 * by their types: GetAllUserDefinedFieldsOfProcessForce reads each Master Data or Document UDO
 * table into per-form field lists. These lists are flattened into form/field pairs and crossed
 * with the user IDs from GetAllUsers. Rows already in CPRF, kept only for the forms involved, are
 * subtracted. SetUserDefinedFormsToNotBeVisible then writes one hidden column preference per
 * remaining form, field and user.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Setup.UDO.Model;
using CylaLia.Core.UI.ProgressBars;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.Core.DI.Tools
{
    public static class SettingsUDFVisibilityTools
    {
        /// <summary>
        /// Returns a new list and leaves both inputs untouched. Except compares entries through
        /// UdfFieldWithHisFormIdPerUser.Equals and GetHashCode, so it matches on form, field and
        /// user values, not references. It also drops repeats within the second list.
        /// </summary>
        public static List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> RemoveUsersDefinedFieldsThatWereAlreadyInCprfTable(List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> userDefinedValuesAlreadyInDatabase, List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> wholeDatasForSettingsVisibility)
        {
            wholeDatasForSettingsVisibility = wholeDatasForSettingsVisibility.Except<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser>((IEnumerable<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser>)userDefinedValuesAlreadyInDatabase).ToList<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser>();
            return wholeDatasForSettingsVisibility;
        }

        /// <summary>
        /// Changes the given list in place, keeping only entries whose Form is in the list of
        /// forms. An empty form list therefore empties it.
        /// </summary>
        public static void DeleteUserDefinedFieldsNotConcernedInProcessFromCollection(List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> userDefinedValuesAlreadyInDatabase, List<string> listOfFormsConcernedInProcess)
        {
            userDefinedValuesAlreadyInDatabase.RemoveAll((Predicate<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser>)(p => !listOfFormsConcernedInProcess.Contains(p.Form)));
        }

        /// <summary>
        /// Reads the distinct FormID, ItemID and UserSign columns from CPRF and returns one entry
        /// per row. Each ItemID is passed through the entry constructor, so it gains a "U_" prefix
        /// when it lacks one.
        /// </summary>
        public static List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> GetUserDefinedFieldsAlreadyInCprfTable(string Token)
        {
            var list = new List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser>();
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "CPRF";
            queryManager.SetSimpleResultFields(new string[3]
                                                            {
                                                                "FormID",
                                                                "ItemID",
                                                                "UserSign"
                                                            });
            queryManager.Distinct = true;
            // The recordset is disposed as soon as its XML is taken, so parsing below works only
            // on the string.
            CTRecordset ctRecordset = queryManager.ExecuteSimpleParameters(Token, new object[0]);
            string asXml;
            try
            {
                asXml = ctRecordset.GetAsXML();
            }
            finally
            {
                if (ctRecordset != null)
                {
                    ((IDisposable)ctRecordset).Dispose();
                }
            }

            // Matching on LocalName finds "row" elements whatever XML namespace they carry.
            var elements = XDocument.Parse(asXml).Descendants().Where(p =>
                                                                        (p.Name.LocalName == "row"))
                                                                        .ToArray();
            foreach (var element in elements)
            {
                // First throws InvalidOperationException if a row has no FormID, ItemID or
                // UserSign element.
                string formId = element.Descendants().First(p => p.Name.LocalName == "FormID").Value;
                string udf = element.Descendants().First(p => p.Name.LocalName == "ItemID").Value;
                var userSign = element.Descendants().First(p => p.Name.LocalName == "UserSign").Value;
                list.Add(new UdfFieldWithHisFormIdPerUser(formId, udf, userSign));
            }

            return list;
        }

        /// <summary>
        /// Builds the cross product, user by user. For example, users "1" and "2" and fields A and
        /// B give 1/A, 1/B, 2/A, 2/B. Each field name gets the "U_" prefix through the constructor.
        /// </summary>
        public static List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> MultiplyFieldsSingularlyByUsers(
            List<string> usersIDs,
            List<SettingsUDFVisibilityTools.UdfFieldWithHisFormId> allUserDefinedFieldsEachFieldSingular)
        {
            var userDefinedFieldsSuitableForSettingsVisibility = new List<UdfFieldWithHisFormIdPerUser>();
            foreach (var user in usersIDs)
                foreach (var field in allUserDefinedFieldsEachFieldSingular)
                {
                    var forVisibility = new UdfFieldWithHisFormIdPerUser(field.form, field.udf, user);
                    userDefinedFieldsSuitableForSettingsVisibility.Add(forVisibility);
                }

            return userDefinedFieldsSuitableForSettingsVisibility;
        }

        /// <summary>
        /// Collects the USERID column from OUSR as strings, in recordset order. It reads field 0 of
        /// the current record, then moves on, once for each record counted.
        /// </summary>
        public static List<string> GetAllUsers(string Token)
        {
            var list = new List<string>();
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OUSR";
            queryManager.SetSimpleResultFields(new string[1]
                                                            {
                                                                "USERID"
                                                            });
            CTRecordset ctRecordset = queryManager.ExecuteSimpleParameters(Token, new object[0]);
            try
            {
                for (int index = 0; index < ctRecordset.RecordCount; ++index)
                {
                    list.Add(ctRecordset.Fields.Item(0).Value.ToString());
                    ctRecordset.MoveNext();
                }
            }
            finally
            {
                if (ctRecordset != null)
                {
                    ((IDisposable)ctRecordset).Dispose();
                }
            }

            queryManager.RecordSet.CleanMemory();
            return list;
        }

        /// <summary>
        /// Returns each form name once, in the order it first appears.
        /// </summary>
        public static List<string> CatchAllFormsConcernedInProcess(
            List<SettingsUDFVisibilityTools.FormWithUdfEnumerable> allUserDefinedFieldsByForm)
        {
            var stringList = new List<string>();
            foreach (var alldefinedfield in allUserDefinedFieldsByForm)
            {
                if (!stringList.Contains(alldefinedfield.form))
                    stringList.Add(alldefinedfield.form);
            }
            return stringList;
        }

        /// <summary>
        /// Flattens each form's field list into one form/field pair per field. A form with an empty
        /// list adds nothing.
        /// </summary>
        public static List<SettingsUDFVisibilityTools.UdfFieldWithHisFormId> MultiplyFieldsFromIEnumerableToStrings(
            List<SettingsUDFVisibilityTools.FormWithUdfEnumerable> allUserDefinedFieldsByForm)
        {
            var list = new List<UdfFieldWithHisFormId>();
            foreach (var definedFieldsByForm in allUserDefinedFieldsByForm)
            {
                foreach (var str in definedFieldsByForm.udfs)
                    list.Add(new UdfFieldWithHisFormId(definedFieldsByForm.form, str));
            }
            return list;
        }

        /// <summary>
        /// Every element of TablesToCheck must be a UDOManager, or the foreach cast throws
        /// InvalidCastException. Only Master Data and Document tables that have authorizations are
        /// used. Each authorization adds one entry that holds all the table's field names.
        /// </summary>
        public static List<SettingsUDFVisibilityTools.FormWithUdfEnumerable> GetAllUserDefinedFieldsOfProcessForce(
            List<object> TablesToCheck)
        {
            var list = new List<SettingsUDFVisibilityTools.FormWithUdfEnumerable>();
            foreach (UDOManager udoManager in TablesToCheck)
            {
                var udoTable = udoManager.GetUDOTable();
                if (udoTable.Type == BoUTBTableType.bott_MasterData || udoTable.Type == BoUTBTableType.bott_Document)
                {
                    if (udoTable.Authorizations != null)
                    {
                        foreach (var documentAuthorization in udoTable.Authorizations.Authorizations)
                        {
                            // The form type text is cut to its first 19 characters. A 22-character
                            // value keeps 19 characters, and an 8-character value is kept whole.
                            string formType = !string.IsNullOrWhiteSpace(documentAuthorization.FormType[0].ToString()) && documentAuthorization.FormType[0].ToString().Length >= 19 ? documentAuthorization.FormType[0].ToString().Substring(0, 19) : documentAuthorization.FormType[0].ToString();
                            var udoFieldList = new List<string>();
                            foreach (var udoField in udoTable.UDOFields)
                            {
                                string name = udoField.GetName();
                                if (!string.IsNullOrEmpty(name))
                                    name = name.Length >= 20 ? name.Substring(0, 20) : name;
                                udoFieldList.Add(name);
                            }
                            // A "-" is put before the form type, so the form ID becomes "-" plus
                            // the shortened text.
                            list.Add(new SettingsUDFVisibilityTools.FormWithUdfEnumerable("-" + formType, udoFieldList));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Each user/form group gets one read and one update of column preferences. Every field in
        /// the group is added as a hidden entry with zero width.
        /// </summary>
        public static void SetUserDefinedFormsToNotBeVisible(
            List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> wholeDatasForSettingsVisibility, string Token,
            ProgressBarManager progressBar, int usersCount)
        {
            // Grouping by user and form lets one ColumnsPreferences object, fetched for that pair,
            // take all of its fields before a single update.
            var list = wholeDatasForSettingsVisibility
                .GroupBy(p => new { User = p.UserSign, p.Form })
                .Select(p => new { Form = p.Key.Form, User = p.Key.User, GroupValues = p });
            int num1 = 0;
            int num2 = 0;
            // num2 is the number of entries per user, and the progress bar advances each time that
            // many entries are done. For example, 600 entries and 3 users give num2 = 200, so it
            // advances at entries 200, 400 and 600. With no users, or fewer entries than users,
            // num2 stays 0 and the bar never moves.
            if (usersCount != 0)
                num2 = wholeDatasForSettingsVisibility.Count / usersCount;
            FormPreferencesService businessService = (FormPreferencesService)ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(ServiceTypes.FormPreferencesService);
            foreach (var forUdf in list)
            {
                try
                {
                    ColumnsPreferencesParams columnsPreferenceParam = (ColumnsPreferencesParams)businessService.GetDataInterface(FormPreferencesServiceDataInterfaces.fpsdiColumnsPreferencesParams);
                    columnsPreferenceParam.FormID = forUdf.Form;
                    // UserSign must parse as an integer. A FormatException here is caught below,
                    // and that group is skipped.
                    columnsPreferenceParam.User = int.Parse(forUdf.User);
                    // Existing preferences for the form and user are loaded first, so the new
                    // entries are appended to them rather than replacing them.
                    ColumnsPreferences columnsPreferences = businessService.GetColumnsPreferences(columnsPreferenceParam);
                    foreach (var field in forUdf.GroupValues)
                    {
                        columnsPreferences.Add();
                        // Add appends an empty preference, and the last index (Count - 1) is that
                        // new entry.
                        ColumnPreferences columnsPreference = columnsPreferences.Item((object)(columnsPreferences.Count - 1));
                        columnsPreference.FormID = forUdf.Form;
                        columnsPreference.Column = "-1";
                        columnsPreference.ItemNumber = field.Udf;
                        columnsPreference.VisibleInForm = BoYesNoEnum.tNO;
                        columnsPreference.Width = 0;
                        columnsPreference.TabsLayout = 0;
                        ++num1;
                        if (progressBar != null && num2 != 0 && num1 % num2 == 0)
                        {
                           progressBar.NextPosition();
                        }
                    }
                    // Sends the whole group in one update, after every field in the group has been
                    // added.
                    businessService.UpdateColumnsPreferences(columnsPreferenceParam, columnsPreferences);
                }
                catch (Exception ex)
                {
                    // Any failure while reading or updating a group is caught here. Its message is
                    // only stored in a local, and the loop goes on to the next group.
                    string message = ex.Message;
                }
            }
        }

        /// <summary>
        /// Pairs a form ID with the names of the user-defined fields found for it.
        /// GetAllUserDefinedFieldsOfProcessForce produces it, and the flattening and form-listing
        /// methods read it.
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
        /// A single form/field pair, before it is repeated for each user.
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
        /// A form, field and user triple with value equality, so LINQ Except can match it against
        /// rows read from CPRF. Form, Udf and UserSign must be non-null: the constructor calls
        /// StartsWith on udf, and GetHashCode calls GetHashCode on each property.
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
                // Normalises field names so that "Name" and "U_Name" both become "U_Name" and
                // compare equal.
                if (!udf.StartsWith("U_"))
                    this.Udf = "U_" + udf;
            }

            public override bool Equals(object obj)
            {
                // Any object that is not this type makes the cast give null, and the typed Equals
                // then returns false.
                return this.Equals(obj as SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser);
            }

            public bool Equals(SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser udfFieldWithHisFormIdPerUser)
            {
                return udfFieldWithHisFormIdPerUser != null && udfFieldWithHisFormIdPerUser.Form == this.Form && udfFieldWithHisFormIdPerUser.Udf == this.Udf && udfFieldWithHisFormIdPerUser.UserSign == this.UserSign;
            }

            public override int GetHashCode()
            {
                // The seed is 0, so the first step leaves only Form's hash. Udf's and UserSign's
                // hashes are then mixed in with a multiply by 397 and an XOR. Equal objects
                // therefore get equal hashes, since each step uses only the three compared values.
                int num = 0;
                int hashCode1 = this.Form.GetHashCode();
                int num1 = num * 397 ^ hashCode1;
                int hashCode2 = this.Udf.GetHashCode();
                int num2 = num1 * 397 ^ hashCode2;
                int hashCode3 = this.UserSign.GetHashCode();
                return num2 * 397 ^ hashCode3;
            }
        }
    }
}

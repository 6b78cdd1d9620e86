/*
 * Maps one settings record of a master-data user-defined object, stored in table CT_PF_OPDC, onto
 * typed properties that read and write the inherited FieldDictionary by field name. The
 * constructor sets the object code, the table, an empty child map and a string user data source
 * for the search name. Before an add or an update, the required fields are checked, the optional
 * default view table is probed, and the saved query chosen by U_TaskListID is loaded and test-run
 * with sample parameters. Any failure raises UDOException; otherwise the base class's BeforeAdd or
 * BeforeUpdate gives the result. FillAllUserDataSource looks up that query's name for display.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Documents.PDCSettings
{
    [RequireLicence(RequiredLicenceType.One)]
    [Log]
    class PDCSettings : UDOBean, IPDCSettings
    {
        #region UDF
        /// <summary>
        /// Code and Name hide the base members with new, so code that holds this object through the
        /// base type does not reach these accessors. Like every property below, they keep no state
        /// of their own and only forward to FieldDictionary, so each key string must match the
        /// stored field name exactly.
        /// </summary>
        public new string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public new string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }
        public string Canceled { get { return FieldDictionary["Canceled"].Value; } set { FieldDictionary["Canceled"].Value = value; } }
        /// <summary>
        /// DefaultValueAttribute only records a default as metadata; the getter still returns
        /// whatever FieldDictionary holds, and applying the default is left to whatever reads the
        /// attribute.
        /// </summary>
        [DefaultValue("")]
        public string Transfered { get { return FieldDictionary["Transfered"].Value; } set { FieldDictionary["Transfered"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }
        /// <summary>
        /// Marked TimeType, unlike CreateDate, even though both are DateTime; the same pairing
        /// repeats for UpdateDate and UpdateTime.
        /// </summary>
        [TimeType()]
        public DateTime CreateTime { get { return FieldDictionary["CreateTime"].Value; } set { FieldDictionary["CreateTime"].Value = value; } }
        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        [TimeType()]
        public DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource { get { return FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }
        [DefaultValue("BaseLight")]
        public string U_Theme { get { return FieldDictionary["U_Theme"].Value; } set { FieldDictionary["U_Theme"].Value = value; } }
        [DefaultValue("Blue")]
        public string U_Color { get { return FieldDictionary["U_Color"].Value; } set { FieldDictionary["U_Color"].Value = value; } }
        [DefaultValue("English")]
        public string U_Language { get { return FieldDictionary["U_Language"].Value; } set { FieldDictionary["U_Language"].Value = value; } }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_ScrKeyboard { get { return FieldDictionary["U_ScrKeyboard"].Value; } set { FieldDictionary["U_ScrKeyboard"].Value = value; } }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_WMSSwitchBtn { get { return FieldDictionary["U_WMSSwitchBtn"].Value; } set { FieldDictionary["U_WMSSwitchBtn"].Value = value; } }

        [DefaultValue("M")]
        public string U_DflSearch { get { return FieldDictionary["U_DflSearch"].Value; } set { FieldDictionary["U_DflSearch"].Value = value; } }
        /// <summary>
        /// EnumType pairs enum values 1 and 2 with the stored codes "Y" and "N". Its last argument
        /// is 1 here, where the default is Yes, and 2 on the No-defaulted fields further down.
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_MngBoard { get { return FieldDictionary["U_MngBoard"].Value; } set { FieldDictionary["U_MngBoard"].Value = value; } }
        [DefaultValue(YesNoType.Yes)]
        public YesNoType U_PdcSetEn { get { return FieldDictionary["U_PdcSetEn"].Value; } set { FieldDictionary["U_PdcSetEn"].Value = value; } }
        public string U_RscCode { get { return FieldDictionary["U_RscCode"].Value; } set { FieldDictionary["U_RscCode"].Value = value; } }
        [DefaultValue("N")]
        public string U_AutLftQty { get { return FieldDictionary["U_AutLftQty"].Value; } set { FieldDictionary["U_AutLftQty"].Value = value; } }
        public string U_Activity { get { return FieldDictionary["U_Activity"].Value; } set { FieldDictionary["U_Activity"].Value = value; } }
        public string U_ActType { get { return FieldDictionary["U_ActType"].Value; } set { FieldDictionary["U_ActType"].Value = value; } }
        public string U_PdcDefView { get { return FieldDictionary["U_PdcDefView"].Value; } set { FieldDictionary["U_PdcDefView"].Value = value; } }
        public string U_UserSettings { get { return FieldDictionary["U_UserSettings"].Value; } set { FieldDictionary["U_UserSettings"].Value = value; } }
        [DefaultValue("N")]
        public string U_ShowDatePick { get { return FieldDictionary["U_ShowDatePick"].Value; } set { FieldDictionary["U_ShowDatePick"].Value = value; } }
        /// <summary>
        /// -1 is the default. FillAllUserDataSource treats -1 as no task list, while
        /// GetTaskListQuery treats 0 as no task list and queries for any other value, including -1.
        /// </summary>
        [DefaultValue(-1)]
        public int U_TaskListID { get { return FieldDictionary["U_TaskListID"].Value; } set { FieldDictionary["U_TaskListID"].Value = value; } }
        [DefaultValue("N")]
        public string U_AttFromMOR { get { return FieldDictionary["U_AttFromMOR"].Value; } set { FieldDictionary["U_AttFromMOR"].Value = value; } }
        [DefaultValue("N")]
        public string U_AttFromBOM { get { return FieldDictionary["U_AttFromBOM"].Value; } set { FieldDictionary["U_AttFromBOM"].Value = value; } }
        [DefaultValue("N")]
        public string U_AttFromItD { get { return FieldDictionary["U_AttFromItD"].Value; } set { FieldDictionary["U_AttFromItD"].Value = value; } }
        public string U_PDCMemo { get { return FieldDictionary["U_PDCMemo"].Value; } set { FieldDictionary["U_PDCMemo"].Value = value; } }
        /// <summary>
        /// Read-only alias with no field key of its own; it returns U_PDCLocalizations, so writes
        /// must go through that property.
        /// </summary>
        public string U_Localizations { get { return U_PDCLocalizations; } }
        public string U_PDCSynchLines { get { return FieldDictionary["U_PDCSynchLines"].Value; } set { FieldDictionary["U_PDCSynchLines"].Value = value; } }
        public int U_DelayClDialog { get { return FieldDictionary["U_DelayClDialog"].Value; } set { FieldDictionary["U_DelayClDialog"].Value = value; } }
        public string U_PDCForceTare { get { return FieldDictionary["U_PDCForceTare"].Value; } set { FieldDictionary["U_PDCForceTare"].Value = value; } }
        public string U_PDCShowAllTasks { get { return FieldDictionary["U_PDCShowAllTasks"].Value; } set { FieldDictionary["U_PDCShowAllTasks"].Value = value; } }
        public string U_PDCLocalizations { get { return FieldDictionary["U_PDCLocalizations"].Value; } set { FieldDictionary["U_PDCLocalizations"].Value = value; } }
        [DefaultValue("A")]
        public string U_PDCReceiptMode { get { return FieldDictionary["U_PDCReceiptMode"].Value; } set { FieldDictionary["U_PDCReceiptMode"].Value = value; } }
        [DefaultValue("A")]
        public string U_PDCIssueMode { get { return FieldDictionary["U_PDCIssueMode"].Value; } set { FieldDictionary["U_PDCIssueMode"].Value = value; } }
        [DefaultValue("B")]
        public string U_PDCWeightRangeMode { get { return FieldDictionary["U_PDCWeightRangeMode"].Value; } set { FieldDictionary["U_PDCWeightRangeMode"].Value = value; } }
        [DefaultValue("N")]
        public string U_PDCConfirmEveryWeight { get { return FieldDictionary["U_PDCConfirmEveryWeight"].Value; } set { FieldDictionary["U_PDCConfirmEveryWeight"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_DisRscOccupWrng { get { return FieldDictionary["U_DisRscOccupWrng"].Value; } set { FieldDictionary["U_DisRscOccupWrng"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_PDCAirM { get { return FieldDictionary["U_PDCAirM"].Value; } set { FieldDictionary["U_PDCAirM"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_PDCDOb { get { return FieldDictionary["U_PDCDOb"].Value; } set { FieldDictionary["U_PDCDOb"].Value = value; } }
        public string U_MultipleResourcesView { get { return FieldDictionary["U_MultipleResourcesView"].Value; } set { FieldDictionary["U_MultipleResourcesView"].Value = value; } }
        public string U_PDCDfltWhsFromMO { get { return FieldDictionary["U_PDCDfltWhsFromMO"].Value; } set { FieldDictionary["U_PDCDfltWhsFromMO"].Value = value; } }
        public string U_ItemDescriptionFunction { get { return FieldDictionary["U_ItemDescriptionFunction"].Value; } set { FieldDictionary["U_ItemDescriptionFunction"].Value = value; } }
        public string U_IssueReceiptFunction { get { return FieldDictionary["U_IssueReceiptFunction"].Value; } set { FieldDictionary["U_IssueReceiptFunction"].Value = value; } }

        #endregion UDF
        #region Search
        /// <summary>
        /// Search-only value that belongs to none of the record's fields. FillAllUserDataSource
        /// fills it, and the constructor registers its user data source.
        /// </summary>
        public string QueryName { get { return FieldDictionary["QueryName"].Value; } set { FieldDictionary["QueryName"].Value = value; } }
        #endregion Search

        public PDCSettings()
        {
            // Master data with no child tables: ChildDictionary and Childs are both created empty.
            this.DocumentType = UDOTypes.MasterData;
            this.ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_PDCSettings";
            TableName = "CT_PF_OPDC";
            Childs = new Dictionary<string, ChildBeans>();


            // The local variable shadows the QueryName property. It declares a string data source
            // keyed "QueryName", the same key the property uses, with "SearchName" as its second
            // argument.
            UDSDeclaration QueryName = new UDSDeclaration("QueryName", "SearchName", typeof(string));
            UDSDeclaration.Add(QueryName);
            this.NewMechanism = true;
        }
        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// When U_TaskListID is -1, the search name is cleared and no query runs. Otherwise QName
        /// is read from the OUQR row whose IntrnalKey equals U_TaskListID; with U_TaskListID = 5,
        /// QueryName becomes the name stored for key 5. The form argument is not read.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            if (U_TaskListID==-1)
            {
                QueryName = "";
                return;
            }

            QueryName = QueryManager.ExecuteSimpleQuery<string>(Token, "OUQR", "QName", "IntrnalKey", U_TaskListID);
        }
        /// <summary>
        /// Returns the stored query text (QString) for the selected task list, or "" when
        /// U_TaskListID is 0. BeforeAdd and BeforeUpdate pass the result to ValidateTaskListQuery,
        /// where "" skips validation.
        /// </summary>
        public string GetTaskListQuery()
        {
            if (U_TaskListID == 0)
                return "";
            else
                return QueryManager.ExecuteSimpleQuery<string>(Token, "OUQR", "QString", "IntrnalKey", U_TaskListID);
        }
        /// <summary>
        /// A null or empty query counts as valid. Otherwise the text runs once with placeholder
        /// parameters RscCode = "01" and EmpID = 0, so a query that refers to those parameters can
        /// execute.
        /// </summary>
        internal static void ValidateTaskListQuery(string Token,string query)
        {
            if (string.IsNullOrEmpty(query))
                return;
            QueryManager qM = new QueryManager();
            qM.CommandText = query;
            qM.AddParameter("RscCode", "01");
            qM.AddParameter("EmpID", 0);
            try
            {
                // The recordset is disposed at once without being read. The only check is whether
                // execution throws.
                using (CTRecordset recordset = qM.Execute(Token))
                {
                    
                }
            }
            catch (Exception exc)
            {
                // Any failure, such as a syntax error or an unknown parameter, is wrapped with the
                // original message passed into the translated text, so the user sees why the query
                // was rejected.
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCTaskListValidateion", exc.Message), "CT_PF_PDCSettings");
            }

        }
        /// <summary>
        /// The first check blocks the add if any of the eight required fields is empty. Only then
        /// is the default view checked, and then the task list query, so missing fields are
        /// reported before any database probing.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(U_Theme) || string.IsNullOrEmpty(U_Color)
                || string.IsNullOrEmpty(U_Language) || string.IsNullOrEmpty(U_DflSearch)
                || string.IsNullOrEmpty(U_AutLftQty) || string.IsNullOrEmpty(U_Activity) || string.IsNullOrEmpty(U_ActType))
            {
                StringBuilder message = new StringBuilder(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCSettingsPleaseFillRestOfItems"));
                message.Append(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCSettingsMissingFields"));
                // Code's label is appended without a separator and every later label gets a ", "
                // prefix. With Code and U_Color empty the message ends in "<code label>, <color
                // label>"; with only U_Theme empty it ends in ", <theme label>".
                if (string.IsNullOrEmpty(Code))
                {
                    message.Append(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OverheadTypes_CodeColumnDescription"));
                }
                if (string.IsNullOrEmpty(U_Theme))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCTheme")));
                }
                if (string.IsNullOrEmpty(U_Color))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCColor")));
                }

                if (string.IsNullOrEmpty(U_Language))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCLanguage")));
                }
                if (string.IsNullOrEmpty(U_DflSearch))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCDfltSearch")));
                }
                if (string.IsNullOrEmpty(U_Activity))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCActivity")));
                }
                if (string.IsNullOrEmpty(U_ActType))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCActivityType")));
                }
                // Labels are appended in a different order from the combined condition, with the
                // U_AutLftQty label always last.
                if (string.IsNullOrEmpty(U_AutLftQty))
                {
                    message.Append(string.Format(", {0}", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCAutUseLeftQty")));
                }

                throw new UDOException(message.ToString(), "CT_PF_PDCSettings"); 
            }
            // The default view is optional; it is only checked when a name is given.
            if (!string.IsNullOrEmpty(U_PdcDefView))
            {
                ValidateDefaultView();
            }
                // Runs on every add. With U_TaskListID at 0, GetTaskListQuery returns "" and the
                // validation returns at once.
                ValidateTaskListQuery(Token, GetTaskListQuery());
                return base.BeforeAdd();
        }

        /// <summary>
        /// Treats U_PdcDefView as a table name and selects DocEntry and U_LineNum from it. The view
        /// is rejected if the query yields no records, or if either value at the recordset's
        /// current position is empty.
        /// </summary>
        private void ValidateDefaultView()
        {
            try
            {
                QueryManager query = new QueryManager();
                query.SimpleTableName = U_PdcDefView;
                query.SetSimpleResultFields(new string[] { "DocEntry", "U_LineNum" });
                using (var records = query.ExecuteSimpleParameters(Token))
                {
                    if(records.RecordCount==0)
                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCSettingsWrongDefViewName"), this.UDOCode);
                    if (string.IsNullOrEmpty(records.Fields.Item("DocEntry").Value.ToString()) || string.IsNullOrEmpty(records.Fields.Item("U_LineNum").Value.ToString()))
                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCSettingsWrongDefViewName"), this.UDOCode);
                }
            }
            catch (Exception)
            {
                // The catch-all also catches the two UDOExceptions thrown above. A missing table,
                // a missing column and an empty result therefore all end in the same "wrong
                // default view name" message, and the original exception detail is dropped.
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCSettingsWrongDefViewName"), this.UDOCode);
            }                        
        }


        /// <summary>
        /// Checks the same eight required fields as BeforeAdd but throws one generic message
        /// without listing which fields are empty. The default view and task list validations then
        /// run in the same order as on add.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(U_Theme) || string.IsNullOrEmpty(U_Color)
                || string.IsNullOrEmpty(U_Language) || string.IsNullOrEmpty(U_DflSearch)
                || string.IsNullOrEmpty(U_AutLftQty) || string.IsNullOrEmpty(U_Activity) || string.IsNullOrEmpty(U_ActType))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PDCSettingsPleaseFillRestOfItems"), UDOCode);
            }
            if (!string.IsNullOrEmpty(U_PdcDefView))
            {
                ValidateDefaultView();
            }
            ValidateTaskListQuery(Token, GetTaskListQuery());
            // Reached only when every check above passed; the base implementation decides the
            // final result.
            return base.BeforeUpdate();
        }

    }
}

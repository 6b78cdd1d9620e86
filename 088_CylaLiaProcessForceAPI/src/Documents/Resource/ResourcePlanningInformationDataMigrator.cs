/*
 * Reads every code from the @CT_PF_ORSC table, loads the resource document with that code, and
 * moves its eight legacy label/variable field pairs into rows of its PlanningInformation
 * collection. It then moves the legacy warning value into the structured warning fields and saves
 * the document. A variable that contains one of four table prefixes and splits on dots into
 * exactly two parts becomes a table and field reference. Any other non-empty variable is stored as
 * a SQL query. Each resource's exception is caught and logged in Errors, so the loop goes on to
 * the next code.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal class ResourcePlanningInformationDataMigrator
    {
        /// <summary>
        /// Session token passed to the query and to each document the factory creates.
        /// </summary>
        private string Token;
        /// <summary>
        /// One entry per failed resource: its code, then three tabs, then the exception message.
        /// Cleared at the start of every Migrate call.
        /// </summary>
        public List<string> Errors;

        public ResourcePlanningInformationDataMigrator(string token)
        {
            Token = token;
            Errors = new List<string>(1);
        }

        [Log]
        public void Migrate()
        {
            Errors.Clear();
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleResultFields("Code");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token))
            {
                int count = rs.RecordCount;
                if (count == 0)
                {
                    return;
                }

                // MoveNext is outside the try, so the cursor still advances after a resource
                // throws. Without that, the same row would be read again.
                for (int i = 0; i < count; i++)
                {
                    string code = rs.Fields.Item("Code").Value;
                    try
                    {
                        IResource udo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Resource);
                        // Only a return of 0 loads and migrates the document. Any other result
                        // skips the code and adds nothing to Errors.
                        if (udo.GetByKey(code) == 0)
                        {
                            (udo as Resource).DisableSynchronization = true;
                            // Pairs are handled in order 1 to 8. A label that already has a row is
                            // never rewritten, so the first pair with a given label wins.
                            ProcessPlanningInformation(udo, udo.U_LInfo1, udo.U_Info1);
                            ProcessPlanningInformation(udo, udo.U_LInfo2, udo.U_Info2);
                            ProcessPlanningInformation(udo, udo.U_LInfo3, udo.U_Info3);
                            ProcessPlanningInformation(udo, udo.U_LInfo4, udo.U_Info4);
                            ProcessPlanningInformation(udo, udo.U_LInfo5, udo.U_Info5);
                            ProcessPlanningInformation(udo, udo.U_LInfo6, udo.U_Info6);
                            ProcessPlanningInformation(udo, udo.U_LInfo7, udo.U_Info7);
                            ProcessPlanningInformation(udo, udo.U_LInfo8, udo.U_Info8);
                            ProcessWarningInformation(udo);
                            // Planning rows and warning fields are saved together in this one
                            // Update.
                            udo.Update();
                        }
                    }
                    catch (Exception ex)
                    {
                        Errors.Add(string.Format("{0}\t\t\t{1}", code, ex.Message));
                    }
                    rs.MoveNext();
                }
            }
        }

        private void ProcessWarningInformation(IResource udo)
        {
            string val = udo.U_Wrnng;
            if (string.IsNullOrEmpty(val))
            {
                return;
            }
            // Example: "@MOR12.U_Time" splits into "@MOR12" and "U_Time", giving table Operation
            // and field U_Time with SQL turned off. "@MOR12.a.b" splits into three parts, so the
            // warning fields stay as they were.
            if (val.Contains("@OMOR.") || val.Contains("@MOR12.") || val.Contains("@MOR16.") || val.Contains("@Dyn."))
            {
                string[] qq = val.Split('.');
                if (qq.Count() != 2)
                {
                    return;
                }
                else
                {
                    udo.U_WarningTable = GetTable(qq[0]);
                    udo.U_WarningField = qq[1];
                    udo.U_IsWarnSqlEnabled = YesNoType.No;
                    udo.U_WarningSqlQuery = "";
                    udo.SetWarningSqlVariable();
                    return;
                }
            }
            // Any non-empty value without one of the four prefixes is kept as SQL query text.
            udo.U_WarningTable = ResourcePlanningInformationTableType.Undefined;
            udo.U_WarningField = "";
            udo.U_IsWarnSqlEnabled = YesNoType.Yes;
            udo.U_WarningSqlQuery = val;
            udo.SetWarningSqlVariable();
        }

        private void ProcessPlanningInformation(IResource udo, string label, string variable)
        {
            string info = "";
            string table = "";
            string field = "";
            string sqlquery = "";
            // Nothing is added unless both the label and the variable are non-empty.
            if (string.IsNullOrEmpty(label))
            {
                return;
            }
            info = label;
            if (string.IsNullOrEmpty(variable))
            {
                return;
            }
            // Same two-part reference rule as the warning value. Such a variable goes to the
            // table/field overload; anything else goes to the query overload.
            if (variable.Contains("@OMOR.") || variable.Contains("@MOR12.") || variable.Contains("@MOR16.") || variable.Contains("@Dyn."))
            {
                string[] qq = variable.Split('.');
                if (qq.Count() != 2)
                {
                    return;
                }
                else
                {
                    table = qq[0];
                    field = qq[1];
                    SetPlanningInformation(udo, info, table, field);
                    return;
                }
            }

            sqlquery = variable;
            SetPlanningInformation(udo, info, sqlquery);

        }

        private void SetPlanningInformation(IResource udo, string info, string table, string field)
        {
            // Linear search for a row whose U_PlanningInfo equals the label. It stops at the first
            // match and leaves that line current.
            int maxLp = udo.PlanningInformation.Count;
            bool found = false;
            for (int i = 0; i < maxLp; i++)
            {
                udo.PlanningInformation.SetCurrentLine(i);
                if (udo.PlanningInformation.U_PlanningInfo == info)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                udo.PlanningInformation.SetCurrentLine(maxLp - 1);
                udo.PlanningInformation.U_PlanningInfo = info;
                udo.PlanningInformation.U_Table = GetTable(table);
                udo.PlanningInformation.U_Field = field;
                udo.PlanningInformation.U_IsSqlQueryEnabled = YesNoType.No;
                udo.PlanningInformation.U_SqlQuery = "";
                udo.PlanningInformation.SetSqlVariable();
                udo.PlanningInformation.Add();
            }

        }

        /// <summary>
        /// Same search and add steps as the table/field overload. Here the row gets table
        /// Undefined, an empty field and the SQL query enabled.
        /// </summary>
        private void SetPlanningInformation(IResource udo, string info, string query)
        {
            int maxLp = udo.PlanningInformation.Count;
            bool found = false;
            for (int i = 0; i < maxLp; i++)
            {
                udo.PlanningInformation.SetCurrentLine(i);
                if (udo.PlanningInformation.U_PlanningInfo == info)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                udo.PlanningInformation.SetCurrentLine(maxLp - 1);
                udo.PlanningInformation.U_PlanningInfo = info;
                udo.PlanningInformation.U_Table = ResourcePlanningInformationTableType.Undefined;
                udo.PlanningInformation.U_Field = "";
                udo.PlanningInformation.U_IsSqlQueryEnabled = YesNoType.Yes;
                udo.PlanningInformation.U_SqlQuery = query;
                udo.PlanningInformation.SetSqlVariable();
                udo.PlanningInformation.Add();
            }

        }

        /// <summary>
        /// Prefixes must match exactly, including case. An unknown prefix maps to Undefined.
        /// </summary>
        private ResourcePlanningInformationTableType GetTable(string table)
        {
            switch (table)
            {
                case "@OMOR":
                    return ResourcePlanningInformationTableType.ManufacturingOrder;
                case "@MOR12":
                    return ResourcePlanningInformationTableType.Operation;
                case "@MOR16":
                    return ResourcePlanningInformationTableType.Resource;
                case "@Dyn":
                    return ResourcePlanningInformationTableType.Dynamic;
                default:
                    return ResourcePlanningInformationTableType.Undefined;
            }
        }
    }
}

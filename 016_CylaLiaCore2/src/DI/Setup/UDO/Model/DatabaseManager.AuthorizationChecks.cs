/*
 * Each method compares one part of a UDO table definition with what the company database already
 * holds and returns true when an install or update step is needed. The layout and
 * authorization-install checks run a single-table lookup through QueryManager and treat zero
 * matching rows as "not yet installed". The authorization-update check walks every configured
 * authorization, compares its stored parent and form types, and can flag it for reinstall. The UDO
 * update check loads the registered user object metadata and compares its flags, names, type,
 * child tables and find columns, appending the first difference found to the shared log builder.
 * All of them use the partial class's Token or Company members.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Tools;
using NLog;
using PostSharp.Extensibility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using IUDOTable = CylaLia.Core2.DI.Setup.UDO.Model.IUDOTable;
namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        [Log]
        private bool CheckDocumentLayoutInstallationNeed(IUDOTable udoTable)
        {
            if (udoTable.ReportType == null)
                return false;
            if (udoTable.ReportType == null)
                return false;
            if (string.IsNullOrEmpty(udoTable.ReportType.FormTypeEx))
                return false;
            // The lookup asks RTYP for CODE where FRM_TYPE equals the report type's FormTypeEx.
            var qm = new QueryManager();
            qm.SimpleTableName = "RTYP";
            qm.SetSimpleResultFields("CODE");
            qm.SetSimpleWhereFields("FRM_TYPE");
            var rs = qm.ExecuteSimpleParameters(Token, udoTable.ReportType.FormTypeEx);
            var result = false;
            {
                // Zero rows means no report type is registered for this form yet, so installation
                // is needed. The recordset is cleaned before returning because the result is kept
                // in a local first.
                result = rs.RecordCount == 0;
                rs.CleanMemory();
                return result;
            }
        }

        [Log]
        private bool CheckDocumentAuthorizationUpdateNeed(IUDOTable udoTable)
        {
            if (udoTable.Authorizations == null)
                return false;
            if (string.IsNullOrEmpty(udoTable?.Authorizations?.PermissionID))
                return false;
            {
                foreach (var authorization in udoTable.Authorizations.Authorizations)
                    {
                        // Stored data for this authorization is fetched by its own PermissionID,
                        // and the first row's parent is compared before any other check.
                        using (var rs = CylaLia.Core2.DI.Queries.Query.Queries.GetDocumentAuthorizationsData(Token, authorization.PermissionID))
                        {
                            string parentId = rs.Fields.Item("FathId").Value;
                            if (parentId != authorization.ParentID)
                            {
                                // A changed parent marks this authorization for reinstall and
                                // returns at once, so later authorizations in the list are not
                                // examined on this call.
                                authorization.reinstall = true;
                                return true;
                            }

                            string formType = rs.Fields.Item("FormId").Value;
                            // Nothing configured and nothing stored means this authorization
                            // matches, so the loop moves to the next one.
                            if (authorization.FormType.Count == 0 && string.IsNullOrEmpty(formType))
                                continue;
                            var formTypeValues = new List<string>();
                            // The loop starts at the current row, so the first row already read
                            // for FathId is counted here as well.
                            while (!rs.EoF)
                            {
                                
                                    formType = rs.Fields.Item("FormId").Value;
                                    formTypeValues.Add(formType);
                                    rs.MoveNext();
                                
                            }
                            
                            // Form types are compared as an unordered list: for configured {A, B}
                            // and stored rows B, A, the counts match and each configured value is
                            // found, so no update is reported. Stored A, A against configured {A,
                            // B} passes the count test but fails the containment test below.
                            if (formTypeValues.Count != authorization.FormType.Count)
                                return true;
                            foreach (var ft in authorization.FormType)
                            {
                                if (!formTypeValues.Contains(ft))
                                    return true;
                            }
                        }
                    }
                    // Reached only when every authorization matched on parent and form types.
                    return false;
            }
        }

        [Log]
        private bool CheckDocumentAuthorizationInstallationNeed(IUDOTable udoTable)
        {

            if (udoTable is null || udoTable.Authorizations is null)
                return false;
            if (string.IsNullOrEmpty(udoTable?.Authorizations?.PermissionID))
                return false;
            {
                var qm = new QueryManager();
                // The lookup asks OUPT for AbsId equal to the permission ID; zero rows means the
                // permission is not installed.
                qm.SimpleTableName = "OUPT";
                qm.SetSimpleResultFields("AbsId");
                qm.SetSimpleWhereFields("AbsId");
                var rs = qm.ExecuteSimpleParameters(Token, udoTable.Authorizations.PermissionID);
                var result = false;
                {
                    result = (rs.RecordCount == 0);
                    rs.CleanMemory();
                    return result;
                }
            }
        }

        [Log]
        private bool CheckUDOUpdateNeed(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            // When CallRegisterUDO returns false for this table type, no update is reported and
            // the metadata object is never created.
            if (CallRegisterUDO(udoTable.Type) == false)
                return false;
            // The metadata business object is released in the finally block on every path,
            // including the early returns.
            var udo = (BaseLayer.DI.UserObjectsMD)Company.GetBusinessObject(BaseLayer.DI.BoObjectTypes.oUserObjectsMD);
            try
            {
                // A failed GetByKey on the registered code means the UDO does not exist yet, so it
                // counts as an update need with an install message.
                if (!udo.GetByKey(udoTable.RegisteredUDOCode))
                {
                    logMessage.AppendLine(string.Format("- \"{0}\" UDO object must be installed.", udoTable.RegisteredUDOName));
                    return true;
                }
                // Checks run in a fixed order and stop at the first difference, so the log gets at
                // most one line per call.
                if (udoTable.CanCancel != udo.CanCancel)
                {
                    logMessage.AppendLine(string.Format("- \"CanCancel\" property must be updated for \"{0}\" UDO object.", udoTable.RegisteredUDOName));
                    return true;
                }
                if (udoTable.CanDelete != udo.CanDelete)
                {
                    logMessage.AppendLine(string.Format("- \"CanDelete\" property must be updated for \"{0}\" UDO object.", udoTable.RegisteredUDOName));
                    return true;
                }
                if (udoTable.CanFind != udo.CanFind)
                {
                    logMessage.AppendLine(string.Format("- \"CanFind\" property must be updated for \"{0}\" UDO object.", udoTable.RegisteredUDOName));
                    return true;
                }
                if (udoTable.CanLog != udo.CanLog)
                {
                    logMessage.AppendLine(string.Format("- \"CanLog\" property must be updated for \"{0}\" UDO object.", udoTable.RegisteredUDOName));
                    return true;
                }
                // Names are compared case-insensitively with the invariant culture, so "OrderTab"
                // and "ORDERTAB" count as equal.
                if (string.Compare(udoTable.Name, udo.TableName, true, CultureInfo.InvariantCulture) != 0)
                {
                    logMessage.AppendLine(string.Format("- The name of \"{0}\" UDO object must be updated.", udoTable.RegisteredUDOName));
                    return true;
                }
                if (string.Compare(udoTable.RegisteredUDOName, udo.Name, true, CultureInfo.InvariantCulture) != 0)
                {
                    logMessage.AppendLine(string.Format("- The registered name of \"{0}\" UDO object must be updated.", udoTable.RegisteredUDOName));
                    return true;
                }
                // Only a document table maps to a document object; every other table type is
                // expected to be master data.
                var type = udoTable.Type == BaseLayer.DI.BoUTBTableType.bott_Document ? BaseLayer.DI.BoUDOObjType.boud_Document : BaseLayer.DI.BoUDOObjType.boud_MasterData;
                if (type != udo.ObjectType)
                {
                    logMessage.AppendLine(string.Format("- The type of \"{0}\" UDO object must be updated.", udoTable.RegisteredUDOName));
                    return true;
                }
                {
                    List<string> childsNames = new List<string>();
                    List<string> installedChilds = new List<string>();
                    var childTables = udo.ChildTables;
                    // Installed child table names are read line by line; empty names are skipped
                    // so blank lines do not count.
                    for (int i = 0; i < childTables.Count; i++)
                    {
                        childTables.SetCurrentLine(i);
                        if (!string.IsNullOrEmpty(childTables.TableName)) installedChilds.Add(childTables.TableName);
                    }

                    // The child collection is released once its names are copied into the list.
                    Memory.ReleaseComObject(childTables);

                    foreach (IUDOTable child in udoTable.ChildTables)
                    {
                        childsNames.Add(child.Name);
                    }
                    // Only more configured children than installed ones fail here; equal or fewer
                    // counts fall through to the content comparison.
                    if (childsNames.Count > installedChilds.Count)
                    {
                        logMessage.AppendLine(string.Format("- The number of childs is different for \"{0}\" UDO object.", udoTable.RegisteredUDOName));
                        return true;
                    }

                    // CheckUpdateNeed receives the configured names first and the installed names
                    // second.
                    if (CheckUpdateNeed(childsNames, installedChilds))
                    {
                        logMessage.AppendLine(string.Format("- The childs of \"{0}\" UDO object must be updated.", udoTable.RegisteredUDOName));
                        return true;
                    }
                }
                {
                    List<string> columnAliases = new List<string>();
                    List<string> installedAliases = new List<string>();
                    // Find column aliases are collected the same way as child names, skipping
                    // empty aliases.
                    var findColumns = udo.FindColumns;
                    for (int i = 0; i < findColumns.Count; i++)
                    {
                        findColumns.SetCurrentLine(i);
                        if (!string.IsNullOrEmpty(findColumns.ColumnAlias)) installedAliases.Add(findColumns.ColumnAlias);
                    }

                    Memory.ReleaseComObject(findColumns);

                    // A null find-column list leaves the configured aliases empty, so only the
                    // content comparison can then report a difference.
                    if (udoTable.UDOFindColumns != null)
                    {
                        foreach (IUDOFindColumn col in udoTable.UDOFindColumns)
                        {
                            columnAliases.Add(col.GetColumnAlias());
                        }
                    }

                    if (columnAliases.Count > installedAliases.Count)
                    {
                        logMessage.AppendLine(string.Format("- The number of childs is different for \"{0}\" UDO object.", udoTable.RegisteredUDOName));
                        return true;
                    }

                    if (CheckUpdateNeed(columnAliases, installedAliases))
                    {
                        logMessage.AppendLine(string.Format("- The childs of \"{0}\" UDO object must be updated.", udoTable.RegisteredUDOName));
                        return true;
                    }
                }
            }
            finally
            {
                Memory.ReleaseComObject(udo);
            }
            // Every comparison matched the registered object, so no update is needed.
            return false;
        }

    }
}

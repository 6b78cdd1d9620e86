/*
 * Chooses the query command class for the current database. Every method except the last two
 * compares CommandParams.dbType with the name of DbTypeEnumeration.SQL or DbTypeEnumeration.HANA
 * and builds the matching command. Any other value gives null, so callers check the result before
 * using it. A new command object is built on each call and nothing is kept between calls. For the
 * command classes shown here, the caller sets rs and the table, database and filter properties,
 * calls Execute and reads the returned recordset, then calls Dispose to release that COM
 * recordset.
 */
using System;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Commands;
using CylaLia.LabelPrinting.Core.Database.Commands.HANA;
using CylaLia.LabelPrinting.Core.Database.Commands.MSSQL;
using CylaLia.LabelPrinting.Core.Database.DataStructure;

namespace CylaLia.LabelPrinting.Core.Commands
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    public class DbCommandsFactory
    {
        public IDbCommand GetAllFields(CommandParams prms)
        {
            // Enum ToString gives the member name, not the Description text. The match is ordinal
            // and case-sensitive, so only exactly "SQL" or "HANA" picks a class, and "sql" or
            // "NotInstalled" falls through to null. A null dbType throws NullReferenceException
            // here because Equals is called on it.
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new SQL.SQLGetAllFields();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANA.HANAGetAllFields();
            }
            else return null;
        }

        /// <summary>
        /// This method and the others through GetCrystalReports follow the same pattern: one SQL
        /// class, one HANA class, and null for any other dbType.
        /// </summary>
        public IDbCommand GetFieldId(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetFieldId();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetFieldId();
            }
            else return null;
        }

        public IDbCommand GetTemplateCode(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetTemplateCode();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetTemplateCode();
            }
            else return null;
        }

        public IDbCommand GetTemplateName(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetTemplateName();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetTemplateName();
            }
            else return null;
        }

        /// <summary>
        /// Both commands filter on BaseParameters when they run. The caller must set that list
        /// before Execute: an empty list means no WHERE clause, and a null list throws.
        /// </summary>
        public IDbCommand GetAllDocEntires(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new SQL.SQLGetDocEntries();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANA.HANAGetDocEntries();
            }
            else return null;
        }

        public IDbCommand GetItemGroups(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetItemGroups();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetItemGroups();
            }
            else return null;
        }

        public IDbCommand GetBranches(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetBranches();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetBranches();
            }
            else return null;
        }

        public IDbCommand GetWhsCodes(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetWhsCodes();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetWhsCodes();
            }
            else return null;
        }

        public IDbCommand GetCardGroups(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetCardGroups();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetCardGroups();
            }
            else return null;
        }

        /// <summary>
        /// Unlike the other methods, this one returns ISAPUserFieldsMD. Its Execute yields
        /// UserFieldsMD metadata rather than a Recordset, so the result cannot be used where an
        /// IDbCommand is expected.
        /// </summary>
        public Database.Commands.ISAPUserFieldsMD GetTransactionTypes(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetTransactionTypes();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetTransactionTypes();
            }
            else return null;
        }

       
        public IDbCommand GetUsers(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetUsers();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetUsers();
            }
            else return null;
        }

        public IDbCommand GetEmployees(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetEmployees();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetEmployees();
            }
            else return null;
        }

        public IDbCommand GetEmployeeDepartments(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetEmployeeDepartment();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetEmployeeDepartment();
            }
            else return null;
        }

        public IDbCommand GetCrystalReports(CommandParams prms)
        {
            if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.SQL.ToString()))
            {
                return new MSSQLGetCrystalReports();
            }
            else if (prms.dbType.Equals(CylaLia.LabelPrinting.Core.Database.Enumerations.DbTypeEnumeration.HANA.ToString()))
            {
                return new HANAGetCrystalReports();
            }
            else return null;
        }

        /// <summary>
        /// prms is not read here, so this always builds the HANA procedure command whatever dbType
        /// holds; a caller on SQL still gets a HANA command.
        /// </summary>
        public IDbCommand HANACallProcedure(CommandParams prms)
        {
            return new CylaLia.LabelPrinting.Core.Database.Commands.HANA.HANACallProcedure();
        }

        /// <summary>
        /// Also ignores prms and always returns the HANA command.
        /// </summary>
        public IDbCommand HANATemplatesCommand(CommandParams prms)
        {
            return new CylaLia.LabelPrinting.Core.Database.Commands.HANA.HANATemplatesCommand();
        }
    }
}

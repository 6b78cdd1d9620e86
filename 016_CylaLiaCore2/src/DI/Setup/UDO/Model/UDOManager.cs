/*
 * Base class for managers of user-defined tables. The constructor copies the connection's token
 * into a new DatabaseManager, builds the table through a subclass hook, then fills the list of
 * child table class names. ComparePriority orders managers by their TableInstall priority, highest
 * first, and UpdateTable hands the table to the database manager.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.BaseLayer.Connection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public abstract partial class UDOManager
    {
        private string tokenValue;
        public string Token { get { return tokenValue; } set { tokenValue = value; } }
        private string archiveTableName;
        private DatabaseManager databaseManager;
        protected IUDOTable UdoTable;
        public List<String> ChildTablesClasses;

        protected string ArchiveTablename { get { return archiveTableName; } set { archiveTableName = value; } }
        protected DatabaseManager dbManager { get { return databaseManager; } set { databaseManager = value; } }
        protected abstract void SetChildTables();
        protected abstract IUDOTable CreateUDOTable();

        /// <summary>
        /// Sorts managers by descending priority. A manager without a TableInstall attribute counts
        /// as -10. One whose attribute says -10 but lists child table classes drops to -15, so it
        /// comes after the other -10 managers. For example, with X at 5 and an unattributed Y at
        /// -10, 5.CompareTo(-10) is 1, which negates to -1, so X sorts first.
        /// </summary>
        public static int ComparePriority(object x, object y)
        {

            object[] attributesX = x.GetType().GetCustomAttributes(typeof(TableInstall), true);
            object[] attributesY = y.GetType().GetCustomAttributes(typeof(TableInstall), true);

            int priorityX = 0;
            int priorityY = 0;

            if (attributesX == null || attributesX.Length == 0)
            {
                priorityX = -10;
            }
            else
            {
                TableInstall tableInstallAttributeX = (TableInstall)attributesX[0];
                priorityX = tableInstallAttributeX.Priority;
                if (priorityX == -10)
                {
                    if (((UDOManager)x).ChildTablesClasses.Count() > 0)
                    {
                        priorityX = -15;
                    }
                }
            }

            if (attributesY == null || attributesY.Length == 0)
            {
                priorityY = -10;
            }
            else
            {
                TableInstall tableInstallAttributeY = (TableInstall)attributesY[0];
                priorityY = tableInstallAttributeY.Priority;
                if (priorityY == -10)
                {
                    if (((UDOManager)y).ChildTablesClasses.Count() > 0)
                    {
                        priorityY = -15;
                    }
                }
            }

            int result = (priorityX.CompareTo(priorityY)) * -1;
            return result;
        }


        public UDOManager(IDIConnection Connection)
        {
            dbManager = new DatabaseManager();
            Token = Connection.Token;

            dbManager.Token = Token;


            UdoTable = CreateUDOTable();
            // The list is created before SetChildTables so subclass overrides can add class names
            // to it, and before SetChildTablesFromClassNames reads them.
            ChildTablesClasses = new List<string>();
            SetChildTables();
            this.SetChildTablesFromClassNames();
        }
        public void UpdateTable()
        {
            // Uses the database manager that carries this manager's token.
            dbManager.UpdateTable(GetUDOTable());
        }
    }
}

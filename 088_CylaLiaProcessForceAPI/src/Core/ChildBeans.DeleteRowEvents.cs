/*
 * Exposes the row-deletion events of ChildBeans through custom add/remove accessors that combine
 * subscribers into private delegate fields, and reports the data source name held by the field
 * dictionary's data manager.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core
{
    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        public event ChildBeans.BeforeRowDeleted BeforeDeleteRow
        {
            add { beforeDeleteRowHandlers += value; }
            remove { beforeDeleteRowHandlers -= value; }
        }

        public event ChildBeans.RowDeleted RowDeletd
        {
            add { rowDeleted += value; }
            remove { rowDeleted -= value; }
        }

        internal string getDataSourceName()
        {
            try
            {
                // Returns "?" instead of dereferencing when either the field dictionary or its
                // data manager is null.
                if (FieldDictionary == null || FieldDictionary.DataManager == null) return "?";
                return FieldDictionary.DataManager.DBDataSourceName;
            }
            catch
            {
                throw;
            }
        }
    }
}

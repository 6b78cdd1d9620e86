using CylaLia.BaseLayer.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public abstract partial class UDOManager
    {
        /// <summary>
        /// Updates the database table's fields default value to be a value in this object
        /// </summary>
        internal void UpdateTableFieldsDefaultValue()
        {
            try { dbManager.UpdateTableFieldsDefaultValue(GetUDOTable()); }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Updates the User Defined Object (UDO) in the database
        /// </summary>
        public void UpdateUDO()
        {
            try { dbManager.UpdateUDO(GetUDOTable()); }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// Registers (adds) UDO in the database
        /// </summary>
        public void Register()
        {
            try { dbManager.RegisterUDO(GetUDOTable()); }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// Updates the table keys to be as in IUDOTable
        /// </summary>
        public void UpdateTableKeys()
        {
            try { dbManager.UpdateTableKeys(GetUDOTable()); }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// <para>Removes UDO from the database. </para>
        /// <para>If @param withTableRemoving is true, this also removes the table</para>
        /// </summary>
        public void Unregister(bool withTableRemoving)
        {
            try
            {
                // Line tables have no registration of their own, so unregistering is skipped and
                // the table is always dropped, whatever withTableRemoving says.
                if (GetUDOTable().Type.Equals(BoUTBTableType.bott_MasterDataLines) || GetUDOTable().Type.Equals(BoUTBTableType.bott_DocumentLines))
                {
                    withTableRemoving = true;
                }
                else
                {
                    dbManager.UnregisterUDO(GetUDOTable());
                }
                // For header tables, the registration is removed first and only then is the table
                // dropped, so the object never points at a missing table.
                if (withTableRemoving)
                {
                    dbManager.RemoveTable(GetUDOTable());
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Every operation here reads the definition through this accessor, so each one acts on the
        /// current UdoTable.
        /// </summary>
        public IUDOTable GetUDOTable()
        {
            return this.UdoTable;
        }
        public void SetChildTables(List<IUDOTable> childTables)
        {
            // Replaces the whole child list rather than appending, and the later Register or
            // UpdateUDO calls send this list.
            GetUDOTable().ChildTables = childTables;
        }
    }
}

/*
 * Holds the pool rows of a serialization template, each row's typed properties reading and writing
 * named entries in FieldDictionary. When built as master with a base UDO, it hooks BeforeDeleteRow
 * so that deleting a filled row sets PoolsDeleted on the parent template. DS_PoolName queries the
 * pool name from U_PoolCode on each read, and enumeration yields rows through ChildBeansEnum.
 */
using CylaLia.Core2.Beans;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationTemplate
{
    internal class SerializationTemplatePool : ChildBeans, ISerializationTemplatePool
    {
        public SerializationTemplatePool() : base() { }

        public SerializationTemplatePool(ChildBeans childBeans) : base(childBeans) { }

        /// <summary>
        /// Only this constructor subscribes the delete handler, so instances made through the other
        /// two never set PoolsDeleted.
        /// </summary>
        public SerializationTemplatePool(bool master, UDOBean baseUdo) : base(master, baseUdo)
        {
            BeforeDeleteRow += SetRowsDeletedOnMaster;
        }

        /// <summary>
        /// Deletion is never cancelled. A row with an empty pool code leaves the flag unchanged.
        /// BaseUdo must implement ISerializationTemplate or the cast throws.
        /// </summary>
        public void SetRowsDeletedOnMaster(int rowNum, ChildBeans sender, out bool cancel)
        {
            cancel = false;
            if (sender.IsRowFilled())
            {
                ((ISerializationTemplate)BaseUdo).PoolsDeleted = true;
            }
        }

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }

        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        public string U_PoolCode { get { return FieldDictionary["U_PoolCode"].Value; } set { FieldDictionary["U_PoolCode"].Value = value; } }

        public string DS_PoolName
        {
            get
            {
                // Runs a query on every get, using the current U_PoolCode, with no caching.
                var results = Queries.Query.BaseQueries.GetPoolName(Token, U_PoolCode);

                if (results.RecordCount > 0)
                {
                    return (string)results.Fields.Item("Name").Value;
                }
                else
                {
                    // No matching record gives an empty string rather than null.
                    return "";
                }
            }
        }

        public IEnumerator<ISerializationTemplatePool> GetEnumerator()
        {
            return new ChildBeansEnum<ISerializationTemplatePool>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A row counts as filled only when its pool code is non-empty; for example, null or ""
        /// returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_PoolCode))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

/*
 * Base for table records: it tracks object state, entity kind, target database and table name, and
 * finds key and column lists by reflection over the concrete type. Each list is computed once per
 * TableName and cached in the LazyValuesClass singleton. Every instance, and every type that
 * shares that TableName, then reuses the first result.
 */
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;
using CylaLia.LabelPrinting.Core.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.LabelPrinting.Core.Database.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database
{
    public class BaseTR : ObservableObject
    {
        /// <summary>
        /// New records start as NewInstance against an SQL target; subclass constructors may
        /// reassign both.
        /// </summary>
        public BaseTR()
        {
            this.ObjectState = TRStateEnumeration.NewInstance;
            this.TargetDbType = DataStructure.Enumerations.TargetDbType.SQL;
        }
        public TRStateEnumeration ObjectState { get; set; }
        public BaseModelTypes TypeOfEntity { get; set; }
        public TargetDbType TargetDbType { get; set; }
        public string DatabaseName { get; set; }
        public string TableName { get; set; }

        /// <summary>
        /// Overridable hooks; by default they report no auto-increment column and ignore a saved
        /// id.
        /// </summary>
        public virtual string GetAutoIncrementColumn()
        {
            return string.Empty;
        }
        public virtual void SaveObjectID(object id)
        {

        }

        /// <summary>
        /// The cache is keyed by TableName, which must not be null because ConcurrentDictionary
        /// rejects null keys. On a miss the list is built and stored with TryAdd. If another thread
        /// stored one first, that list stays in the cache while this call returns its own.
        /// </summary>
        public virtual IList<BaseColumns> GetKeys()
        {
            IList<BaseColumns> list = new List<BaseColumns>();
            if (!SingletonBaseClass<LazyValuesClass>.Instance.TryGetKey(TableName ,out list))
            {
                list = GetKeysByReflection();
                SingletonBaseClass<LazyValuesClass>.Instance.AddKeys(TableName, list);
            }
            return list;
        }
        public virtual IList<BaseColumns> GetColumns()
        {
            IList<BaseColumns> list = new List<BaseColumns>();
            if (!SingletonBaseClass<LazyValuesClass>.Instance.TryGetColumn(TableName, out list))
            {
                list = GetColumnsByReflection();
                SingletonBaseClass<LazyValuesClass>.Instance.AddColumns(TableName,list);
            }
            return list;
        }

        /// <summary>
        /// A property counts as a key whenever IsDbKeyAttribute is present, whatever its IsKey
        /// value, so [IsDbKey(false)] still yields a key. DeclaredOnly skips properties inherited
        /// from any base class.
        /// </summary>
        private IList<BaseColumns> GetKeysByReflection()
        {
            List<BaseColumns> columns = new List<BaseColumns>();
            var keyProperties = GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance)
                .Where(prop => Attribute.IsDefined(prop, typeof(Attributes.IsDbKeyAttribute)));
            foreach (var prop in keyProperties)
                columns.Add(new BaseColumns { ColumnName = prop.Name, Property = prop });

            var returnColumns = columns;
            return returnColumns;
        }

        private IList<BaseColumns> GetColumnsByReflection()
        {
            List<BaseColumns> columns = new List<BaseColumns>();
            var keyProperties = GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance)
                .Where(prop => Attribute.IsDefined(prop, typeof(DbColumnAttribute)));
            foreach (var prop in keyProperties)
            {
                columns.Add(new BaseColumns { ColumnName = prop.Name, Property = prop });
            }
            ;

            var returnColumns = columns;
            return returnColumns;
        }

    }
}

/*
 * Builds the in-memory layout, on the first Set, that later receives the rows. The object code
 * from T's attribute and the bean are used to load the UDO schema. One DataTable is then created
 * for the header and for each child table, plus an archive copy of each when the schema names an
 * archive table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using System.Reflection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System.Data;
using CylaLia.Core.DI.Database.Bulk;
using NLog;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public partial class BulkUdoContainer<T> where T : IUDOBean
    {
        private void Initialize(T udo)
        {
            InitializeDefinitions(udo);
            CreateStructureForUdo();
        }

        /// <summary>
        /// Throws when T has no AppEngineUDOBean attribute or the attribute gives no object code;
        /// otherwise it loads the schema into info and creates the code generator for the bean's
        /// table.
        /// </summary>
        internal void InitializeDefinitions(T udo)
        {
            var BulkAttr = ((typeof(T)).GetCustomAttribute(typeof(AppEngineUDOBeanAttribute)) as AppEngineUDOBeanAttribute);
            this.udoCode = BulkAttr?.ObjectCode;
            if (string.IsNullOrEmpty(udoCode))
            {
                throw new BulkNotSupportedException(string.Format("Object not supported. Attribute AppEngineUDOBean is not implemented for object of type {0}", typeof(T).Name));
            }

            var udoBeanUdo = udo as UDOBean;

            info = UDORepresentation.GetRepresentationProvider(Token).GetRepresentation(Token, udoCode, udoBeanUdo);
            this.codeGenerator = new BulkCodeGenerator(udoBeanUdo.TableName);
        }
        /// <summary>
        /// Archive tables are Clones, so they share columns but no rows with their source; child
        /// archive names come from Schema.Archives. Dictionary.Add throws on a repeated name, and
        /// Set calls this only while info is null.
        /// </summary>
        internal void CreateStructureForUdo()
        {
            var header = CreateStructureForTable(this.info.Schema.TableName, this.info.Schema.Fields, this.info.FieldInformations, true);
            this.tables.Add(this.info.Schema.TableName, header);
            InsertArchiveTables = !string.IsNullOrEmpty(info.Schema.ArchiveTableName);
            if (InsertArchiveTables)
            {
                var archiveTable = header.Clone();
                archiveTable.TableName = info.Schema.ArchiveTableName;
                this.tables.Add(archiveTable.TableName, archiveTable);
            }
            foreach (var Child in info.Schema.Childs)
            {
                var child = CreateStructureForTable(Child.Key, Child.Value, info.Childs[Child.Key].FieldInformations, false);
                this.tables.Add(Child.Key, child);
                if (InsertArchiveTables)
                {
                    var archiveTable = child.Clone();
                    archiveTable.TableName = info.Schema.Archives[Child.Key];
                    this.tables.Add(archiveTable.TableName, archiveTable);
                }
            }
        }
        /// <summary>
        /// Starts with the default columns for the UDO type and for header or child position, then
        /// adds each schema field with the bulk type of the FieldInformation that has the same
        /// database name; First throws if no such entry exists.
        /// </summary>
        private DataTable CreateStructureForTable(string tablename, List<FieldDescription> fields, List<API.Core.Structures.FieldInformation> infos,bool header)
        {
            var result = new DataTable(tablename);
            result.FilLDefaultColumns(this.info.UdoType,header);
            foreach (var column in fields)
            {
                var type = infos.First(p => p.DatabasePropertyName == column.Name).GetBulkColumnType(column.EditSize);
                result.Columns.Add(new DataColumn(column.Name, type));
            }
            return result;
        }
    }
}

using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.WMS.Database.Definitions.Packaging;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions
{
    /// <summary>
    /// The code counters: one row for each counted table (U_Table) with the last code given (U_LastCode), which
    /// InstallDbService seeds and 086's CodeGenerator registers; the procedure CT_WMS_CodeGenerator counts on.
    /// </summary>
    [TableInstall]
    public class CodeGeneratorObject : UDOManager
    {
        public const string HEADER_TABLE_NAME = "CT_WMS_OCGN";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Code Generator";

        public CodeGeneratorObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fields = new List<IUDOField>
            {
                PackagingInstructionObject.Field("Table", "Table", BoFieldTypes.db_Alpha, 50),
                PackagingInstructionObject.Field("LastCode", "Last Code", BoFieldTypes.db_Alpha, 50)
            };
            // A plain table (Code, Name and the fields): the install and the generator write it with INSERT and UPDATE.
            return new UDOTable(fields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_NoObject, new List<IUDOTableKey>());
        }

        protected override void SetChildTables()
        {
        }
    }
}

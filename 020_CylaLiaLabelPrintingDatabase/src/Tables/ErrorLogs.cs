/*
 * Describes the CT_LP_ERRORLOGS table: seven columns led by the bigint identity ErrorKey, a
 * primary key on ErrorKey and a foreign key that ties RequestId to CT_LP_REQUESTS. The constructor
 * builds the fields, names the table, then adds one key object to each of the inherited
 * PrimaryKeys and ForeignKeys collections.
 */
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    [TableVersion("10.10.2016", 1.4, "ErrorLogs")]
    [TableInstall(1)]
    public class ErrorLogs : Table
    {
        /// <summary>
        /// There are seven slots for indices 0 to 6, and the count must grow with any new field or
        /// the constructor throws IndexOutOfRangeException.
        /// </summary>
        private TableField[] _TableFields = new TableField[7];
        public ErrorLogs()
        {
            TableFields = new ITableField[]
            {
                _TableFields[0] = new TableField
                {
                    name="ErrorKey",
                    type= "bigint",                    
                    iskey=true,
                    identity=true,
                    description = "Error Logs key"
                },
                _TableFields[1] = new TableField
                {
                    name = "Instance",
                    type = "int",                  
                    description = "Incremented Number of try"
                },
                _TableFields[2] = new TableField
                {
                    name = "Localization",
                    type = "varchar(50)",
                    description = "Localization"
                },
                _TableFields[3] = new TableField
                {
                    name = "DateTime",
                    type = "DateTime",
                    description = "Latest datetime"
                }                ,
                _TableFields[4] = new TableField
                {
                    name = "Message",
                    type = "varchar(2000)",
                    description = "Error message"
                }                ,
                _TableFields[5] = new TableField
                {
                    name = "RequestId",
                    type = "bigint",
                    description = "RequestId"
                },
                _TableFields[6] = new TableField
                {
                  name="Type",
                  type= "varchar(1)",
                  description ="If L than error comes from Label if R than error comes from Report"
                }
            };

            TableName = "CT_LP_ERRORLOGS";

            // This uses the array overload of PrimaryKey, here with the single column ErrorKey,
            // while most other tables pass a plain string for a one-column key.
            var primaryKey = new PrimaryKey(new[] {"ErrorKey"})
            {
                KeyName = "ErrorLogsKey"
            };
            PrimaryKeys.Add(primaryKey);

            // RequestId is bigint here to match the bigint identity key RequestId of the Requests
            // class, whose TableName is the CT_LP_REQUESTS given as TargetTable; SourceTable
            // repeats this table's own name as a literal, so renaming TableName means editing it
            // here too.
            var foreignKey = new ForeignKey("RequestId")
            {
                KeyName="RequestIdELogs",
                TargetTable = "CT_LP_REQUESTS",
                SourceTable = "CT_LP_ERRORLOGS"
            };
            ForeignKeys.Add(foreignKey);

        }

    }
}

/*
 * Defines CT_LP_RUNPARAMETERS, a wide table of numbered typed slots tied to a request: 10 int, 30
 * nvarchar(100), 15 numeric(16,9) and 10 Date columns. These are followed by RequestId,
 * TemplateCode, PrinterCode, Status, Message, the identity key RPKey, NoOfCopies and StartFrom.
 * The primary key is RPKey alone, and a foreign key ties RequestId to CT_LP_REQUESTS. The schema
 * gives the slots numbers, not meanings.
 */
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    /// <summary>
    /// The attribute pairs the version number 1.4 with the name RunParameters.
    /// </summary>
    [TableVersion("12.12.2020", 1.4, "RunParameters")]
    [TableInstall(1)]
    public class RunParameters : Table
    {
        /// <summary>
        /// There are 73 slots: 10 + 30 + 15 + 10 = 65 parameter columns at indices 0 to 64, then
        /// eight more columns at 65 to 72; any added column needs this count raised, for example to
        /// 74 for _TableFields[73].
        /// </summary>
        private TableField[] _TableFields = new TableField[73];

        /// <summary>
        /// No field here sets a defaultvalue, so nothing in this schema supplies NoOfCopies or
        /// StartFrom when a row leaves them out.
        /// </summary>
        public RunParameters()
        {
            // The index blocks are contiguous, with IntPar1 at 0, StringPar1 at 10, NumericPar1 at
            // 40 and DatePar1 at 55, so inserting a slot inside a block shifts every later index
            // and also requires a larger array. The DatePar columns use the SQL Date type, which
            // holds no time of day, unlike the datetime columns of Requests and ErrorLogs.
            TableFields = new ITableField[]
            {
//IntPar
_TableFields[0] = new TableField {type = "int",name = "IntPar1"}, 
_TableFields[1] = new TableField {type = "int",name = "IntPar2"}, 
_TableFields[2] = new TableField {type = "int",name = "IntPar3"}, 
_TableFields[3] = new TableField {type = "int",name = "IntPar4"}, 
_TableFields[4] = new TableField {type = "int",name = "IntPar5"}, 
_TableFields[5] = new TableField {type = "int",name = "IntPar6"}, 
_TableFields[6] = new TableField {type = "int",name = "IntPar7"}, 
_TableFields[7] = new TableField {type = "int",name = "IntPar8"}, 
_TableFields[8] = new TableField {type = "int",name = "IntPar9"}, 
_TableFields[9] = new TableField {type = "int",name = "IntPar10"}, 
//Str Par
_TableFields[10] = new TableField {type = "nvarchar(100)",name = "StringPar1"}, 
_TableFields[11] = new TableField {type = "nvarchar(100)",name = "StringPar2"}, 
_TableFields[12] = new TableField {type = "nvarchar(100)",name = "StringPar3"}, 
_TableFields[13] = new TableField {type = "nvarchar(100)",name = "StringPar4"}, 
_TableFields[14] = new TableField {type = "nvarchar(100)",name = "StringPar5"}, 
_TableFields[15] = new TableField {type = "nvarchar(100)",name = "StringPar6"}, 
_TableFields[16] = new TableField {type = "nvarchar(100)",name = "StringPar7"}, 
_TableFields[17] = new TableField {type = "nvarchar(100)",name = "StringPar8"}, 
_TableFields[18] = new TableField {type = "nvarchar(100)",name = "StringPar9"}, 
_TableFields[19] = new TableField {type = "nvarchar(100)",name = "StringPar10"}, 
_TableFields[20] = new TableField {type = "nvarchar(100)",name = "StringPar11"}, 
_TableFields[21] = new TableField {type = "nvarchar(100)",name = "StringPar12"}, 
_TableFields[22] = new TableField {type = "nvarchar(100)",name = "StringPar13"}, 
_TableFields[23] = new TableField {type = "nvarchar(100)",name = "StringPar14"}, 
_TableFields[24] = new TableField {type = "nvarchar(100)",name = "StringPar15"}, 
_TableFields[25] = new TableField {type = "nvarchar(100)",name = "StringPar16"}, 
_TableFields[26] = new TableField {type = "nvarchar(100)",name = "StringPar17"}, 
_TableFields[27] = new TableField {type = "nvarchar(100)",name = "StringPar18"}, 
_TableFields[28] = new TableField {type = "nvarchar(100)",name = "StringPar19"}, 
_TableFields[29] = new TableField {type = "nvarchar(100)",name = "StringPar20"}, 
_TableFields[30] = new TableField {type = "nvarchar(100)",name = "StringPar21"}, 
_TableFields[31] = new TableField {type = "nvarchar(100)",name = "StringPar22"}, 
_TableFields[32] = new TableField {type = "nvarchar(100)",name = "StringPar23"}, 
_TableFields[33] = new TableField {type = "nvarchar(100)",name = "StringPar24"}, 
_TableFields[34] = new TableField {type = "nvarchar(100)",name = "StringPar25"}, 
_TableFields[35] = new TableField {type = "nvarchar(100)",name = "StringPar26"}, 
_TableFields[36] = new TableField {type = "nvarchar(100)",name = "StringPar27"}, 
_TableFields[37] = new TableField {type = "nvarchar(100)",name = "StringPar28"}, 
_TableFields[38] = new TableField {type = "nvarchar(100)",name = "StringPar29"}, 
_TableFields[39] = new TableField {type = "nvarchar(100)",name = "StringPar30"}, 
            //NumericPar
_TableFields[40] = new TableField {type= "numeric(16,9)",name="NumericPar1" },               
_TableFields[41] = new TableField {type= "numeric(16,9)",name="NumericPar2" },
_TableFields[42] = new TableField {type= "numeric(16,9)",name="NumericPar3" },
_TableFields[43] = new TableField {type= "numeric(16,9)",name="NumericPar4" },               
_TableFields[44] = new TableField {type= "numeric(16,9)",name="NumericPar5" },
_TableFields[45] = new TableField {type= "numeric(16,9)",name="NumericPar6" },
_TableFields[46] = new TableField {type= "numeric(16,9)",name="NumericPar7" },               
_TableFields[47] = new TableField {type= "numeric(16,9)",name="NumericPar8" },
_TableFields[48] = new TableField {type= "numeric(16,9)",name="NumericPar9" },
_TableFields[49] = new TableField {type= "numeric(16,9)",name="NumericPar10" },               
_TableFields[50] = new TableField {type= "numeric(16,9)",name="NumericPar11" },
_TableFields[51] = new TableField {type= "numeric(16,9)",name="NumericPar12" },
_TableFields[52] = new TableField {type= "numeric(16,9)",name="NumericPar13" },               
_TableFields[53] = new TableField {type= "numeric(16,9)",name="NumericPar14" },
_TableFields[54] = new TableField {type= "numeric(16,9)",name="NumericPar15" },              
            //DatePar
_TableFields[55] = new TableField {type = "Date", name = "DatePar1"}, 
_TableFields[56] = new TableField {type = "Date", name = "DatePar2"}, 
_TableFields[57] = new TableField {type = "Date", name = "DatePar3"}, 
_TableFields[58] = new TableField {type = "Date", name = "DatePar4"}, 
_TableFields[59] = new TableField {type = "Date", name = "DatePar5"}, 
_TableFields[60] = new TableField {type = "Date", name = "DatePar6"}, 
_TableFields[61] = new TableField {type = "Date", name = "DatePar7"}, 
_TableFields[62] = new TableField {type = "Date", name = "DatePar8"}, 
_TableFields[63] = new TableField {type = "Date", name = "DatePar9"}, 
_TableFields[64] = new TableField {type = "Date", name = "DatePar10"},               
_TableFields[65] = new TableField {type = "bigint",iskey=true, name="RequestId"},       
_TableFields[66] = new TableField {type = "nvarchar(100)",name="TemplateCode"},  
_TableFields[67] = new TableField {type = "nvarchar(100)",name="PrinterCode"},  
_TableFields[68] = new TableField {type = "nvarchar(100)",name="Status"},  
_TableFields[69] = new TableField {type = "nvarchar(100)",name="Message"},                 
_TableFields[70] = new TableField {type="bigint",identity=true,iskey=true, name="RPKey"}, 
                _TableFields[71] = new TableField {type="int",name="NoOfCopies", description = "Number of Copies"}, 
                _TableFields[72] = new TableField {type="int",name="StartFrom", description = "Start From Page"},

            };
            // The name matches the SourceTable literal in the foreign key below, so both must
            // change together.
            TableName = "CT_LP_RUNPARAMETERS";
            // RPPrimaryKey lists only the identity column RPKey, so the constraint itself allows
            // several rows with the same RequestId.
            PrimaryKeys.Add(new PrimaryKey("RPKey")
            {
                KeyName = "RPPrimaryKey"
            });

            // RequestId is bigint to match the bigint identity key of CT_LP_REQUESTS, so each row
            // here must refer to an existing request, and any number of rows may refer to the same
            // one.
            var foreignKey = new ForeignKey("RequestId")
            {
                KeyName = "ForeignRequest",
                TargetTable = "CT_LP_REQUESTS",
                SourceTable = "CT_LP_RUNPARAMETERS"
            };

            // This is the only foreign key on this table; TemplateCode and PrinterCode are stored
            // without any link to their tables.
            ForeignKeys.Add(foreignKey);
        }

    }
}

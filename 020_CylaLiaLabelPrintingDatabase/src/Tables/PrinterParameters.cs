/*
 * Defines CT_LP_PRINTERPARAMETERS, where each row holds one named parameter for a printer code and
 * a printer type, with its value in NvarcharValue, DoubleValue or IntValue. The key is ParamKey, a
 * bigint identity column placed last in the field list and used alone in the primary key. No
 * foreign keys are declared.
 */
using System;
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    [TableVersion("03.11.2014", 1.0, "PrinterParameters")]
    [TableInstall(1)]
    public class PrinterParameters : Table
    {
        /// <summary>
        /// The seven slots match the seven fields at indices 0 to 6, with ParamKey at index 6.
        /// </summary>
        private TableField[] _TableFields = new TableField[7];
        public PrinterParameters()
        {
            // DoubleValue's numeric(16,9) keeps 9 of its 16 digits after the decimal point, which
            // leaves 7 before it, so 1234567.5 fits but 12345678 does not.
            TableFields = new ITableField[]
                                    {
                                    _TableFields[0] = new TableField
                                                      {name = "PrinterCode", type = "nvarchar(50)",description = "Parameter Code"},
                                    _TableFields[1] = new TableField
                                                      {name = "ParameterName", type = "nvarchar(100)",description = "Parameter Name"},
                                    _TableFields[2] = new TableField
                                              {name = "PrinterType", type = "nvarchar(50)", description = "Printer Type"},
                                    _TableFields[3] = new TableField
                                    { name = "NvarcharValue", type = "nvarchar(250)",description = "string value"},
                                    _TableFields[4] = new TableField
                                                      {name = "DoubleValue", type = "numeric(16,9)", description = "double value"},
                                    _TableFields[5] = new TableField
                                                      {name = "IntValue", type = "int",description = "int value"},
                                    _TableFields[6] = new TableField
                                                      {name = "ParamKey",iskey=true,identity=true ,type = "bigint",description = "AutoKey"}

                                    };
            TableName = "CT_LP_PRINTERPARAMETERS";
            // Because the key holds only ParamKey, nothing in this schema stops two rows from
            // having the same PrinterCode and ParameterName.
            PrimaryKeys.Add(new PrimaryKey("ParamKey")
                            {
                                KeyName = "PrimaryPrinterParameters"
                            });
        }
    }
}

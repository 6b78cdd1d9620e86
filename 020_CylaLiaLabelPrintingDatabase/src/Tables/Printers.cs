/*
 * Defines CT_LP_PRINTERS, six nvarchar columns that describe a printer by code, name, type,
 * localization and an enabled flag, keyed on PrinterCode. ReportRepresentation points its
 * FKPrinterCode foreign key at this table by name, so this TableName and key column must stay in
 * step with that declaration.
 */
using System;
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    [TableVersion("03.11.2014", 1.2, "Printers")]
    [TableInstall(1)]
    public class Printers : Table
    {
        /// <summary>
        /// The six slots match indices 0 to 5.
        /// </summary>
        private TableField[] _TableFields = new TableField[6];
        public Printers()
        {
            // IsEnabled is text of up to five characters, not a bit column, and the Type default
            // string includes its own single quotes as 'L', unlike the unquoted 1.0 defaults in
            // Configuration.
            TableFields = new ITableField[]
                                    {
                                    _TableFields[0] = new TableField
                                                      {name = "Localization", type = "nvarchar(50)",description = "Localization"},
                                    _TableFields[1] = new TableField
                                                      {name = "IsEnabled", type = "nvarchar(5)",description = "Is Printer Enabled"},
                                    _TableFields[2] = new TableField
                                    {name = "PrinterCode",iskey=true, type = "nvarchar(50)", description = "Printer Driver"},
                                    _TableFields[3] = new TableField
                                                      {name = "PrinterName", type = "nvarchar(100)",description = "Printer Name"},
                                    _TableFields[4] = new TableField
                                                      {name = "PrinterType", type = "nvarchar(100)",description = "Printer Type"},
                                    _TableFields[5] = new TableField
                                                      {name = "Type", type = "nvarchar(1)",description = "Printer Type", defaultvalue="'L'"}  
                                    };
            TableName = "CT_LP_PRINTERS";
            // PrinterCode is nvarchar(50), the same type as ReportRepresentation.PrinterCode,
            // which references it.
            PrimaryKeys.Add(new PrimaryKey("PrinterCode")
                            {
                                KeyName = "PrimaryPrinters"                                
                            });
        }
    }
}

/*
 * Defines CT_LP_REPORTREPRESENTATION, which stores a file as binary data for each pair of printer
 * and template. The composite primary key on PrinterCode and TemplateCode allows one row per pair,
 * and two foreign keys require each code to exist in CT_LP_PRINTERS and CT_LP_PRINTINGTEMPLATES.
 */
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    [TableVersion("06.06.2023", 1.1, "ReportRepresentation")]
    [TableInstall(1)]
    public class ReportRepresentation : Table
    {
        private TableField[] _TableFields = new TableField[4];
        public ReportRepresentation()
        {
            TableName = "CT_LP_REPORTREPRESENTATION";
            // Blobdata is VARBINARY(5000), so a stored file can be at most 5000 bytes, and
            // FileName keeps its name in a separate column.
            TableFields = new ITableField[]
                        {
                            _TableFields[0] = new TableField
                                                  {name = "PrinterCode",iskey=true, type = "nvarchar(50)",description = "Localization"},
                            _TableFields[1] = new TableField
                                                  {name = "TemplateCode",iskey=true, type = "nvarchar(100)",description = "Printing Templates Code"},
                            _TableFields[2] = new TableField
                                                  {name = "Blobdata", type = "VARBINARY(5000)",description = "File"},
                            _TableFields[3] = new TableField
                                                  {name ="FileName",type ="nvarchar(100)",description = "File Name"}

                        };
            // Unlike the other tables, this key lists two columns, both also flagged iskey; a
            // second row for the same printer and template pair breaks PrimaryReport.
            PrimaryKeys.Add(new PrimaryKey(new string[] {"PrinterCode", "TemplateCode"})
            {
                           KeyName="PrimaryReport"                            
                            });         

            var printersForeignKey = new ForeignKey("PrinterCode")
                                         {
                                             KeyName ="FKPrinterCode",
                                             TargetTable = "CT_LP_PRINTERS",
                                             SourceTable = "CT_LP_REPORTREPRESENTATION"
                                         };           
            
            var templatesForeignKey = new ForeignKey("TemplateCode")
            {
                KeyName = "FKTemplateCode",
                TargetTable = "CT_LP_PRINTINGTEMPLATES",
                SourceTable = "CT_LP_REPORTREPRESENTATION"
            };


            // Both foreign keys are built first and then added together, and each repeats the
            // TableName literal as SourceTable.
            ForeignKeys.Add(printersForeignKey);
            ForeignKeys.Add(templatesForeignKey);
        }
    }
}

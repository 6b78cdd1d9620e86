/*
 * Defines CT_LP_PRINTERTYPES with three nvarchar columns, keyed on PrinterTypeCode through both
 * its iskey flag and the PrimaryPrinterTypes constraint; PrinterTypeCode is the only field here
 * created without a description.
 */
using System;
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    [TableVersion("03.11.2014", 1.0, "PrinterTypes")]
    [TableInstall(1)]
    public class PrinterTypes : Table
    {
        /// <summary>
        /// There are three slots, one for each field.
        /// </summary>
        private TableField[] _TableFields = new TableField[3];
        public PrinterTypes()
        {
            TableFields = new ITableField[]
                                    {
                                     _TableFields[0] = new TableField
                                                      {name = "PrinterTypeCode", type = "nvarchar(50)", iskey=true},
                                     _TableFields[1] = new TableField
                                                      {name = "PrinterTypeName", type = "nvarchar(100)",description = "Printing Label Service Version"},
                                     _TableFields[2] = new TableField
                                                      {name = "PrinterDriverName", type = "nvarchar(200)",description = "Printing Label Service Version"}  
                                    };
            TableName = "CT_LP_PRINTERTYPES";
            // PrinterTypeCode is nvarchar(50), the same width as the PrinterType column of
            // PrinterParameters, but no ForeignKey in these classes links the two.
            PrimaryKeys.Add(new PrimaryKey("PrinterTypeCode")
                            {
                                KeyName = "PrimaryPrinterTypes"                                
                            });
        }
    }
}

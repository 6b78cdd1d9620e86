/*
 * Defines CT_LP_PRINTINGTEMPLATES with a TemplateCode key, a name and a description, all nvarchar.
 * ReportRepresentation's FKTemplateCode foreign key targets this table by name, so that
 * declaration depends on both TableName and the TemplateCode key.
 */
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    [TableVersion("03.11.2014", 1.0, "PrintingTemplates")]
    [TableInstall(1)]
    public class PrintingTemplates : Table
    {
        private TableField[] _TableFields = new TableField[3];
        public PrintingTemplates()
        {
            TableFields = new ITableField[]
                                    {
                                     _TableFields[0] = new TableField
                                                      {name = "TemplateCode",iskey=true, type = "nvarchar(100)",description = "Template Code"},
                                    _TableFields[1] = new TableField
                                                      {name = "TemplateName", type = "nvarchar(100)",description = "Template Name"},
                                    
                                    _TableFields[2] = new TableField
                                                      {name = "Description", type = "nvarchar(200)",description = "Template Description"}                                          
                                    };
            TableName = "CT_LP_PRINTINGTEMPLATES";

            // TemplateCode is nvarchar(100) here and also in ReportRepresentation and
            // RunParameters, so codes of up to 100 characters fit in all three tables.
            PrimaryKeys.Add(new PrimaryKey("TemplateCode")
                            {
                                KeyName = "PrimaryTemplates"
                            });
        }
    }
}

/*
 * Declares the CT_LP_CONFIGURATION table as a Table subclass whose constructor defines 21 columns,
 * sets TableName and registers a primary key on Version. The columns hold address and refresh
 * settings, NrOfAgents with a default of 5, and twelve nvarchar(50) columns named CT_LP_ plus a
 * table name plus Version, each defaulting to 1.0. Each TableField is created once inside the
 * TableFields array initializer and is also stored in the private _TableFields array at the same
 * index. No foreign keys are declared, so this table has no links to the other tables defined
 * here.
 */
using System;
using CylaLia.LabelPrinting.Database.Attributes;
using CylaLia.LabelPrinting.Database.ORM;
using CylaLia.LabelPrinting.Database.PrintingDBStructure;

namespace CylaLia.LabelPrinting.Database.Tables
{
    /// <summary>
    /// TableVersion carries the version number 2.2 and the name Configuration, and TableInstall
    /// takes the argument 1, as on every table class in these files.
    /// </summary>
    [TableVersion("10.05.2023", 2.2, "Configuration")]
    [TableInstall(1)]
    public class Configuration:Table
    {
        /// <summary>
        /// The array has exactly 21 slots, for indices 0 to 20, so adding a column means raising
        /// this count; assigning _TableFields[21] into a 21-slot array throws
        /// IndexOutOfRangeException as soon as the constructor runs.
        /// </summary>
        private TableField[] _TableFields = new TableField[21];
        /// <summary>
        /// The whole schema is built in the constructor, so each new Configuration instance gets
        /// its own field array and key entries.
        /// </summary>
        public Configuration()
        {
            // Each element is an assignment expression, so a new field is stored at
            // _TableFields[i] and its value also becomes the i-th entry of TableFields, which
            // keeps the two arrays in the same order.
            TableFields = new ITableField[]
            {
                _TableFields[0] = new TableField
                {
                    name = "WebArrd",
                    type = "nvarchar(200)",
                    description = "web Service Network Address"

                },
                _TableFields[1] = new TableField
                {
                    name = "ServerName",
                    type = "nvarchar(50)",
                    description = "Server Address"

                },
                _TableFields[2] = new TableField
                {
                    name = "LicServer",
                    type = "nvarchar(50)",
                    description = "License Server Address"

                },
                _TableFields[3] = new TableField
                {
                    name= "CTLicServer",
                    type = "nvarchar(50)",
                    description = "CylaLia License Server"

                },
                _TableFields[4] = new TableField
                {
                    name = "Version",
                    iskey = true,
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[5] = new TableField
                {
                    name = "RefreshRate",
                    type = "int",
                    description = "Refresh Rate"

                },
                _TableFields[6] = new TableField
                {
                    name = "CT_LP_CompaniesVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[7] = new TableField
                {
                    name = "CT_LP_ConfigurationVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue = "1.0"
                },
                _TableFields[8] = new TableField
                {
                    name = "CT_LP_ErrorLogsVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },               
                _TableFields[9] = new TableField
                {
                    name = "CT_LP_PrinterParametersVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[10] = new TableField
                {
                    name = "CT_LP_PrintersVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[11] = new TableField
                {
                    name = "CT_LP_PrinterTypesVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[12] = new TableField
                {
                    name = "CT_LP_PrintingTemplatesVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[13] = new TableField
                {
                    name = "CT_LP_ReportRepresentationVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[14] = new TableField
                {
                    name = "CT_LP_RequestsVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[15] = new TableField
                {
                    name = "CT_LP_RunParametersVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[16] = new TableField
                {
                    name = "CT_LP_RequestDetailsVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[17] = new TableField
                {
                    name = "CT_LP_EmailsVersion",
                    type = "nvarchar(50)",
                    description = "Printing Label Service Version",
                    defaultvalue="1.0"
                },
                _TableFields[18] = new TableField
                {
                    name = "WebExtArrd",
                    type = "nvarchar(200)",
                    description = "web Service External Network Address",
                    defaultvalue=""

                },
                _TableFields[19] = new TableField
                {
                    name = "NrOfAgents",
                    type = "int",
                    description = "Nr of agents consuming requests",
                    defaultvalue="5"
                },
                _TableFields[20] = new TableField
                {
                    name = "APIGateway",
                    type = "nvarchar(200)",
                    description = "APIGateway Service",
                    defaultvalue=""

                }

            };
            // The physical name follows the upper-case CT_LP_ prefix used by every table class
            // here, while the per-table version columns above spell table names in mixed case.
            TableName ="CT_LP_CONFIGURATION";
            // PrimaryConfKey covers Version alone, matching the iskey flag on field 4, so no two
            // rows can have the same Version; PrimaryKeys is used without being assigned here, so
            // it must already exist when the constructor body runs.
            PrimaryKeys.Add(new PrimaryKey("Version")
            {
                KeyName = "PrimaryConfKey"
            });
        }
    }
}

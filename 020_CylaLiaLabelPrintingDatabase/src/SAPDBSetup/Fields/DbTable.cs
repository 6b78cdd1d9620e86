/*
 * Holds a user table's name, description and table type as one value.
 */
using SAPbobsCOM;
using System;

namespace CylaLia.LabelPrinting.Database.SAPDBSetup.Fields
{
    public struct DbTable
    {
        public String Name { get; set; }
        public String Description { get; set; }
        public BoUTBTableType TableType { get; set; }
    }
}

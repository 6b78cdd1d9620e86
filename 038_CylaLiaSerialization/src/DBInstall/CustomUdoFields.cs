/*
 * Builds the list of custom fields to add to existing tables, here a single field on the OITM
 * table. The field is a one-character alphanumeric flag that accepts only Y or N and defaults to
 * N. Each call builds a new list, so callers may add to it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.Serialization.DBInstall
{
    public class CustomUdoFields
    {
        public static List<ICustomField> getCustomFields()
        {
            List<ICustomField> fields = new List<ICustomField>();

            TableCustomField serialTableCustomField = new TableCustomField();
            serialTableCustomField.SetTableName("OITM");
            serialTableCustomField.SetName("CTSRSerialization");
            serialTableCustomField.SetType(BoFieldTypes.db_Alpha);
            serialTableCustomField.SetEditSize(1);
            serialTableCustomField.SetDescription("Serialization enabled");
            serialTableCustomField.ValidValuesMD.Add("Y", "Yes");
            serialTableCustomField.ValidValuesMD.Add("N", "No");
            serialTableCustomField.DefaultValue = "N";

            fields.Add((ICustomField)serialTableCustomField);

            return fields;

        }
    }
}

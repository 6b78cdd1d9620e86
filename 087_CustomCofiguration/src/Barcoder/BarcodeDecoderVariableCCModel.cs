/*
 * Holds one decoder variable record the same way as the rule model. The constructor fixes its
 * table name and key, and each property reads and writes the value stored under its own name
 * through GetDataProperty and SetDataProperty.
 */
using CylaLia.Base.Packaging;
using System;

namespace CustomCofiguration.Barcoder
{
    public class BarcodeDecoderVariableCCModel : BaseModel
    {
        public BarcodeDecoderVariableCCModel()
        {
            TableName = "@CT_WMS_BAR2";
            UdoKey = "CT_WMS_BAR2";
        }

        public int Id { get => GetDataProperty("Id"); set => SetDataProperty(value, "Id"); }

        public string Description { get => GetDataProperty("Description"); set => SetDataProperty(value, "Description"); }

        public string GS1Code { get => GetDataProperty("GS1Code"); set => SetDataProperty(value, "GS1Code"); }

        public string GS1Name { get => GetDataProperty("GS1Name"); set => SetDataProperty(value, "GS1Name"); }

        /// <summary>
        /// IsGlobalOutput and PassToOutput are int-typed flags, like Enabled on the rule model.
        /// </summary>
        public int IsGlobalOutput { get => GetDataProperty("IsGlobalOutput"); set => SetDataProperty(value, "IsGlobalOutput"); }

        public int PassToOutput { get => GetDataProperty("PassToOutput"); set => SetDataProperty(value, "PassToOutput"); }

        public string Type { get => GetDataProperty("Type"); set => SetDataProperty(value, "Type"); }
    }
}

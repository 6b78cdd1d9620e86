/*
 * Holds a field's table, name, id, type and length, together with a validation kind and an untyped
 * object carrying the data for that validation.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Tools.UDF.Enums;

namespace CylaLia.Tools.UDF
{
    public class UDFCorrectModel
    {
        public string TableName { get; set; }
        public string Name { get; set; }
        public int FieldID { get; set; }
        public BoFieldTypes Type { get; set; }
        public int Lenght { get; set; }
        public UDFValidationTypeEnum ValidationType { get; set; }
        public object ValidationObject { get; set; }
    }
}

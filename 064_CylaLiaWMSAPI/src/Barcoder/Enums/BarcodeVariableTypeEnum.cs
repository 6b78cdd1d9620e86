/*
 * Role of a barcode variable: input, internal, or output.
 */
namespace CylaLia.WMS.API.Barcoder.Enums
{
    public enum BarcodeVariableTypeEnum
    {
        Input,
        InternalVariable,
        Output
    }
}

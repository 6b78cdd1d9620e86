/*
 * Holds the string identifier constant for print label definition fields.
 */
namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
   internal class PrintLabelDefinitionConst
    {
        public const string LabelFields = "pldLfdMtx";
    }
}

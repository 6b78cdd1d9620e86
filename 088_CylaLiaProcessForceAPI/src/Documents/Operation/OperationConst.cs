/*
 * Holds three string constants naming operation resource-property, parameter and resource
 * identifiers.
 */
namespace CylaLia.ProcessForce.API.Documents.Operation
{
    class OperationConst
    {
        public const string ResourcePropertiesID = "ResProp";
        public const string PropertiesID = "Parameters";
        public const string ResourcesID = "Resources";
    }
}

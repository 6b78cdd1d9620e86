/*
 * Holds seven string constants that map readable names for parts of a maintainable item to the
 * identifiers CT_PF_MIT1 through CT_PF_MIT7, numbered in declaration order.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    internal class MaintainableItemChild
    {
        public const string EffectiveMeters = "CT_PF_MIT1";
        public const string Attachments = "CT_PF_MIT2";
        public const string Activities = "CT_PF_MIT3";
        public const string InspectionPoins = "CT_PF_MIT4";
        public const string Aspects = "CT_PF_MIT5";
        public const string AspectPoints = "CT_PF_MIT6";
        public const string Conditions = "CT_PF_MIT7";
    }
}

/*
 * Three base model kinds: DataEntity, ProcedureEntity and Select.
 */
namespace CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations
{
    public enum BaseModelTypes
    {
        DataEntity,
        ProcedureEntity, 
        Select
    }
}

namespace CylaLia.PDC.Data.Model.FieldsManager
{
    public partial class FieldRepresentation
    {
    }
}

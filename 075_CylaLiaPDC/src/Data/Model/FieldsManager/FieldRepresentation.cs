namespace CylaLia.PDC.Data.Model.FieldsManager
{
    public class FieldRepresentation
    {
    }
}

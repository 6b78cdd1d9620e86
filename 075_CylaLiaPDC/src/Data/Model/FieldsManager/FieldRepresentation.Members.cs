namespace CylaLia.PDC.Data.Model.FieldsManager
{
    // Members the class's callers read and set.
    public partial class FieldRepresentation
    {
        public bool Default { get; set; }
    }
}

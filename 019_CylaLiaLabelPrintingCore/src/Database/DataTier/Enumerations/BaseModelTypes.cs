namespace CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations
{
    /// <summary>
    /// The kinds of model entity the data tier distinguishes.
    /// </summary>
    public enum BaseModelTypes
    {
        DataEntity,
        ProcedureEntity, 
        Select,

        // A table entity under the names its callers give it: RawDataMapper selects a Default entity, and RequestBM
        // marks the request it processes a Request, whose status it then writes as the entity it is.
        Default = DataEntity,
        Request = DataEntity,
        // A company of SAP's company list that the manager's companies screen adds to its list (and then stores).
        MODEL_CFL = DataEntity
    }
}

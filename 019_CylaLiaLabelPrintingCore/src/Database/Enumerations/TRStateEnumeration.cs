namespace CylaLia.LabelPrinting.Core.Database.Enumerations
{
    /// <summary>
    /// The state of a BaseTR entity relative to its source record.
    /// </summary>
    public enum TRStateEnumeration
    {
        Removed,
        NewInstance,
        ReaderFromSource,

        // The names the callers use for the same states: deleted, new (not stored yet) and stored.
        Delete = Removed, DELETED = Removed, Deleted = Removed, Remove = Removed, tsDelete = Removed, None = Removed,
        Add = NewInstance, Insert = NewInstance, New = NewInstance, NEW = NewInstance, stNew = NewInstance, Create = NewInstance,
        noSAPReference_New = NewInstance, Added = NewInstance, ObjectAdded = NewInstance, tDataRow_Added = NewInstance, stInserted = NewInstance,
        Update = ReaderFromSource, Modified = ReaderFromSource, MODIFIED = ReaderFromSource, stModified = ReaderFromSource,
        tDataRow_Modified = ReaderFromSource, noSAPReference_Modified = ReaderFromSource, Edit = ReaderFromSource,
        osFound = ReaderFromSource, Existing = ReaderFromSource, Unchanged = ReaderFromSource, NotModified = ReaderFromSource,
        // RequestBM resets the request it processes to NotFound, then writes its status: a stored record.
        NotFound = ReaderFromSource
    }
}

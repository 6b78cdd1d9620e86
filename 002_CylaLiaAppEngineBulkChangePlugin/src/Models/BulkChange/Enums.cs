namespace CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange
{
    /// <summary>Result of one change to one line of a bill of materials.</summary>
    public enum Status
    {
        Success,
        Warning,
        Failure
    }

    /// <summary>Result of the update of a bill of materials (or of all of them).</summary>
    public enum UpdateStatus
    {
        NotRunned,
        Success,
        Skipped,
        Failure
    }

    /// <summary>What a proposed change does to a bill of materials or one of its lines.</summary>
    public enum Action
    {
        NoAction,
        Add,
        Change,
        Remove
    }

    /// <summary>The kind of lines a row of proposed changes holds.</summary>
    public enum RowType
    {
        Items,
        CoProducts,
        Scraps,
        Routings,
        Operations,
        Resources
    }

    /// <summary>The kind of child line of a bill of materials that a change status is about.</summary>
    public enum ChildType
    {
        Components,
        Routings,
        Operations,
        Resources
    }
}

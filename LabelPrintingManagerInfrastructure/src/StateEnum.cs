namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The state of a view model (listing, editing, busy with a command, waiting for a confirmation ...).
    /// </summary>
    public enum StateEnum
    {
        Ready,
        Free,
        Busy,
        Loading,
        Listing,
        Look,
        Phone,
        New,
        Add,
        AddNew,
        Edit,
        Update,
        Modified,
        NotModified,
        Saved,
        CommandExecuting,
        CommandExecuted,
        WaitingForConfirmation,
        Done,
        Finished
    }
}

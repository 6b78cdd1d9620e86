namespace CylaLia.Base.WorkflowStepSettings
{
    /// <summary>The quantity box layout sent to the client as "UpDownAlignQtyBox".</summary>
    public enum UpDownAlignQtyBox
    {
        Default = 0,
        Center = 1,
        CenterFull = 2,
    }
}

namespace NewWebAPIClients
{
    /// <summary>
    /// Named values of Item.Type, the control a step item becomes (see ControlFactory).
    /// </summary>
    public static class WorkflowItemTypeEnum
    {
        public const int AdvancedList = 12;
    }
}

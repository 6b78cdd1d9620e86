namespace CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums
{
    /// <summary>
    /// The field a Gantt bar shows as its title, as the ProcessForce configuration names it (@CT_PF_CONFIG.U_GantResXFld:
    /// Rel, Remarks, DocNum, ItemCode, PlanedQty, ActualQty, ReqDate, Priority).
    /// </summary>
    public enum GanttTitleFieldNameEnum
    {
        ReleasedMOCode,
        Remarks,
        DocNum,
        ItemCode,
        PlanedQty,
        ActualQty,
        ReqDate,
        Priority
    }
}

/*
 * Declares the bean for a saved Gantt view header and the two enums its coded fields use. The
 * ObjectType and table name in the attribute match OBJECT_CODE and TABLE_NAME of
 * SavedGanttViewTable, with an @ before the table name.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.AppEngine.MO360.Objects
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "CT_GR_SavedView", TableName = "@CT_GR_OSVW")] 
    public interface ISavedGanttView : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        int U_UpdatedBy { get; set; }
        ViewTypeEnum U_ViewType { get; set; }
        int U_RefreshInterval { get; set; }
        int U_VisibleTimeSpan { get; set; }
        YesNoType U_AllResources { get; set; }
        int U_NumberOfResources { get; set; }

        ISavedGanttViewResources Resources { get; set; }
    }

    /// <summary>
    /// Values 1 and 2 are paired, in the same order, with the stored codes R and M.
    /// </summary>
    [EnumType(new int[] { 1, 2 }, new string[] { "R", "M" }, 1)]
    public enum ViewTypeEnum
    {
        Resource = 1,
        ManufacturingOrder
    }

    [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)] 
    public enum YesNoType
    {
        Yes = 1,
        No
    }
}

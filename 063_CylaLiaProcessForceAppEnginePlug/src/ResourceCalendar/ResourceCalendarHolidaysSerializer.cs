/*
 * Converts resource calendar holiday rows between the plugin model and the API child bean, in both
 * directions. ToModel copies date, remarks, parent code, line number and then the UDFs into a new
 * model. Update, FillNew and FillNewExtended write the model back onto a bean, copying Date and
 * Remarks only when the model supplies them. Only FillNewExtended also writes the parent code and
 * line number.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCalendar
{
public class ResourceCalendarHolidaysSerializer : ProcessForceUdoChildBeanSerializer<ResourceCalendarHolidays, IResourceCalendarHolidays>
{
    public override ResourceCalendarHolidays ToModel(IResourceCalendarHolidays udoChild)
    {
        var _parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
        ResourceCalendarHolidays model = new ResourceCalendarHolidays();

        model.U_Date = udoChild.U_Date;
        model.U_Remarks = udoChild.U_Remarks;
        // ParentCode and LineNum are read into the model here, but only FillNewExtended writes
        // them back, so Update and FillNew leave the bean's own values alone.
        model.U_ParentCode = udoChild.U_ParentCode;
        model.U_LineNum = udoChild.U_LineNum;
        UDFsToModel(udoChild, model);
        return model;
    }

    public override IResourceCalendarHolidays Update(IResourceCalendarHolidays udoChild, ResourceCalendarHolidays model)
    {
        var _parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
        // A null Date means the value was not supplied, so the bean keeps its current date instead
        // of being cleared. For example, a model carrying only Remarks changes Remarks alone.
        if (model.U_Date != null)
        {
            udoChild.U_Date = model.U_Date.Value;
        }

        if (model.U_Remarks != null)
        {
            udoChild.U_Remarks = model.U_Remarks;
        }

        UDFsToUdo(udoChild, model, true);
        return udoChild;
    }
    /// <summary>
    /// Same body as Update: only the non-null Date and Remarks are copied, so a new bean keeps
    /// whatever values it starts with for the rest.
    /// </summary>
    public override IResourceCalendarHolidays FillNew(IResourceCalendarHolidays udoChild, ResourceCalendarHolidays model)
    {
        var _parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
        if (model.U_Date != null)
        {
            udoChild.U_Date = model.U_Date.Value;
        }

        if (model.U_Remarks != null)
        {
            udoChild.U_Remarks = model.U_Remarks;
        }

        UDFsToUdo(udoChild, model, true);
        return udoChild;
    }

    protected override IResourceCalendarHolidays FillNewExtended(IResourceCalendarHolidays udoChild, ResourceCalendarHolidays model)
    {
        var _parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
        // Written through the string indexer with no null check, so a null ParentCode or LineNum
        // in the model is passed to the bean as it is.
        udoChild["U_ParentCode"] = model.U_ParentCode;
        udoChild["U_LineNum"] = model.U_LineNum;
        if (model.U_Date != null)
        {
            udoChild.U_Date = model.U_Date.Value;
        }

        if (model.U_Remarks != null)
        {
            udoChild.U_Remarks = model.U_Remarks;
        }

        UDFsToUdo(udoChild, model, true);
        return udoChild;
    }
}
}

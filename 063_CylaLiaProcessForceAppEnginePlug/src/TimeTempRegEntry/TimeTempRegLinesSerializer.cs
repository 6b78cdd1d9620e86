/*
 * Maps TimeTempRegLines child lines between the API child bean and the plugin model. ToModel
 * copies the start and end dates, start and end times, type and line number, then the user-defined
 * fields. Update, FillNew and FillNewExtended write back only non-null values, and FillNewExtended
 * also sets the line number through the indexer first.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TimeTempRegEntry
{
    public class TimeTempRegLinesSerializer : ProcessForceUdoChildBeanSerializer<TimeTempRegLines, ITimeTempRegLines>
    {
        /// <summary>
        /// The bean must implement IAdvancedUDOChildBean, because the parent lookup dereferences
        /// the result of the as-cast.
        /// </summary>
        public override TimeTempRegLines ToModel(ITimeTempRegLines udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new TimeTempRegLines
            {
                U_StartDate = udoChild.U_StartDate,
                U_EndDate = udoChild.U_EndDate,
                U_StartTime = udoChild.U_StartTime,
                U_EndTime = udoChild.U_EndTime,
                U_Type = udoChild.U_Type,

                U_LineNum = udoChild.U_LineNum
            };
            UDFsToModel(udoChild, model);
            return model;
        }

        public override ITimeTempRegLines Update(ITimeTempRegLines udoChild, TimeTempRegLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Dates and times are separate DateTime fields on the bean. Each (DateTime) cast
            // unwraps a nullable model value, and its null check keeps the cast from throwing. A
            // null start time keeps the bean's start time even when the start date changes.
            if (model.U_StartDate != null) udoChild.U_StartDate = (DateTime)model.U_StartDate;
            if (model.U_EndDate != null) udoChild.U_EndDate = (DateTime)model.U_EndDate;
            if (model.U_StartTime != null) udoChild.U_StartTime = (DateTime)model.U_StartTime;
            if (model.U_EndTime != null) udoChild.U_EndTime = (DateTime)model.U_EndTime;
            if (model.U_Type != null) udoChild.U_Type = model.U_Type;

            // User-defined fields are written after the fixed ones.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Applies the same null-skipping rules as Update to a new line.
        /// </summary>
        public override ITimeTempRegLines FillNew(ITimeTempRegLines udoChild, TimeTempRegLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_StartDate != null) udoChild.U_StartDate = (DateTime)model.U_StartDate;
            if (model.U_EndDate != null) udoChild.U_EndDate = (DateTime)model.U_EndDate;
            if (model.U_StartTime != null) udoChild.U_StartTime = (DateTime)model.U_StartTime;
            if (model.U_EndTime != null) udoChild.U_EndTime = (DateTime)model.U_EndTime;
            if (model.U_Type != null) udoChild.U_Type = model.U_Type;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override ITimeTempRegLines FillNewExtended(ITimeTempRegLines udoChild, TimeTempRegLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // The line number is written through the indexer with no null check, before any other
            // field.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_StartDate != null) udoChild.U_StartDate = (DateTime)model.U_StartDate;
            if (model.U_EndDate != null) udoChild.U_EndDate = (DateTime)model.U_EndDate;
            if (model.U_StartTime != null) udoChild.U_StartTime = (DateTime)model.U_StartTime;
            if (model.U_EndTime != null) udoChild.U_EndTime = (DateTime)model.U_EndTime;
            if (model.U_Type != null) udoChild.U_Type = model.U_Type; 
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}

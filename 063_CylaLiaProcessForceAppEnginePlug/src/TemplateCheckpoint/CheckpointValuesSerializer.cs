/*
 * Maps checkpoint value rows both ways between the model object and the ProcessForce child bean.
 * ToModel copies every field, line number included, off the bean and then adds the user-defined
 * fields through UDFsToModel. Update, FillNew and FillNewExtended go the other way: each writes
 * only the model fields that are not null and finishes with UDFsToUdo. The status field crosses
 * between two separate MaintenanceOrderStatus enums by numeric cast, so both enums must keep the
 * same underlying values. Of the three write methods only FillNewExtended sets the line number.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TemplateCheckpoint
{
    public class CheckPointValuesSerializer : ProcessForceUdoChildBeanSerializer<CheckPointValues, ICheckPointValues>
    {
        public override CheckPointValues ToModel(ICheckPointValues udoChild)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            var i = new CheckPointValues();
            i.U_RangeValueFrom = udoChild.U_RangeValueFrom;
            i.U_RangeValueTo = udoChild.U_RangeValueTo;
            i.U_TemplateMO = udoChild.U_TemplateMO;
            // An enum-to-enum cast keeps the underlying integer, so a bean status whose value is 2
            // becomes the model member whose value is 2, whatever that member is named.
            i.U_MOStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MOStatus);
            i.U_MOPriority = udoChild.U_MOPriority;
            i.U_Memo = udoChild.U_Memo;
            // The line number is read into the model here, but Update and FillNew never write it
            // back; only FillNewExtended does.
            i.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, i);
            return i;
        }

        public override ICheckPointValues Update(ICheckPointValues udoChild, CheckPointValues model)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            //updated fields
            if (model.U_RangeValueFrom != null)
            {
                // A null model field means the bean's value stays as it is. With From = 5 and To =
                // null, the bean's From becomes 5.0 and its To keeps its earlier value, so these
                // methods cannot clear a field.
                udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
            }
            if (model.U_RangeValueTo != null)
            {
                udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            if (model.U_MOStatus != null)
            {
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_Memo != null)
            {
                udoChild.U_Memo = model.U_Memo;
            }
            // User-defined fields are copied after the named ones, and every write method in both
            // serializers passes the same final flag.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// The body matches Update line for line, so a change to one field mapping has to be made
        /// in Update, FillNew and FillNewExtended alike.
        /// </summary>
        public override ICheckPointValues FillNew(ICheckPointValues udoChild, CheckPointValues model)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            //updated fields
            if (model.U_RangeValueFrom != null)
            {
                udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
            }
            if (model.U_RangeValueTo != null)
            {
                udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            if (model.U_MOStatus != null)
            {
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_Memo != null)
            {
                udoChild.U_Memo = model.U_Memo;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override ICheckPointValues FillNewExtended(ICheckPointValues udoChild, CheckPointValues model)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            // The line number is set first, with no null check, through the string indexer rather
            // than a typed property, so the bean gets whatever value the model holds.
            udoChild["U_LineNum"] = model.U_LineNum;
            //updated fields
            if (model.U_RangeValueFrom != null)
            {
                udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
            }
            if (model.U_RangeValueTo != null)
            {
                udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            if (model.U_MOStatus != null)
            {
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_Memo != null)
            {
                udoChild.U_Memo = model.U_Memo;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}

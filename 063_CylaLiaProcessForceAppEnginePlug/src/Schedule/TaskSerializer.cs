/*
 * Copies a schedule task line between the ITask UDO child bean and the plugin's Task model.
 * ToModel copies the typed task fields and the line number onto a new model. The three writers
 * copy only the model's non-null fields back onto a bean and then pass the pair to the base's UDF
 * helper. Only FillNewExtended also writes U_LineNum.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    public class TaskSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.Schedule.Task, ITask>
    {
        /// <summary>
        /// Uses the single-initializer pattern of ServicedMISerializer, so every typed field is set
        /// before UDFsToModel runs.
        /// </summary>
        public override Models.Models.Schedule.Task ToModel(ITask udoChild)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;
            
            var result = new Models.Models.Schedule.Task()
            {
                U_TaskCode = udoChild.U_TaskCode,
                U_TaskName = udoChild.U_TaskName,
                U_Trade = udoChild.U_Trade,
                U_EstimatedDuration = (udoChild.U_EstimatedDuration),
                U_PeopleRequired = (udoChild.U_PeopleRequired),

                U_LineNum = udoChild.U_LineNum
            };
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Null-guarded partial update. U_EstimatedDuration = null keeps the bean's duration, while
        /// 0 overwrites it. U_LineNum is left unchanged.
        /// </summary>
        public override ITask Update(ITask udoChild, Models.Models.Schedule.Task model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;
            if (model.U_TaskCode != null)
                udoChild.U_TaskCode = model.U_TaskCode;

            if (model.U_TaskName != null)
                udoChild.U_TaskName = model.U_TaskName;

            if (model.U_Trade != null)
                udoChild.U_Trade = model.U_Trade;

            if (model.U_EstimatedDuration != null)
                udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value;

            if (model.U_PeopleRequired != null)
                udoChild.U_PeopleRequired = model.U_PeopleRequired.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Makes the same assignments as Update, applied to a new bean, and again does not set
        /// U_LineNum.
        /// </summary>
        public override ITask FillNew(ITask udoChild, Models.Models.Schedule.Task model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;

            if (model.U_TaskCode != null)
                udoChild.U_TaskCode = model.U_TaskCode;

            if (model.U_TaskName != null)
                udoChild.U_TaskName = model.U_TaskName;

            if (model.U_Trade != null)
                udoChild.U_Trade = model.U_Trade;

            if (model.U_EstimatedDuration != null)
                udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value;

            if (model.U_PeopleRequired != null)
                udoChild.U_PeopleRequired = model.U_PeopleRequired.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override ITask FillNewExtended(ITask udoChild, Models.Models.Schedule.Task model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;

            // The line number is set unconditionally through the string indexer, before the same
            // guarded copies that FillNew makes.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_TaskCode != null)
                udoChild.U_TaskCode = model.U_TaskCode;

            if (model.U_TaskName != null)
                udoChild.U_TaskName = model.U_TaskName;

            if (model.U_Trade != null)
                udoChild.U_Trade = model.U_Trade;

            if (model.U_EstimatedDuration != null)
                udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value;

            if (model.U_PeopleRequired != null)
                udoChild.U_PeopleRequired = model.U_PeopleRequired.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}

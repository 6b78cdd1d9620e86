/*
 * Maps resource planning-information rows between the API child-bean interface and the
 * ResourcePlanningInformation model. ToModel copies all typed columns, converts the two enum
 * columns to the model's nullable enums, and then copies the user-defined fields. Update, FillNew
 * and FillNewExtended write only non-null model values and convert enums back to the API types, so
 * a null means keep the current value. Only FillNewExtended sets U_LineNum.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Resource
{
    public class ResourcePlanningInformationSerializer : ProcessForceUdoChildBeanSerializer<ResourcePlanningInformation, IResourcePlanningInformation>
    {
        public override ResourcePlanningInformation ToModel(IResourcePlanningInformation udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var result = new ResourcePlanningInformation();
            result.U_PlanningInfo = udoChild.U_PlanningInfo;
            // The enum cast maps by underlying numeric value, not by member name, so the model and
            // API enums must agree on values. A value with no matching member still converts,
            // giving an unnamed enum value rather than an error.
            result.U_Table = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourcePlanningInformationTableType?)(udoChild.U_Table);
            result.U_Field = udoChild.U_Field;
            result.U_SqlVariable = udoChild.U_SqlVariable;
            // YesNoType is converted the same numeric way between the model and API enumerators.
            result.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsSqlQueryEnabled);
            result.U_SqlQuery = udoChild.U_SqlQuery;
            result.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, result);
            return result;
        }
        public override IResourcePlanningInformation Update(IResourcePlanningInformation udoChild, ResourcePlanningInformation model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The null checks make this a partial update. A model with only U_SqlQuery set changes
            // that one column and leaves the table, field and SQL variable as stored.
            if (model.U_PlanningInfo != null)
            {
                udoChild.U_PlanningInfo = model.U_PlanningInfo;
            }
            if (model.U_Table.HasValue)
            {
                // Converts back by numeric value. For example, a model member with value 1 becomes
                // whichever API member has value 1.
                udoChild.U_Table = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(model.U_Table.Value);
            }
            if (model.U_Field != null)
            {
                udoChild.U_Field = model.U_Field;
            }
            if (model.U_SqlVariable != null)
            {
                udoChild.U_SqlVariable = model.U_SqlVariable;
            }
            // When HasValue is false, the enabled flag stays as stored, whether or not U_SqlQuery
            // is supplied. The two columns are written separately.
            if (model.U_IsSqlQueryEnabled.HasValue)
            {
                udoChild.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsSqlQueryEnabled.Value);
            }
            if (model.U_SqlQuery != null)
            {
                udoChild.U_SqlQuery = model.U_SqlQuery;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Writes exactly as Update does. U_LineNum keeps whatever the new row already holds.
        /// </summary>
        public override IResourcePlanningInformation FillNew(IResourcePlanningInformation udoChild, ResourcePlanningInformation model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_PlanningInfo != null)
            {
                udoChild.U_PlanningInfo = model.U_PlanningInfo;
            }
            if (model.U_Table.HasValue)
            {
                udoChild.U_Table = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(model.U_Table.Value);
            }
            if (model.U_Field != null)
            {
                udoChild.U_Field = model.U_Field;
            }
            if (model.U_SqlVariable != null)
            {
                udoChild.U_SqlVariable = model.U_SqlVariable;
            }
            if (model.U_IsSqlQueryEnabled.HasValue)
            {
                udoChild.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsSqlQueryEnabled.Value);
            }
            if (model.U_SqlQuery != null)
            {
                udoChild.U_SqlQuery = model.U_SqlQuery;
            }

            // User-defined fields are applied after the typed columns in all three writers.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        protected override IResourcePlanningInformation FillNewExtended(IResourcePlanningInformation udoChild, ResourcePlanningInformation model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Only this writer assigns the line number, by column name and without a null check.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_PlanningInfo != null)
            {
                udoChild.U_PlanningInfo = model.U_PlanningInfo;
            }
            if (model.U_Table.HasValue)
            {
                udoChild.U_Table = (global::CylaLia.ProcessForce.API.Documents.Resource.ResourcePlanningInformationTableType)(model.U_Table.Value);
            }
            if (model.U_Field != null)
            {
                udoChild.U_Field = model.U_Field;
            }
            if (model.U_SqlVariable != null)
            {
                udoChild.U_SqlVariable = model.U_SqlVariable;
            }
            if (model.U_IsSqlQueryEnabled.HasValue)
            {
                udoChild.U_IsSqlQueryEnabled = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsSqlQueryEnabled.Value);
            }
            if (model.U_SqlQuery != null)
            {
                udoChild.U_SqlQuery = model.U_SqlQuery;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}

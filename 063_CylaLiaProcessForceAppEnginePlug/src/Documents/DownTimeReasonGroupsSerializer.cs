/*
 * Maps a downtime reason group between its business-object bean (IDownTimeReasonGroups) and its
 * plugin model, in both directions. ToModel copies Name, Code and the user-defined fields into a
 * new model. Update, FillNew and FillNewExtended run the same steps on a bean passed in and write
 * only non-null fields, so a model that leaves a value null keeps the bean's current value. Each
 * method returns the object it filled and handles user-defined fields last, through the base-class
 * UDFsToModel and UDFsToUdo helpers.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Documents
{
    public class DownTimeReasonGroupsSerializer : ProcessForceUdoBeanSerializer<Models.Models.Documents.DownTimeReasonGroups, IDownTimeReasonGroups>
    {
        public override Models.Models.Documents.DownTimeReasonGroups ToModel(IDownTimeReasonGroups udo)
        {
            // The copy has no checks, so the model always mirrors the bean's Name and Code as they
            // are.
            Models.Models.Documents.DownTimeReasonGroups model = new Models.Models.Documents.DownTimeReasonGroups();
            #region SPART

            model.Name = udo.Name;

            model.Code = udo.Code;
            #endregion

            UDFsToModel(udo, model);
            return model;
        }

        public override IDownTimeReasonGroups Update(IDownTimeReasonGroups udo, Models.Models.Documents.DownTimeReasonGroups model)
        {
            #region SPART

            // A null Name means no change, and any non-null string overwrites the bean's value;
            // Code below follows the same rule.
            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            #endregion

            UDFsToUdo(udo, model, true);

            return udo;
        }

        public override IDownTimeReasonGroups FillNew(IDownTimeReasonGroups udo, Models.Models.Documents.DownTimeReasonGroups model)
        {
            #region SPART

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            #endregion

            UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IDownTimeReasonGroups FillNewExtended(IDownTimeReasonGroups udo, Models.Models.Documents.DownTimeReasonGroups model)
        {
            #region SPART

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            #endregion

            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}

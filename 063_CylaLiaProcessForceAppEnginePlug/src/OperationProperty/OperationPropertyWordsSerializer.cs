/*
 * Maps a single operation property word row between its UDO child bean and the model, with the
 * same per-row steps the document serializer uses. ToModel copies the word code, the line number
 * and the user-defined fields. Update and FillNew write only a non-null word code and the
 * user-defined fields, so the row keeps its line number. FillNewExtended also writes U_LineNum
 * from the model.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationProperty
{
    public class OperationPropertyWordsSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.OperationProperty.OperationPropertyWords, IOperationPropertyWords>
    {
        public override OperationPropertyWords ToModel(IOperationPropertyWords udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new OperationPropertyWords();

            model.U_WordCode = udoChild.U_WordCode;
            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);

            return model;
        }

        public override IOperationPropertyWords Update(IOperationPropertyWords udoChild, OperationPropertyWords model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            // A null word code leaves the row's stored code unchanged.
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override IOperationPropertyWords FillNew(IOperationPropertyWords udoChild, OperationPropertyWords model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IOperationPropertyWords FillNewExtended(IOperationPropertyWords udoChild, OperationPropertyWords model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // This is the only method here that writes a line number, through the indexer, so the
            // row takes the model's U_LineNum.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}

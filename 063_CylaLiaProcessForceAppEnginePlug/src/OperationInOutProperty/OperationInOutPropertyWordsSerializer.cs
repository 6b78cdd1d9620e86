/*
 * Maps a single Words child row between the API object and the plugin model, independent of the
 * record it belongs to. Only the word code, the line number and user-defined fields are handled,
 * and each method first reads the row's Parent property and discards the value.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationInOutProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationInOutProperty
{
    using OperationInOutPropertyWordsModel = global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationInOutProperty.OperationInOutPropertyWords;

    public class OperationInOutPropertyWordsSerializer : ProcessForceUdoChildBeanSerializer<OperationInOutPropertyWordsModel, IOperationInOutPropertyWords>
    {
        /// <summary>
        /// U_LineNum is read through IUDOChildBean rather than through the words interface.
        /// </summary>
        public override OperationInOutPropertyWordsModel ToModel(IOperationInOutPropertyWords udoChild)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            OperationInOutPropertyWordsModel operationInOutPropertyWordsModel = new OperationInOutPropertyWordsModel
            {
                U_WordCode = udoChild.U_WordCode,
                U_LineNum = (udoChild as IUDOChildBean).U_LineNum,
            };
            UDFsToModel(udoChild, operationInOutPropertyWordsModel);
            return operationInOutPropertyWordsModel;
        }

        /// <summary>
        /// Update and FillNew write the word code only when it is not null and never touch
        /// U_LineNum, so a row keeps its line number.
        /// </summary>
        public override IOperationInOutPropertyWords Update(IOperationInOutPropertyWords udoChild, OperationInOutPropertyWordsModel model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IOperationInOutPropertyWords FillNew(IOperationInOutPropertyWords udoChild, OperationInOutPropertyWordsModel model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IOperationInOutPropertyWords FillNewExtended(IOperationInOutPropertyWords udoChild, OperationInOutPropertyWordsModel model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            // Only the extended fill sets the line number, through the string indexer and with no
            // null check.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}

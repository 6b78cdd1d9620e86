/*
 * Maps a single word row between the ProcessForce child object and the ItemPropertyWords model.
 * ToModel copies the word code, the line number and the user-defined fields. Update and FillNew
 * write the same data back: the word code only when it is non-null, plus the user-defined fields,
 * with the line number left alone. FillNewExtended also writes U_LineNum through the string
 * indexer. Each write method returns the same child object it was given.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemProperty;
using CylaLia.ProcessForce.API.Documents.ItemProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemProperty
{
    public class ItemPropertyWordsSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.ItemProperty.ItemPropertyWords, IItemPropertyWords>
    {
        public override Models.Models.ItemProperty.ItemPropertyWords ToModel(IItemPropertyWords udoChild)
        {
            IAdvancedUDOChildBean udoBean = (udoChild as IAdvancedUDOChildBean);
            var udo = (udoBean.Parent as IItemPropertyWords);

            Models.Models.ItemProperty.ItemPropertyWords model = new Models.Models.ItemProperty.ItemPropertyWords();

            // Values are copied straight across, so a null word code on the row stays null in the
            // model.
            model.U_WordCode = udoChild.U_WordCode;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Fills the IItemPropertyWords with data provided in ItemPropertyWords model parameter.
        /// </summary>
        public override IItemPropertyWords Update(IItemPropertyWords udoChild, Models.Models.ItemProperty.ItemPropertyWords model)
        {
            IAdvancedUDOChildBean udoBean = (udoChild as IAdvancedUDOChildBean);
            var udo = (udoBean.Parent as IItemPropertyWords);

            // Skipping a null code lets a model that leaves the code unset keep the row's current
            // code.
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Fills the IItemPropertyWords with data provided in ItemPropertyWords model parameter.
        /// </summary>
        public override IItemPropertyWords FillNew(IItemPropertyWords udoChild, Models.Models.ItemProperty.ItemPropertyWords model)
        {
            IAdvancedUDOChildBean udoBean = (udoChild as IAdvancedUDOChildBean);
            var udo = (udoBean.Parent as IItemPropertyWords);


            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Fills the IItemPropertyWords with data provided in ItemPropertyWords model parameter.
        /// Additionally fill standard UDO columns.
        /// </summary>
        protected override IItemPropertyWords FillNewExtended(IItemPropertyWords udoChild, Models.Models.ItemProperty.ItemPropertyWords model)
        {
            IAdvancedUDOChildBean udoBean = (udoChild as IAdvancedUDOChildBean);
            var udo = (udoBean.Parent as IItemPropertyWords);


            // This is the only method in the class that writes U_LineNum, and it does so through
            // the indexer.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}

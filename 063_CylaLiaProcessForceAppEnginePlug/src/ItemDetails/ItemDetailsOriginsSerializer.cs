/*
 * Maps one item-details origin row, a country code plus line number and user-defined fields,
 * between the API document child and the plugin model. The write methods assign the country code
 * only when it is non-null, so a null leaves the stored code unchanged. Only FillNewExtended also
 * sets the line number.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Udos = CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
    public class ItemDetailsOriginsSerializer : ProcessForceUdoChildBeanSerializer<Models.ItemDetailsOrigins, Udos.IItemDetailsOrigins>
    {
        public override Models.ItemDetailsOrigins ToModel(Udos.IItemDetailsOrigins udoChild)
        {
			// The as-cast yields null unless udoChild is an IAdvancedUDOChildBean, and in that
			// case reading Parent throws.
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			var model = new Models.ItemDetailsOrigins();
			model.U_CountryCode = udoChild.U_CountryCode;
			model.U_LineNum = udoChild.U_LineNum;
			UDFsToModel(udoChild, model);
			return model;
		}

		public override Udos.IItemDetailsOrigins Update(Udos.IItemDetailsOrigins udoChild, Models.ItemDetailsOrigins model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			if(model.U_CountryCode != null)
			{
				udoChild.U_CountryCode = model.U_CountryCode;
			}
			// The user-defined fields are copied even when the country code was skipped.
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

        public override Udos.IItemDetailsOrigins FillNew(Udos.IItemDetailsOrigins udoChild, Models.ItemDetailsOrigins model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			if(model.U_CountryCode != null)
			{
				udoChild.U_CountryCode = model.U_CountryCode;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

        protected override Udos.IItemDetailsOrigins FillNewExtended(Udos.IItemDetailsOrigins udoChild, Models.ItemDetailsOrigins model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;
			// Set unconditionally by column name before the country code, so the model's line
			// number is what the row receives.
			udoChild["U_LineNum"] = model.U_LineNum;
			if(model.U_CountryCode != null)
			{
				udoChild.U_CountryCode = model.U_CountryCode;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}
    }
}

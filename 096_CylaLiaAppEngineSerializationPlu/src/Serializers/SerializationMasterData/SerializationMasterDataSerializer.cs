/*
 * Converts serialization master data records in both directions between the udo interface object
 * and its model class, using three overrides of the generic UdoBeanSerializer base. ToModel builds
 * a fresh model from the udo's properties. Update and FillNew write model values onto a udo the
 * caller passes in and return that same udo. The two write paths differ only for nullable model
 * properties: Update replaces an empty one with zero or a default DateTime, while FillNew leaves
 * the udo's current value in place. Each of the three methods ends by handing the udo and model
 * pair to the base class's UDF helper.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using CylaLia.Serialization.Objects.SerializationMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationMasterData
{
    /// <summary>
    /// Declares no fields of its own, so all data for a conversion comes from the udo and model
    /// arguments of each call.
    /// </summary>
    public class SerializationMasterDataSerializer : UdoBeanSerializer<Models.SerializationMasterData.SerializationMasterData, ISerializationMasterData>
    {
		public override Models.SerializationMasterData.SerializationMasterData ToModel(ISerializationMasterData udo)
        {
            Models.SerializationMasterData.SerializationMasterData model = new Models.SerializationMasterData.SerializationMasterData();
model.Code = udo.Code;
model.U_ItemCode = udo.U_ItemCode;
model.U_Revision = udo.U_Revision;
model.U_Remarks = udo.U_Remarks;
model.U_DistNumber = udo.U_DistNumber;
model.U_SSCC = udo.U_SSCC;
model.U_SUCode = udo.U_SUCode;
model.U_SN = udo.U_SN;
model.U_WhsCode = udo.U_WhsCode;
model.U_BinCode = udo.U_BinCode;
model.U_STempl = udo.U_STempl;
model.U_PoolCode = udo.U_PoolCode;
model.U_Status = udo.U_Status;
model.U_LStatus = udo.U_LStatus;
model.U_PStatus = udo.U_PStatus;
model.U_ProdDate = udo.U_ProdDate;
model.U_SAttr1 = udo.U_SAttr1;
model.U_SAttr2 = udo.U_SAttr2;
model.U_SAttr3 = udo.U_SAttr3;
model.U_SAttr4 = udo.U_SAttr4;
model.U_SAttr5 = udo.U_SAttr5;
model.U_SAttr6 = udo.U_SAttr6;
model.U_SAttr7 = udo.U_SAttr7;
model.U_SAttr8 = udo.U_SAttr8;
model.U_SAttr9 = udo.U_SAttr9;
model.U_SAttr10 = udo.U_SAttr10;
model.U_DAttr1 = udo.U_DAttr1;
model.U_DAttr2 = udo.U_DAttr2;
model.U_DAttr3 = udo.U_DAttr3;
model.U_DAttr4 = udo.U_DAttr4;
model.U_DAttr5 = udo.U_DAttr5;
model.U_DAttr6 = udo.U_DAttr6;
model.U_DAttr7 = udo.U_DAttr7;
model.U_DAttr8 = udo.U_DAttr8;
model.U_DAttr9 = udo.U_DAttr9;
model.U_DAttr10 = udo.U_DAttr10;
model.U_TAttr1 = udo.U_TAttr1;
model.U_TAttr2 = udo.U_TAttr2;
model.U_TAttr3 = udo.U_TAttr3;
model.U_TAttr4 = udo.U_TAttr4;
model.U_TAttr5 = udo.U_TAttr5;
model.U_TAttr6 = udo.U_TAttr6;
model.U_TAttr7 = udo.U_TAttr7;
model.U_TAttr8 = udo.U_TAttr8;
model.U_TAttr9 = udo.U_TAttr9;
model.U_TAttr10 = udo.U_TAttr10;
model.U_IAttr1 = udo.U_IAttr1;
model.U_IAttr2 = udo.U_IAttr2;
model.U_IAttr3 = udo.U_IAttr3;
model.U_IAttr4 = udo.U_IAttr4;
model.U_IAttr5 = udo.U_IAttr5;
model.U_IAttr6 = udo.U_IAttr6;
model.U_IAttr7 = udo.U_IAttr7;
model.U_IAttr8 = udo.U_IAttr8;
model.U_IAttr9 = udo.U_IAttr9;
model.U_IAttr10 = udo.U_IAttr10;
model.U_NAttr1 = udo.U_NAttr1;
model.U_NAttr2 = udo.U_NAttr2;
model.U_NAttr3 = udo.U_NAttr3;
model.U_NAttr4 = udo.U_NAttr4;
model.U_NAttr5 = udo.U_NAttr5;
model.U_NAttr6 = udo.U_NAttr6;
model.U_NAttr7 = udo.U_NAttr7;
model.U_NAttr8 = udo.U_NAttr8;
model.U_NAttr9 = udo.U_NAttr9;
model.U_NAttr10 = udo.U_NAttr10;
			// Called only after every fixed property is set, and the model is returned after this
			// call.
			UDFsToModel(udo, model);
		    return model;
        }

		/// <summary>
		/// Overwrites every fixed property of the supplied udo from the model, Code included, and
		/// returns the same udo instance. Unlike FillNew, no listed udo property keeps its earlier
		/// value: each nullable model property that has no value is written as zero or as a default
		/// DateTime.
		/// </summary>
		public override ISerializationMasterData Update(ISerializationMasterData udo, Models.SerializationMasterData.SerializationMasterData model)
        {
			udo.Code= model.Code;
udo.U_ItemCode= model.U_ItemCode;
udo.U_Revision= model.U_Revision;
udo.U_Remarks= model.U_Remarks;
udo.U_DistNumber= model.U_DistNumber;
udo.U_SSCC= model.U_SSCC;
udo.U_SUCode= model.U_SUCode;
udo.U_SN= model.U_SN;
udo.U_WhsCode= model.U_WhsCode;
udo.U_BinCode= model.U_BinCode;
udo.U_STempl= model.U_STempl;
udo.U_PoolCode= model.U_PoolCode;
// A null here becomes 0, so a round trip does not keep nulls. For example, a model with U_Status
// null, passed through Update and then ToModel, comes back with U_Status 0. U_LStatus and
// U_PStatus below follow the same rule.
if (model.U_Status.HasValue)
{
    udo.U_Status = model.U_Status.Value;
}
else
{
    udo.U_Status = 0;
}
if (model.U_LStatus.HasValue)
{
    udo.U_LStatus = model.U_LStatus.Value;
}
else
{
    udo.U_LStatus = 0;
}
if (model.U_PStatus.HasValue)
{
    udo.U_PStatus = model.U_PStatus.Value;
}
else
{
    udo.U_PStatus = 0;
}
// A missing date is stored as new DateTime(), which equals DateTime.MinValue. Every D and T
// attribute slot below uses the same fallback.
if (model.U_ProdDate.HasValue)
{
    udo.U_ProdDate = model.U_ProdDate.Value;
}
else
{
    udo.U_ProdDate = new DateTime();
}
// These S slots have no HasValue check, so whatever the model holds is copied to the udo
// unchanged.
udo.U_SAttr1= model.U_SAttr1;
udo.U_SAttr2= model.U_SAttr2;
udo.U_SAttr3= model.U_SAttr3;
udo.U_SAttr4= model.U_SAttr4;
udo.U_SAttr5= model.U_SAttr5;
udo.U_SAttr6= model.U_SAttr6;
udo.U_SAttr7= model.U_SAttr7;
udo.U_SAttr8= model.U_SAttr8;
udo.U_SAttr9= model.U_SAttr9;
udo.U_SAttr10= model.U_SAttr10;
// Each D slot is handled on its own. If U_DAttr1 is set and U_DAttr2 is null, the udo receives the
// U_DAttr1 value and DateTime.MinValue for U_DAttr2.
if (model.U_DAttr1.HasValue)
{
    udo.U_DAttr1 = model.U_DAttr1.Value;
}
else
{
    udo.U_DAttr1 = new DateTime();
}
if (model.U_DAttr2.HasValue)
{
    udo.U_DAttr2 = model.U_DAttr2.Value;
}
else
{
    udo.U_DAttr2 = new DateTime();
}
if (model.U_DAttr3.HasValue)
{
    udo.U_DAttr3 = model.U_DAttr3.Value;
}
else
{
    udo.U_DAttr3 = new DateTime();
}
if (model.U_DAttr4.HasValue)
{
    udo.U_DAttr4 = model.U_DAttr4.Value;
}
else
{
    udo.U_DAttr4 = new DateTime();
}
if (model.U_DAttr5.HasValue)
{
    udo.U_DAttr5 = model.U_DAttr5.Value;
}
else
{
    udo.U_DAttr5 = new DateTime();
}
if (model.U_DAttr6.HasValue)
{
    udo.U_DAttr6 = model.U_DAttr6.Value;
}
else
{
    udo.U_DAttr6 = new DateTime();
}
if (model.U_DAttr7.HasValue)
{
    udo.U_DAttr7 = model.U_DAttr7.Value;
}
else
{
    udo.U_DAttr7 = new DateTime();
}
if (model.U_DAttr8.HasValue)
{
    udo.U_DAttr8 = model.U_DAttr8.Value;
}
else
{
    udo.U_DAttr8 = new DateTime();
}
if (model.U_DAttr9.HasValue)
{
    udo.U_DAttr9 = model.U_DAttr9.Value;
}
else
{
    udo.U_DAttr9 = new DateTime();
}
if (model.U_DAttr10.HasValue)
{
    udo.U_DAttr10 = model.U_DAttr10.Value;
}
else
{
    udo.U_DAttr10 = new DateTime();
}
// The T slots follow the same rule as the D slots, so any empty T slot also lands on the udo as
// new DateTime().
if (model.U_TAttr1.HasValue)
{
    udo.U_TAttr1 = model.U_TAttr1.Value;
}
else
{
    udo.U_TAttr1 = new DateTime();
}
if (model.U_TAttr2.HasValue)
{
    udo.U_TAttr2 = model.U_TAttr2.Value;
}
else
{
    udo.U_TAttr2 = new DateTime();
}
if (model.U_TAttr3.HasValue)
{
    udo.U_TAttr3 = model.U_TAttr3.Value;
}
else
{
    udo.U_TAttr3 = new DateTime();
}
if (model.U_TAttr4.HasValue)
{
    udo.U_TAttr4 = model.U_TAttr4.Value;
}
else
{
    udo.U_TAttr4 = new DateTime();
}
if (model.U_TAttr5.HasValue)
{
    udo.U_TAttr5 = model.U_TAttr5.Value;
}
else
{
    udo.U_TAttr5 = new DateTime();
}
if (model.U_TAttr6.HasValue)
{
    udo.U_TAttr6 = model.U_TAttr6.Value;
}
else
{
    udo.U_TAttr6 = new DateTime();
}
if (model.U_TAttr7.HasValue)
{
    udo.U_TAttr7 = model.U_TAttr7.Value;
}
else
{
    udo.U_TAttr7 = new DateTime();
}
if (model.U_TAttr8.HasValue)
{
    udo.U_TAttr8 = model.U_TAttr8.Value;
}
else
{
    udo.U_TAttr8 = new DateTime();
}
if (model.U_TAttr9.HasValue)
{
    udo.U_TAttr9 = model.U_TAttr9.Value;
}
else
{
    udo.U_TAttr9 = new DateTime();
}
if (model.U_TAttr10.HasValue)
{
    udo.U_TAttr10 = model.U_TAttr10.Value;
}
else
{
    udo.U_TAttr10 = new DateTime();
}
if (model.U_IAttr1.HasValue)
{
    udo.U_IAttr1 = model.U_IAttr1.Value;
}
else
{
    udo.U_IAttr1 = 0;
}
if (model.U_IAttr2.HasValue)
{
    udo.U_IAttr2 = model.U_IAttr2.Value;
}
else
{
    udo.U_IAttr2 = 0;
}
if (model.U_IAttr3.HasValue)
{
    udo.U_IAttr3 = model.U_IAttr3.Value;
}
else
{
    udo.U_IAttr3 = 0;
}
if (model.U_IAttr4.HasValue)
{
    udo.U_IAttr4 = model.U_IAttr4.Value;
}
else
{
    udo.U_IAttr4 = 0;
}
if (model.U_IAttr5.HasValue)
{
    udo.U_IAttr5 = model.U_IAttr5.Value;
}
else
{
    udo.U_IAttr5 = 0;
}
if (model.U_IAttr6.HasValue)
{
    udo.U_IAttr6 = model.U_IAttr6.Value;
}
else
{
    udo.U_IAttr6 = 0;
}
if (model.U_IAttr7.HasValue)
{
    udo.U_IAttr7 = model.U_IAttr7.Value;
}
else
{
    udo.U_IAttr7 = 0;
}
if (model.U_IAttr8.HasValue)
{
    udo.U_IAttr8 = model.U_IAttr8.Value;
}
else
{
    udo.U_IAttr8 = 0;
}
if (model.U_IAttr9.HasValue)
{
    udo.U_IAttr9 = model.U_IAttr9.Value;
}
else
{
    udo.U_IAttr9 = 0;
}
if (model.U_IAttr10.HasValue)
{
    udo.U_IAttr10 = model.U_IAttr10.Value;
}
else
{
    udo.U_IAttr10 = 0;
}
// N values are cast to double before assignment, and an empty slot becomes 0.0. For example,
// U_NAttr1 null leaves udo.U_NAttr1 equal to 0.0.
if (model.U_NAttr1.HasValue)
{
    udo.U_NAttr1 = (double)model.U_NAttr1.Value;
}
else
{
    udo.U_NAttr1 = (double)0;
}
if (model.U_NAttr2.HasValue)
{
    udo.U_NAttr2 = (double)model.U_NAttr2.Value;
}
else
{
    udo.U_NAttr2 = (double)0;
}
if (model.U_NAttr3.HasValue)
{
    udo.U_NAttr3 = (double)model.U_NAttr3.Value;
}
else
{
    udo.U_NAttr3 = (double)0;
}
if (model.U_NAttr4.HasValue)
{
    udo.U_NAttr4 = (double)model.U_NAttr4.Value;
}
else
{
    udo.U_NAttr4 = (double)0;
}
if (model.U_NAttr5.HasValue)
{
    udo.U_NAttr5 = (double)model.U_NAttr5.Value;
}
else
{
    udo.U_NAttr5 = (double)0;
}
if (model.U_NAttr6.HasValue)
{
    udo.U_NAttr6 = (double)model.U_NAttr6.Value;
}
else
{
    udo.U_NAttr6 = (double)0;
}
if (model.U_NAttr7.HasValue)
{
    udo.U_NAttr7 = (double)model.U_NAttr7.Value;
}
else
{
    udo.U_NAttr7 = (double)0;
}
if (model.U_NAttr8.HasValue)
{
    udo.U_NAttr8 = (double)model.U_NAttr8.Value;
}
else
{
    udo.U_NAttr8 = (double)0;
}
if (model.U_NAttr9.HasValue)
{
    udo.U_NAttr9 = (double)model.U_NAttr9.Value;
}
else
{
    udo.U_NAttr9 = (double)0;
}
if (model.U_NAttr10.HasValue)
{
    udo.U_NAttr10 = (double)model.U_NAttr10.Value;
}
else
{
    udo.U_NAttr10 = (double)0;
}
			// The base UDF helper runs only after all fixed properties are written, and the udo
			// passed in is the one returned.
			UDFsToUdo(udo, model);
			return udo;
		}

		/// <summary>
		/// Copies the model onto the supplied udo and returns it. Properties without a HasValue
		/// check are assigned exactly as in Update. Each nullable model property, however, is
		/// written only when it has a value; when it is empty, the udo keeps whatever it already
		/// held.
		/// </summary>
		public override ISerializationMasterData FillNew(ISerializationMasterData udo, Models.SerializationMasterData.SerializationMasterData model)
		{
			udo.Code= model.Code;
udo.U_ItemCode= model.U_ItemCode;
udo.U_Revision= model.U_Revision;
udo.U_Remarks= model.U_Remarks;
udo.U_DistNumber= model.U_DistNumber;
udo.U_SSCC= model.U_SSCC;
udo.U_SUCode= model.U_SUCode;
udo.U_SN= model.U_SN;
udo.U_WhsCode= model.U_WhsCode;
udo.U_BinCode= model.U_BinCode;
udo.U_STempl= model.U_STempl;
udo.U_PoolCode= model.U_PoolCode;
// For example, with U_Status null, Update would set udo.U_Status to 0, while this line skips the
// assignment and the udo's earlier U_Status stays.
if (model.U_Status.HasValue) udo.U_Status= model.U_Status.Value;
if (model.U_LStatus.HasValue) udo.U_LStatus= model.U_LStatus.Value;
if (model.U_PStatus.HasValue) udo.U_PStatus= model.U_PStatus.Value;
if (model.U_ProdDate.HasValue) udo.U_ProdDate= model.U_ProdDate.Value;
udo.U_SAttr1= model.U_SAttr1;
udo.U_SAttr2= model.U_SAttr2;
udo.U_SAttr3= model.U_SAttr3;
udo.U_SAttr4= model.U_SAttr4;
udo.U_SAttr5= model.U_SAttr5;
udo.U_SAttr6= model.U_SAttr6;
udo.U_SAttr7= model.U_SAttr7;
udo.U_SAttr8= model.U_SAttr8;
udo.U_SAttr9= model.U_SAttr9;
udo.U_SAttr10= model.U_SAttr10;
// Empty date slots are skipped here instead of being reset to DateTime.MinValue as in Update.
if (model.U_DAttr1.HasValue) udo.U_DAttr1= model.U_DAttr1.Value;
if (model.U_DAttr2.HasValue) udo.U_DAttr2= model.U_DAttr2.Value;
if (model.U_DAttr3.HasValue) udo.U_DAttr3= model.U_DAttr3.Value;
if (model.U_DAttr4.HasValue) udo.U_DAttr4= model.U_DAttr4.Value;
if (model.U_DAttr5.HasValue) udo.U_DAttr5= model.U_DAttr5.Value;
if (model.U_DAttr6.HasValue) udo.U_DAttr6= model.U_DAttr6.Value;
if (model.U_DAttr7.HasValue) udo.U_DAttr7= model.U_DAttr7.Value;
if (model.U_DAttr8.HasValue) udo.U_DAttr8= model.U_DAttr8.Value;
if (model.U_DAttr9.HasValue) udo.U_DAttr9= model.U_DAttr9.Value;
if (model.U_DAttr10.HasValue) udo.U_DAttr10= model.U_DAttr10.Value;
if (model.U_TAttr1.HasValue) udo.U_TAttr1= model.U_TAttr1.Value;
if (model.U_TAttr2.HasValue) udo.U_TAttr2= model.U_TAttr2.Value;
if (model.U_TAttr3.HasValue) udo.U_TAttr3= model.U_TAttr3.Value;
if (model.U_TAttr4.HasValue) udo.U_TAttr4= model.U_TAttr4.Value;
if (model.U_TAttr5.HasValue) udo.U_TAttr5= model.U_TAttr5.Value;
if (model.U_TAttr6.HasValue) udo.U_TAttr6= model.U_TAttr6.Value;
if (model.U_TAttr7.HasValue) udo.U_TAttr7= model.U_TAttr7.Value;
if (model.U_TAttr8.HasValue) udo.U_TAttr8= model.U_TAttr8.Value;
if (model.U_TAttr9.HasValue) udo.U_TAttr9= model.U_TAttr9.Value;
if (model.U_TAttr10.HasValue) udo.U_TAttr10= model.U_TAttr10.Value;
if (model.U_IAttr1.HasValue) udo.U_IAttr1= model.U_IAttr1.Value;
if (model.U_IAttr2.HasValue) udo.U_IAttr2= model.U_IAttr2.Value;
if (model.U_IAttr3.HasValue) udo.U_IAttr3= model.U_IAttr3.Value;
if (model.U_IAttr4.HasValue) udo.U_IAttr4= model.U_IAttr4.Value;
if (model.U_IAttr5.HasValue) udo.U_IAttr5= model.U_IAttr5.Value;
if (model.U_IAttr6.HasValue) udo.U_IAttr6= model.U_IAttr6.Value;
if (model.U_IAttr7.HasValue) udo.U_IAttr7= model.U_IAttr7.Value;
if (model.U_IAttr8.HasValue) udo.U_IAttr8= model.U_IAttr8.Value;
if (model.U_IAttr9.HasValue) udo.U_IAttr9= model.U_IAttr9.Value;
if (model.U_IAttr10.HasValue) udo.U_IAttr10= model.U_IAttr10.Value;
// The same conditional rule applies together with the cast to double, so an empty N slot leaves
// the udo's number untouched.
if (model.U_NAttr1.HasValue) udo.U_NAttr1= (double)model.U_NAttr1.Value;
if (model.U_NAttr2.HasValue) udo.U_NAttr2= (double)model.U_NAttr2.Value;
if (model.U_NAttr3.HasValue) udo.U_NAttr3= (double)model.U_NAttr3.Value;
if (model.U_NAttr4.HasValue) udo.U_NAttr4= (double)model.U_NAttr4.Value;
if (model.U_NAttr5.HasValue) udo.U_NAttr5= (double)model.U_NAttr5.Value;
if (model.U_NAttr6.HasValue) udo.U_NAttr6= (double)model.U_NAttr6.Value;
if (model.U_NAttr7.HasValue) udo.U_NAttr7= (double)model.U_NAttr7.Value;
if (model.U_NAttr8.HasValue) udo.U_NAttr8= (double)model.U_NAttr8.Value;
if (model.U_NAttr9.HasValue) udo.U_NAttr9= (double)model.U_NAttr9.Value;
if (model.U_NAttr10.HasValue) udo.U_NAttr10= (double)model.U_NAttr10.Value;
			// As in the other two methods, the base UDF helper is called last and the udo passed
			// in is returned.
			UDFsToUdo(udo, model);
			return udo;
		}
	}
}

/*
 * Converts serial-number transaction records between the ICATransactionSerialNumber interface and
 * the CATransactionSerialNumber model, in both directions. ToModel builds a fresh model from a
 * record, then passes both objects to the base class's UDFsToModel. Update and FillNew write a
 * model back onto a record instance the caller supplies, then call the base UDFsToUdo. The two
 * write-back paths differ only in how they handle a nullable model value with nothing in it:
 * Update overwrites the record with zero or a default DateTime, while FillNew leaves the record's
 * current value as it is. Every method returns the object it filled.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CATransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.CATransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionSerialNumber
{
    /// <summary>
    /// The base type's generic arguments are the model type first and the record interface second,
    /// and each override below keeps that order in its signature.
    /// </summary>
    public class CATransactionSerialNumberSerializer:UdoBeanSerializer<CATransactionSerialNumber,ICATransactionSerialNumber>
    {
		/// <summary>
		/// Always allocates a new model rather than reusing one. The udo argument must not be null,
		/// because its members are read straight away without a check.
		/// </summary>
		public override CATransactionSerialNumber ToModel(ICATransactionSerialNumber udo)
		{
			var model = new CATransactionSerialNumber();

			// Code is copied only in this direction. Neither Update nor FillNew assigns it, so
			// changing Code on a model has no effect on the record.
			model.Code = udo.Code;
			// Numeric and date fields are assigned directly here. On the model they are nullable,
			// since the other two methods test HasValue on them.
			model.U_BaseEntry = udo.U_BaseEntry;
			model.U_BaseDocEntry = udo.U_BaseDocEntry;
			model.U_Direction = udo.U_Direction;
			model.U_Confirm = udo.U_Confirm;
			model.U_Accepted = udo.U_Accepted;
			model.U_ItemCode = udo.U_ItemCode;
			model.U_Revision = udo.U_Revision;
			model.U_Remarks = udo.U_Remarks;
			model.U_DistNumber = udo.U_DistNumber;
			model.U_SSCC = udo.U_SSCC;
			model.U_ToSSCC = udo.U_ToSSCC;
			model.U_SN = udo.U_SN;
			model.U_SNSourceCode = udo.U_SNSourceCode;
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
			// The N attribute fields are copied without a cast here. In the other direction the
			// code converts them explicitly to double.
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
			model.U_CABaseDocEntry = udo.U_CABaseDocEntry;
			// U_AncestorsSignature is another one-way field. It is read from the record but never
			// written back by Update or FillNew.
			model.U_AncestorsSignature = udo.U_AncestorsSignature;

			// Runs only after every explicit field has been set on the model, so the model is
			// fully populated by the time the base class sees it.
			base.UDFsToModel(udo, model);

			return model;
		}

		/// <summary>
		/// Treats the model as the full state of the record. Every nullable field is written,
		/// whether or not it has a value. A null becomes 0 for numbers and new DateTime() for
		/// dates, so nothing from the record's previous values survives in these fields.
		/// </summary>
		public override ICATransactionSerialNumber Update(ICATransactionSerialNumber udo, CATransactionSerialNumber model)
		{
			// Worked case: if model.U_BaseEntry is null, udo.U_BaseEntry becomes 0. A later
			// ToModel then reads that 0 back rather than null, so a round trip does not preserve
			// the difference between empty and zero.
			if (model.U_BaseEntry.HasValue) { udo.U_BaseEntry = model.U_BaseEntry.Value; } else { udo.U_BaseEntry = 0; }
			if (model.U_BaseDocEntry.HasValue) { udo.U_BaseDocEntry = model.U_BaseDocEntry.Value; } else { udo.U_BaseDocEntry = 0; }
			// Reference-typed fields such as the strings are copied without any test. A null on
			// the model is written to the record as it is, in both Update and FillNew.
			udo.U_Direction = model.U_Direction;
			udo.U_Confirm = model.U_Confirm;
			udo.U_Accepted = model.U_Accepted;
			udo.U_ItemCode = model.U_ItemCode;
			udo.U_Revision = model.U_Revision;
			udo.U_Remarks = model.U_Remarks;
			udo.U_DistNumber = model.U_DistNumber;
			udo.U_SSCC = model.U_SSCC;
			udo.U_ToSSCC = model.U_ToSSCC;
			udo.U_SN = model.U_SN;
			udo.U_SNSourceCode = model.U_SNSourceCode;
			udo.U_WhsCode = model.U_WhsCode;
			udo.U_BinCode = model.U_BinCode;
			udo.U_STempl = model.U_STempl;
			udo.U_PoolCode = model.U_PoolCode;
			// The three status fields follow the same rule as the entry numbers: an empty model
			// value clears the record field to 0.
			if (model.U_Status.HasValue) { udo.U_Status = model.U_Status.Value; } else { udo.U_Status = 0; }
			if (model.U_LStatus.HasValue) { udo.U_LStatus = model.U_LStatus.Value; } else { udo.U_LStatus = 0; }
			if (model.U_PStatus.HasValue) { udo.U_PStatus = model.U_PStatus.Value; } else { udo.U_PStatus = 0; }
			// new DateTime() is the same value as DateTime.MinValue. That value is what an empty
			// U_ProdDate turns into on the record.
			if (model.U_ProdDate.HasValue) { udo.U_ProdDate = model.U_ProdDate.Value; } else { udo.U_ProdDate = new DateTime(); }
			udo.U_SAttr1 = model.U_SAttr1;
			udo.U_SAttr2 = model.U_SAttr2;
			udo.U_SAttr3 = model.U_SAttr3;
			udo.U_SAttr4 = model.U_SAttr4;
			udo.U_SAttr5 = model.U_SAttr5;
			udo.U_SAttr6 = model.U_SAttr6;
			udo.U_SAttr7 = model.U_SAttr7;
			udo.U_SAttr8 = model.U_SAttr8;
			udo.U_SAttr9 = model.U_SAttr9;
			udo.U_SAttr10 = model.U_SAttr10;
			// All ten D attribute fields share one pattern. A value is copied through, and an
			// empty one resets the field to new DateTime().
			if (model.U_DAttr1.HasValue) { udo.U_DAttr1 = model.U_DAttr1.Value; } else { udo.U_DAttr1 = new DateTime(); }
			if (model.U_DAttr2.HasValue) { udo.U_DAttr2 = model.U_DAttr2.Value; } else { udo.U_DAttr2 = new DateTime(); }
			if (model.U_DAttr3.HasValue) { udo.U_DAttr3 = model.U_DAttr3.Value; } else { udo.U_DAttr3 = new DateTime(); }
			if (model.U_DAttr4.HasValue) { udo.U_DAttr4 = model.U_DAttr4.Value; } else { udo.U_DAttr4 = new DateTime(); }
			if (model.U_DAttr5.HasValue) { udo.U_DAttr5 = model.U_DAttr5.Value; } else { udo.U_DAttr5 = new DateTime(); }
			if (model.U_DAttr6.HasValue) { udo.U_DAttr6 = model.U_DAttr6.Value; } else { udo.U_DAttr6 = new DateTime(); }
			if (model.U_DAttr7.HasValue) { udo.U_DAttr7 = model.U_DAttr7.Value; } else { udo.U_DAttr7 = new DateTime(); }
			if (model.U_DAttr8.HasValue) { udo.U_DAttr8 = model.U_DAttr8.Value; } else { udo.U_DAttr8 = new DateTime(); }
			if (model.U_DAttr9.HasValue) { udo.U_DAttr9 = model.U_DAttr9.Value; } else { udo.U_DAttr9 = new DateTime(); }
			if (model.U_DAttr10.HasValue) { udo.U_DAttr10 = model.U_DAttr10.Value; } else { udo.U_DAttr10 = new DateTime(); }
			// The T attribute fields are DateTime on the record as well and use the same reset
			// value. Any time-of-day meaning is not applied in this code.
			if (model.U_TAttr1.HasValue) { udo.U_TAttr1 = model.U_TAttr1.Value; } else { udo.U_TAttr1 =new DateTime(); }
			if (model.U_TAttr2.HasValue) { udo.U_TAttr2 = model.U_TAttr2.Value; } else { udo.U_TAttr2 = new DateTime();  }
			if (model.U_TAttr3.HasValue) { udo.U_TAttr3 = model.U_TAttr3.Value; } else { udo.U_TAttr3 = new DateTime(); }
			if (model.U_TAttr4.HasValue) { udo.U_TAttr4 = model.U_TAttr4.Value; } else { udo.U_TAttr4 = new DateTime(); }
			if (model.U_TAttr5.HasValue) { udo.U_TAttr5 = model.U_TAttr5.Value; } else { udo.U_TAttr5 = new DateTime(); }
			if (model.U_TAttr6.HasValue) { udo.U_TAttr6 = model.U_TAttr6.Value; } else { udo.U_TAttr6 = new DateTime(); }
			if (model.U_TAttr7.HasValue) { udo.U_TAttr7 = model.U_TAttr7.Value; } else { udo.U_TAttr7 = new DateTime(); }
			if (model.U_TAttr8.HasValue) { udo.U_TAttr8 = model.U_TAttr8.Value; } else { udo.U_TAttr8 = new DateTime(); }
			if (model.U_TAttr9.HasValue) { udo.U_TAttr9 = model.U_TAttr9.Value; } else { udo.U_TAttr9 = new DateTime(); }
			if (model.U_TAttr10.HasValue) { udo.U_TAttr10 = model.U_TAttr10.Value; } else { udo.U_TAttr10 = new DateTime(); }

			// The integer attributes I1 to I10 reset to 0 when empty. A stored 0 therefore reads
			// back as a real value, not as missing.
			if (model.U_IAttr1.HasValue) { udo.U_IAttr1 = model.U_IAttr1.Value; } else { udo.U_IAttr1 = 0; }
			if (model.U_IAttr2.HasValue) { udo.U_IAttr2 = model.U_IAttr2.Value; } else { udo.U_IAttr2 = 0; }
			if (model.U_IAttr3.HasValue) { udo.U_IAttr3 = model.U_IAttr3.Value; } else { udo.U_IAttr3 = 0; }
			if (model.U_IAttr4.HasValue) { udo.U_IAttr4 = model.U_IAttr4.Value; } else { udo.U_IAttr4 = 0; }
			if (model.U_IAttr5.HasValue) { udo.U_IAttr5 = model.U_IAttr5.Value; } else { udo.U_IAttr5 = 0; }
			if (model.U_IAttr6.HasValue) { udo.U_IAttr6 = model.U_IAttr6.Value; } else { udo.U_IAttr6 = 0; }
			if (model.U_IAttr7.HasValue) { udo.U_IAttr7 = model.U_IAttr7.Value; } else { udo.U_IAttr7 = 0; }
			if (model.U_IAttr8.HasValue) { udo.U_IAttr8 = model.U_IAttr8.Value; } else { udo.U_IAttr8 = 0; }
			if (model.U_IAttr9.HasValue) { udo.U_IAttr9 = model.U_IAttr9.Value; } else { udo.U_IAttr9 = 0; }
			if (model.U_IAttr10.HasValue) { udo.U_IAttr10 = model.U_IAttr10.Value; } else { udo.U_IAttr10 = 0; }
			// Each N attribute is converted to double with an explicit cast before it is stored.
			// An empty one becomes 0, so precision depends on what double can hold.
			if (model.U_NAttr1.HasValue) { udo.U_NAttr1 = (double)model.U_NAttr1.Value; } else { udo.U_NAttr1 = 0; }
			if (model.U_NAttr2.HasValue) { udo.U_NAttr2 = (double)model.U_NAttr2.Value; } else { udo.U_NAttr2 = 0; }
			if (model.U_NAttr3.HasValue) { udo.U_NAttr3 = (double)model.U_NAttr3.Value; } else { udo.U_NAttr3 = 0; }
			if (model.U_NAttr4.HasValue) { udo.U_NAttr4 = (double)model.U_NAttr4.Value; } else { udo.U_NAttr4 = 0; }
			if (model.U_NAttr5.HasValue) { udo.U_NAttr5 = (double)model.U_NAttr5.Value; } else { udo.U_NAttr5 = 0; }
			if (model.U_NAttr6.HasValue) { udo.U_NAttr6 = (double)model.U_NAttr6.Value; } else { udo.U_NAttr6 = 0; }
			if (model.U_NAttr7.HasValue) { udo.U_NAttr7 = (double)model.U_NAttr7.Value; } else { udo.U_NAttr7 = 0; }
			if (model.U_NAttr8.HasValue) { udo.U_NAttr8 = (double)model.U_NAttr8.Value; } else { udo.U_NAttr8 = 0; }
			if (model.U_NAttr9.HasValue) { udo.U_NAttr9 = (double)model.U_NAttr9.Value; } else { udo.U_NAttr9 = 0; }
			if (model.U_NAttr10.HasValue) { udo.U_NAttr10 = (double)model.U_NAttr10.Value; } else { udo.U_NAttr10 = 0; }
			// U_CABaseDocEntry is the last explicit field. It also resets to 0 when the model has
			// no value.
			if (model.U_CABaseDocEntry.HasValue) { udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value; } else { udo.U_CABaseDocEntry = 0; }

			// The base call comes after every explicit assignment. It receives true as its third
			// argument, the same flag FillNew passes.
			base.UDFsToUdo(udo, model,true);

			return udo;
		}

		/// <summary>
		/// Fills a record from the model without clearing anything. A nullable model field with no
		/// value is skipped, so the record keeps whatever that field already held. Worked case: if
		/// U_Status is null and the record holds 3, FillNew leaves 3, whereas Update would set 0.
		/// </summary>
		public override ICATransactionSerialNumber FillNew(ICATransactionSerialNumber udo, CATransactionSerialNumber model)
		{
			// These single-line guards replace Update's if/else. With no else branch, an empty
			// model value produces no assignment at all.
			if (model.U_BaseEntry.HasValue) udo.U_BaseEntry = model.U_BaseEntry.Value;
			if (model.U_BaseDocEntry.HasValue) udo.U_BaseDocEntry = model.U_BaseDocEntry.Value;
			// Even in FillNew, reference-typed fields are assigned unconditionally. A null string
			// on the model still overwrites the record's value, unlike the nullable numeric and
			// date fields.
			udo.U_Direction = model.U_Direction;
			udo.U_Confirm = model.U_Confirm;
			udo.U_Accepted = model.U_Accepted;
			udo.U_ItemCode = model.U_ItemCode;
			udo.U_Revision = model.U_Revision;
			udo.U_Remarks = model.U_Remarks;
			udo.U_DistNumber = model.U_DistNumber;
			udo.U_SSCC = model.U_SSCC;
			udo.U_ToSSCC = model.U_ToSSCC;
			udo.U_SN = model.U_SN;
			udo.U_SNSourceCode = model.U_SNSourceCode;
			udo.U_WhsCode = model.U_WhsCode;
			udo.U_BinCode = model.U_BinCode;
			udo.U_STempl = model.U_STempl;
			udo.U_PoolCode = model.U_PoolCode;
			if (model.U_Status.HasValue) udo.U_Status = model.U_Status.Value;
			if (model.U_LStatus.HasValue) udo.U_LStatus = model.U_LStatus.Value;
			if (model.U_PStatus.HasValue) udo.U_PStatus = model.U_PStatus.Value;
			// When U_ProdDate is empty, the record keeps its existing date rather than being set
			// to DateTime.MinValue as Update would do.
			if (model.U_ProdDate.HasValue) udo.U_ProdDate = model.U_ProdDate.Value;
			udo.U_SAttr1 = model.U_SAttr1;
			udo.U_SAttr2 = model.U_SAttr2;
			udo.U_SAttr3 = model.U_SAttr3;
			udo.U_SAttr4 = model.U_SAttr4;
			udo.U_SAttr5 = model.U_SAttr5;
			udo.U_SAttr6 = model.U_SAttr6;
			udo.U_SAttr7 = model.U_SAttr7;
			udo.U_SAttr8 = model.U_SAttr8;
			udo.U_SAttr9 = model.U_SAttr9;
			udo.U_SAttr10 = model.U_SAttr10;
			// The D and T attribute dates are each set only when a value is present, so unset ones
			// keep whatever the record instance already held.
			if (model.U_DAttr1.HasValue) udo.U_DAttr1 = model.U_DAttr1.Value;
			if (model.U_DAttr2.HasValue) udo.U_DAttr2 = model.U_DAttr2.Value;
			if (model.U_DAttr3.HasValue) udo.U_DAttr3 = model.U_DAttr3.Value;
			if (model.U_DAttr4.HasValue) udo.U_DAttr4 = model.U_DAttr4.Value;
			if (model.U_DAttr5.HasValue) udo.U_DAttr5 = model.U_DAttr5.Value;
			if (model.U_DAttr6.HasValue) udo.U_DAttr6 = model.U_DAttr6.Value;
			if (model.U_DAttr7.HasValue) udo.U_DAttr7 = model.U_DAttr7.Value;
			if (model.U_DAttr8.HasValue) udo.U_DAttr8 = model.U_DAttr8.Value;
			if (model.U_DAttr9.HasValue) udo.U_DAttr9 = model.U_DAttr9.Value;
			if (model.U_DAttr10.HasValue) udo.U_DAttr10 = model.U_DAttr10.Value;
			if (model.U_TAttr1.HasValue) udo.U_TAttr1 = model.U_TAttr1.Value;
			if (model.U_TAttr2.HasValue) udo.U_TAttr2 = model.U_TAttr2.Value;
			if (model.U_TAttr3.HasValue) udo.U_TAttr3 = model.U_TAttr3.Value;
			if (model.U_TAttr4.HasValue) udo.U_TAttr4 = model.U_TAttr4.Value;
			if (model.U_TAttr5.HasValue) udo.U_TAttr5 = model.U_TAttr5.Value;
			if (model.U_TAttr6.HasValue) udo.U_TAttr6 = model.U_TAttr6.Value;
			if (model.U_TAttr7.HasValue) udo.U_TAttr7 = model.U_TAttr7.Value;
			if (model.U_TAttr8.HasValue) udo.U_TAttr8 = model.U_TAttr8.Value;
			if (model.U_TAttr9.HasValue) udo.U_TAttr9 = model.U_TAttr9.Value;
			if (model.U_TAttr10.HasValue) udo.U_TAttr10 = model.U_TAttr10.Value;
			if (model.U_IAttr1.HasValue) udo.U_IAttr1 = model.U_IAttr1.Value;
			if (model.U_IAttr2.HasValue) udo.U_IAttr2 = model.U_IAttr2.Value;
			if (model.U_IAttr3.HasValue) udo.U_IAttr3 = model.U_IAttr3.Value;
			if (model.U_IAttr4.HasValue) udo.U_IAttr4 = model.U_IAttr4.Value;
			if (model.U_IAttr5.HasValue) udo.U_IAttr5 = model.U_IAttr5.Value;
			if (model.U_IAttr6.HasValue) udo.U_IAttr6 = model.U_IAttr6.Value;
			if (model.U_IAttr7.HasValue) udo.U_IAttr7 = model.U_IAttr7.Value;
			if (model.U_IAttr8.HasValue) udo.U_IAttr8 = model.U_IAttr8.Value;
			if (model.U_IAttr9.HasValue) udo.U_IAttr9 = model.U_IAttr9.Value;
			if (model.U_IAttr10.HasValue) udo.U_IAttr10 = model.U_IAttr10.Value;
			// The same cast to double as in Update applies, but only when the value is present. An
			// empty N attribute leaves the record field unchanged instead of writing 0.
			if (model.U_NAttr1.HasValue) udo.U_NAttr1 = (double)model.U_NAttr1.Value;
			if (model.U_NAttr2.HasValue) udo.U_NAttr2 = (double)model.U_NAttr2.Value;
			if (model.U_NAttr3.HasValue) udo.U_NAttr3 = (double)model.U_NAttr3.Value;
			if (model.U_NAttr4.HasValue) udo.U_NAttr4 = (double)model.U_NAttr4.Value;
			if (model.U_NAttr5.HasValue) udo.U_NAttr5 = (double)model.U_NAttr5.Value;
			if (model.U_NAttr6.HasValue) udo.U_NAttr6 = (double)model.U_NAttr6.Value;
			if (model.U_NAttr7.HasValue) udo.U_NAttr7 = (double)model.U_NAttr7.Value;
			if (model.U_NAttr8.HasValue) udo.U_NAttr8 = (double)model.U_NAttr8.Value;
			if (model.U_NAttr9.HasValue) udo.U_NAttr9 = (double)model.U_NAttr9.Value;
			if (model.U_NAttr10.HasValue) udo.U_NAttr10 = (double)model.U_NAttr10.Value;
			// U_CABaseDocEntry is written only when present. Code and U_AncestorsSignature are
			// again not written here.
			if (model.U_CABaseDocEntry.HasValue) udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value;

			// Same base call and flag as in Update. The two methods therefore differ only in the
			// guarded assignments above.
			base.UDFsToUdo(udo, model,true);

			// Returns the same instance that was passed in, after filling it in place, not a new
			// record.
			return udo;
		}
    }
}

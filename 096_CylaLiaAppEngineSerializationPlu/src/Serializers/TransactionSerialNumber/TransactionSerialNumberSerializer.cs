/*
 * Converts transaction serial number records in both directions between the
 * ITransactionSerialNumber udo interface and the plugin's TransactionSerialNumber model class.
 * ToModel builds a fresh model by copying each fixed field, including Code and
 * U_AncestorsSignature, and then passes both objects to the inherited UDFsToModel helper. Update
 * and FillNew go the other way: they write model values into a udo the caller supplies and return
 * that same instance, and neither writes Code or U_AncestorsSignature. The two differ only in how
 * they treat nullable model fields. Update turns a missing value into 0, 0d or default(DateTime),
 * overwriting what the udo held, while FillNew skips missing values and keeps the udo's current
 * ones. Both finish with the same UDFsToUdo call, passing true as the third argument.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionSerialNumber
{
    using Base.Infrastructure.Controllers.Serialization;
    using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
    using TransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber;

    /// <summary>
    /// Inside this namespace the short name TransactionSerialNumber would otherwise mean the
    /// enclosing namespace segment. The using alias above binds it to the model class, which is the
    /// first generic argument here.
    /// </summary>
    public class TransactionSerialNumberSerializer : UdoBeanSerializer<TransactionSerialNumber, ITransactionSerialNumber>
    {
        /// <summary>
        /// Always returns a new model instance and never changes the udo. Reads happen in the order
        /// written, fixed fields first and the UDF helper last, so anything that helper sets on the
        /// model is applied after the explicit copies.
        /// </summary>
        public override TransactionSerialNumber ToModel(ITransactionSerialNumber udo)
        {
            TransactionSerialNumber model = new TransactionSerialNumber();
            // Code is copied into the model here, but neither Update nor FillNew writes it back. A
            // udo's Code therefore never changes through this serializer, even when the model's
            // Code differs.
            model.Code = udo.Code;
            // Whatever the udo holds is carried over as is. After an Update that received a null
            // U_BaseEntry, the udo holds 0, so this line reads 0 back rather than null.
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


            // The three status fields are nullable on the model, since Update and FillNew test
            // HasValue on them. Here they take the udo's value directly, so a status that Update
            // stored as 0 comes back as 0.
            model.U_Status = udo.U_Status;
            model.U_LStatus = udo.U_LStatus;
            model.U_PStatus = udo.U_PStatus;
            // A production date that Update cleared is stored as default(DateTime), which is
            // DateTime.MinValue. The model then receives that value here, not an empty date.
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
            // The D and T attribute groups are both nullable DateTime on the model side and follow
            // the same round trip as U_ProdDate: a cleared value returns as DateTime.MinValue.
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
            // The numeric attributes are assigned without a cast in this direction. In the other
            // direction, Update and FillNew cast explicitly to double.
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
            // This is the only place U_AncestorsSignature appears in this serializer. It flows
            // from udo to model only and is never written back.
            model.U_AncestorsSignature = udo.U_AncestorsSignature;
            // The inherited helper gets the udo and the fully populated model after every fixed
            // field has been set.
            this.UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Treats the model as the full desired state of each mapped field. A nullable field left
        /// empty on the model clears the udo field to its zero value rather than keeping the old
        /// one. The same udo instance is changed in place and returned. The caller must pass a
        /// non-null udo and model, because both are dereferenced with no check.
        /// </summary>
        public override ITransactionSerialNumber Update(ITransactionSerialNumber udo, TransactionSerialNumber model)
        {
            // Example: with U_BaseEntry null on the model, the else branch sets the udo to 0. A
            // prior value such as 42 is lost, and ToModel will later report 0.
            if (model.U_BaseEntry.HasValue)
            {
                udo.U_BaseEntry = model.U_BaseEntry.Value;
            } else {
                udo.U_BaseEntry = 0;
            }
            if (model.U_BaseDocEntry.HasValue)
            {
                udo.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            } else {
                udo.U_BaseDocEntry = 0;
            }
            // Non-nullable fields are copied directly with no HasValue test, so whatever the model
            // holds, including null for reference types, replaces the udo's value.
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

            // The status fields follow the same clear-on-null rule. A model whose U_Status is
            // unset stores 0, which cannot be told apart from a real status of 0 when read back.
            if (model.U_Status.HasValue)
            {
                udo.U_Status = model.U_Status.Value;
            } else {
                udo.U_Status = 0;
            }
            if (model.U_LStatus.HasValue)
            {
                udo.U_LStatus = model.U_LStatus.Value;
            } else {
                udo.U_LStatus = 0;
            }
            if (model.U_PStatus.HasValue)
            {
                udo.U_PStatus = model.U_PStatus.Value;
            } else {
                udo.U_PStatus = 0;
            }
            // Dates use default(System.DateTime) as the cleared value because a DateTime cannot
            // hold zero. This is the same value ToModel will return for a cleared date.
            if (model.U_ProdDate.HasValue)
            {
                udo.U_ProdDate = model.U_ProdDate.Value;
            } else {
                udo.U_ProdDate = default(System.DateTime);
            }
            // The ten S attributes are copied directly like the other non-nullable fields above.
            // They always overwrite the udo's values.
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
            // Each of the ten D attributes takes the model value when present and otherwise resets
            // to default(DateTime). The pattern repeats unchanged through U_DAttr10.
            if (model.U_DAttr1.HasValue)
            {
                udo.U_DAttr1 = model.U_DAttr1.Value;
            } else {
                udo.U_DAttr1 = default(System.DateTime);
            }
            if (model.U_DAttr2.HasValue)
            {
                udo.U_DAttr2 = model.U_DAttr2.Value;
            } else {
                udo.U_DAttr2 = default(System.DateTime);
            }
            if (model.U_DAttr3.HasValue)
            {
                udo.U_DAttr3 = model.U_DAttr3.Value;
            } else {
                udo.U_DAttr3 = default(System.DateTime);
            }
            if (model.U_DAttr4.HasValue)
            {
                udo.U_DAttr4 = model.U_DAttr4.Value;
            } else {
                udo.U_DAttr4 = default(System.DateTime);
            }
            if (model.U_DAttr5.HasValue)
            {
                udo.U_DAttr5 = model.U_DAttr5.Value;
            } else {
                udo.U_DAttr5 = default(System.DateTime);
            }
            if (model.U_DAttr6.HasValue)
            {
                udo.U_DAttr6 = model.U_DAttr6.Value;
            } else {
                udo.U_DAttr6 = default(System.DateTime);
            }
            if (model.U_DAttr7.HasValue)
            {
                udo.U_DAttr7 = model.U_DAttr7.Value;
            } else {
                udo.U_DAttr7 = default(System.DateTime);
            }
            if (model.U_DAttr8.HasValue)
            {
                udo.U_DAttr8 = model.U_DAttr8.Value;
            } else {
                udo.U_DAttr8 = default(System.DateTime);
            }
            if (model.U_DAttr9.HasValue)
            {
                udo.U_DAttr9 = model.U_DAttr9.Value;
            } else {
                udo.U_DAttr9 = default(System.DateTime);
            }
            if (model.U_DAttr10.HasValue)
            {
                udo.U_DAttr10 = model.U_DAttr10.Value;
            } else {
                udo.U_DAttr10 = default(System.DateTime);
            }
            // The T attributes use the same clear-to-default(DateTime) rule as the D attributes.
            if (model.U_TAttr1.HasValue)
            {
                udo.U_TAttr1 = model.U_TAttr1.Value;
            } else {
                udo.U_TAttr1 = default(System.DateTime);
            }
            if (model.U_TAttr2.HasValue)
            {
                udo.U_TAttr2 = model.U_TAttr2.Value;
            } else {
                udo.U_TAttr2 = default(System.DateTime);
            }
            if (model.U_TAttr3.HasValue)
            {
                udo.U_TAttr3 = model.U_TAttr3.Value;
            } else {
                udo.U_TAttr3 = default(System.DateTime);
            }
            if (model.U_TAttr4.HasValue)
            {
                udo.U_TAttr4 = model.U_TAttr4.Value;
            } else {
                udo.U_TAttr4 = default(System.DateTime);
            }
            if (model.U_TAttr5.HasValue)
            {
                udo.U_TAttr5 = model.U_TAttr5.Value;
            } else {
                udo.U_TAttr5 = default(System.DateTime);
            }
            if (model.U_TAttr6.HasValue)
            {
                udo.U_TAttr6 = model.U_TAttr6.Value;
            } else {
                udo.U_TAttr6 = default(System.DateTime);
            }
            if (model.U_TAttr7.HasValue)
            {
                udo.U_TAttr7 = model.U_TAttr7.Value;
            } else {
                udo.U_TAttr7 = default(System.DateTime);
            }
            if (model.U_TAttr8.HasValue)
            {
                udo.U_TAttr8 = model.U_TAttr8.Value;
            } else {
                udo.U_TAttr8 = default(System.DateTime);
            }
            if (model.U_TAttr9.HasValue)
            {
                udo.U_TAttr9 = model.U_TAttr9.Value;
            } else {
                udo.U_TAttr9 = default(System.DateTime);
            }
            if (model.U_TAttr10.HasValue)
            {
                udo.U_TAttr10 = model.U_TAttr10.Value;
            } else {
                udo.U_TAttr10 = default(System.DateTime);
            }
            if (model.U_IAttr1.HasValue)
            {
                udo.U_IAttr1 = model.U_IAttr1.Value;
            } else {
                udo.U_IAttr1 = 0;
            }
            if (model.U_IAttr2.HasValue)
            {
                udo.U_IAttr2 = model.U_IAttr2.Value;
            } else {
                udo.U_IAttr2 = 0;
            }
            if (model.U_IAttr3.HasValue)
            {
                udo.U_IAttr3 = model.U_IAttr3.Value;
            } else {
                udo.U_IAttr3 = 0;
            }
            if (model.U_IAttr4.HasValue)
            {
                udo.U_IAttr4 = model.U_IAttr4.Value;
            } else {
                udo.U_IAttr4 = 0;
            }
            if (model.U_IAttr5.HasValue)
            {
                udo.U_IAttr5 = model.U_IAttr5.Value;
            } else {
                udo.U_IAttr5 = 0;
            }
            if (model.U_IAttr6.HasValue)
            {
                udo.U_IAttr6 = model.U_IAttr6.Value;
            } else {
                udo.U_IAttr6 = 0;
            }
            if (model.U_IAttr7.HasValue)
            {
                udo.U_IAttr7 = model.U_IAttr7.Value;
            } else {
                udo.U_IAttr7 = 0;
            }
            if (model.U_IAttr8.HasValue)
            {
                udo.U_IAttr8 = model.U_IAttr8.Value;
            } else {
                udo.U_IAttr8 = 0;
            }
            if (model.U_IAttr9.HasValue)
            {
                udo.U_IAttr9 = model.U_IAttr9.Value;
            } else {
                udo.U_IAttr9 = 0;
            }
            if (model.U_IAttr10.HasValue)
            {
                udo.U_IAttr10 = model.U_IAttr10.Value;
            } else {
                udo.U_IAttr10 = 0;
            }
            // The N attributes are cast to double before assignment, and an empty value writes 0d.
            // Example: U_NAttr1 = 2.5 stores 2.5, and null stores 0.
            if (model.U_NAttr1.HasValue)
            {
                udo.U_NAttr1 = (double)model.U_NAttr1.Value;
            } else {
                udo.U_NAttr1 = 0d;
            }
            if (model.U_NAttr2.HasValue)
            {
                udo.U_NAttr2 = (double)model.U_NAttr2.Value;
            } else {
                udo.U_NAttr2 = 0d;
            }
            if (model.U_NAttr3.HasValue)
            {
                udo.U_NAttr3 = (double)model.U_NAttr3.Value;
            } else {
                udo.U_NAttr3 = 0d;
            }
            if (model.U_NAttr4.HasValue)
            {
                udo.U_NAttr4 = (double)model.U_NAttr4.Value;
            } else {
                udo.U_NAttr4 = 0d;
            }
            if (model.U_NAttr5.HasValue)
            {
                udo.U_NAttr5 = (double)model.U_NAttr5.Value;
            } else {
                udo.U_NAttr5 = 0d;
            }
            if (model.U_NAttr6.HasValue)
            {
                udo.U_NAttr6 = (double)model.U_NAttr6.Value;
            } else {
                udo.U_NAttr6 = 0d;
            }
            if (model.U_NAttr7.HasValue)
            {
                udo.U_NAttr7 = (double)model.U_NAttr7.Value;
            } else {
                udo.U_NAttr7 = 0d;
            }
            if (model.U_NAttr8.HasValue)
            {
                udo.U_NAttr8 = (double)model.U_NAttr8.Value;
            } else {
                udo.U_NAttr8 = 0d;
            }
            if (model.U_NAttr9.HasValue)
            {
                udo.U_NAttr9 = (double)model.U_NAttr9.Value;
            } else {
                udo.U_NAttr9 = 0d;
            }
            if (model.U_NAttr10.HasValue)
            {
                udo.U_NAttr10 = (double)model.U_NAttr10.Value;
            } else {
                udo.U_NAttr10 = 0d;
            }
            // Runs after every fixed field has been written, so if the helper writes any of the
            // same properties, its values win. The third argument is true here, as it is in
            // FillNew.
            this.UDFsToUdo(udo, model, true);
            // The returned reference is the same udo passed in, not a copy.
            return udo;
        }

        /// <summary>
        /// Meant for a udo that has not yet been filled: nullable model fields are written only
        /// when they hold a value. Any field the model leaves empty keeps whatever the incoming udo
        /// already holds. Like Update, it changes the given udo in place, returns it, and leaves
        /// Code and U_AncestorsSignature untouched.
        /// </summary>
        public override ITransactionSerialNumber FillNew(ITransactionSerialNumber udo, TransactionSerialNumber model)
        {
            // Unlike Update, there is no else branch. With U_BaseEntry null, the udo's existing
            // U_BaseEntry stays as it was instead of being set to 0.
            if (model.U_BaseEntry.HasValue) udo.U_BaseEntry = model.U_BaseEntry.Value;
            if (model.U_BaseDocEntry.HasValue) udo.U_BaseDocEntry = model.U_BaseDocEntry.Value;
            // Direct assignments match Update exactly, so non-nullable fields always overwrite the
            // udo here too, even on a new record.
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
            // Status fields are set only when present. For example, U_Status = 3 writes 3, while
            // null leaves the udo's initial status alone.
            if (model.U_Status.HasValue) udo.U_Status = model.U_Status.Value;
            if (model.U_LStatus.HasValue) udo.U_LStatus = model.U_LStatus.Value;
            if (model.U_PStatus.HasValue) udo.U_PStatus = model.U_PStatus.Value;
            // An empty production date leaves the udo's date as it is, rather than writing
            // default(DateTime) the way Update does.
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
            // The D and T attribute lines each write only when the model has a value and never
            // fall back to default(DateTime).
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
            // The N attributes are cast to double as in Update, but an empty value writes nothing
            // instead of 0d.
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
            // The same UDF helper call as in Update, with the same arguments, runs last after
            // every fixed field has been written.
            this.UDFsToUdo(udo, model, true);
            // Returns the same udo instance that was passed in, now holding every value the model
            // supplied.
            return udo;
        }
    }
}

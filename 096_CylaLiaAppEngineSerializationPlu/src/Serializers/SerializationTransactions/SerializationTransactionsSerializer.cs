/*
 * Maps a top-level serialization transaction object (ISerializationTransactions) to and from its
 * SerializationTransactions model. ToModel copies the stored fields, the DS_ display fields and
 * the user-defined fields. Update and FillNew write Code and the editable U_ fields and end with
 * UDFsToUdo, but never write the DS_ fields back. Update replaces a null number or date with its
 * type's default value, while FillNew leaves that field as it is.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;
using CylaLia.Serialization.Objects.SerializationTransactions;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationTransactions
{
    /// <summary>
    /// Derives from UdoBeanSerializer rather than the child-row base, so it works on a whole object
    /// and not on one line of a parent.
    /// </summary>
    public class SerializationTransactionsSerializer : UdoBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions, ISerializationTransactions>
    {
        /// <summary>
        /// Creates a fresh model each time and reads the object without changing it.
        /// </summary>
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions ToModel(ISerializationTransactions udo)
        {
            var model = new CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions();
            model.Code = udo.Code;
            model.U_ParentCode = udo.U_ParentCode;
            model.U_TransType = udo.U_TransType;
            model.U_TransEntry = udo.U_TransEntry;
            model.U_TransLineNum = udo.U_TransLineNum;
            // Date and time arrive as two separate DateTime fields and are copied separately;
            // nothing here merges them.
            model.U_CreateDate = udo.U_CreateDate;
            model.U_CreateTime = udo.U_CreateTime;
            model.U_UserID = udo.U_UserID;
            model.U_EmplID = udo.U_EmplID;
            model.U_SUCode = udo.U_SUCode;
            model.U_Direction = udo.U_Direction;
            model.U_BinAbs = udo.U_BinAbs;
            model.U_WhsCode = udo.U_WhsCode;
            // The DS_ values are copied out for display only; neither write path below sets them.
            model.DS_DocumentNumber = udo.DS_DocumentNumber;
            model.DS_WhsName = udo.DS_WhsName;
            model.DS_BinCode = udo.DS_BinCode;
            model.DS_UserCode = udo.DS_UserCode;
            model.DS_UserName = udo.DS_UserName;
            model.DS_EmployeeFirstName = udo.DS_EmployeeFirstName;
            model.DS_EmployeeLastName = udo.DS_EmployeeLastName;

            UDFsToModel(udo, model);


            return model;
        }

        /// <summary>
        /// Replaces every editable field with the model's value. A null nullable field is stored as
        /// its default: 0 for the ints, and DateTime.MinValue for U_CreateDate and U_CreateTime.
        /// </summary>
        public override ISerializationTransactions Update(ISerializationTransactions udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions model)
        {
            // The key is taken from the model, so a null or different Code in the model replaces
            // the object's current Code.
            udo.Code = model.Code;

            udo.U_ParentCode = model.U_ParentCode;
            udo.U_TransType = model.U_TransType;
            // With a null U_TransEntry the object ends up with 0, not with its earlier entry.
            if (model.U_TransEntry.HasValue) { udo.U_TransEntry = model.U_TransEntry.Value; }
            else { udo.U_TransEntry = default(int); }
            if (model.U_TransLineNum.HasValue) { udo.U_TransLineNum = model.U_TransLineNum.Value; }
            else { udo.U_TransLineNum = default(int); }
            if (model.U_CreateDate.HasValue) { udo.U_CreateDate = model.U_CreateDate.Value; }
            else { udo.U_CreateDate = default(System.DateTime); }
            if (model.U_CreateTime.HasValue) { udo.U_CreateTime = model.U_CreateTime.Value; }
            else { udo.U_CreateTime = default(System.DateTime); }
            if (model.U_UserID.HasValue) { udo.U_UserID = model.U_UserID.Value; }
            else { udo.U_UserID = default(int); }
            if (model.U_EmplID.HasValue) { udo.U_EmplID = model.U_EmplID.Value; }
            else { udo.U_EmplID = default(int); }
            udo.U_SUCode = model.U_SUCode;
            if (model.U_Direction.HasValue) { udo.U_Direction = model.U_Direction.Value; }
            else { udo.U_Direction = default(int); }
            if (model.U_BinAbs.HasValue) { udo.U_BinAbs = model.U_BinAbs.Value; }
            else { udo.U_BinAbs = default(int); }
            udo.U_WhsCode = model.U_WhsCode;


            UDFsToUdo(udo, model);


            return udo;
        }

        /// <summary>
        /// Same field set as Update, but a null nullable field is skipped, so the new object keeps
        /// its initial value for it.
        /// </summary>
        public override ISerializationTransactions FillNew(ISerializationTransactions udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions model)
        {
            udo.Code = model.Code;

            udo.U_ParentCode = model.U_ParentCode;
            udo.U_TransType = model.U_TransType;
            if (model.U_TransEntry.HasValue) udo.U_TransEntry = model.U_TransEntry.Value;
            if (model.U_TransLineNum.HasValue) udo.U_TransLineNum = model.U_TransLineNum.Value;
            if (model.U_CreateDate.HasValue) udo.U_CreateDate = model.U_CreateDate.Value;
            if (model.U_CreateTime.HasValue) udo.U_CreateTime = model.U_CreateTime.Value;
            if (model.U_UserID.HasValue) udo.U_UserID = model.U_UserID.Value;
            if (model.U_EmplID.HasValue) udo.U_EmplID = model.U_EmplID.Value;
            udo.U_SUCode = model.U_SUCode;
            if (model.U_Direction.HasValue) udo.U_Direction = model.U_Direction.Value;
            if (model.U_BinAbs.HasValue) udo.U_BinAbs = model.U_BinAbs.Value;
            udo.U_WhsCode = model.U_WhsCode;


            // Called last, after all fixed fields are set.
            UDFsToUdo(udo, model);


            return udo;
        }
    }
}

/*
 * Converts a storage unit hierarchy record between its serialization object and the plugin model,
 * with the same mapping as the sibling serializer but carrying U_BaseParentCode instead of
 * U_CABaseDocEntry. ToModel creates a fresh model, while Update and FillNew mutate the object they
 * receive and return it. Update resets unset nullable values to defaults, and FillNew leaves them
 * untouched. Each method ends by passing user-defined fields through the base-class helpers.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionStorageUnitHierarchy
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
	using SerializationUdo = CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy.ITransactionStorageUnitHierarchy;

    public class TransactionStorageUnitHierarchySerializer : UdoBeanSerializer<TransactionStorageUnitHierarchy, SerializationUdo>
    {
		/// <summary>
		/// Builds the model from the object field by field, including Code and U_BaseParentCode.
		/// UDFsToModel then adds the user-defined fields to that same instance before it is
		/// returned.
		/// </summary>
		public override TransactionStorageUnitHierarchy ToModel(SerializationUdo udo)
		{
			var result = new TransactionStorageUnitHierarchy()
			{
				Code = udo.Code,
				U_Code = udo.U_Code,
				U_SSCC = udo.U_SSCC,
				U_ParentSSCC = udo.U_ParentSSCC,
				U_SourceSSCC = udo.U_SourceSSCC,
				U_BaseEntry = udo.U_BaseEntry,
				U_Direction = udo.U_Direction,
				U_LayerId = udo.U_LayerId,
				U_BaseParentCode = udo.U_BaseParentCode,
				U_LayerStatus = udo.U_LayerStatus,
				U_Confirm = udo.U_Confirm,
				U_MaxPackSize = udo.U_MaxPackSize,
				Reuse = udo.Reuse,
				IsParentSU = udo.IsParentSU,
				DoUpdate = udo.DoUpdate,
				Description = udo.Description
			};
			UDFsToModel(udo, result);
			return result;
		}

		/// <summary>
		/// Writes every mapped field unconditionally. A null nullable model value becomes its type
		/// default on the object: 0 for U_BaseEntry and U_LayerId, 0.0 for U_MaxPackSize, and false
		/// for the three flags.
		/// </summary>
		public override SerializationUdo Update(SerializationUdo udo, TransactionStorageUnitHierarchy model)
		{
            udo.U_Code =  model.U_Code ; 
            udo.U_SSCC =  model.U_SSCC ; 
            udo.U_ParentSSCC =  model.U_ParentSSCC ; 
            udo.U_SourceSSCC =  model.U_SourceSSCC ; 
            if(model.U_BaseEntry.HasValue) 
            { 
                udo.U_BaseEntry = ((int)(model.U_BaseEntry.Value)); 
            } 
            else 
            { 
                udo.U_BaseEntry = ((int)(default(int))); 
            } 

            udo.U_Direction =  model.U_Direction ; 
            if(model.U_LayerId.HasValue) 
            { 
                udo.U_LayerId = ((int)(model.U_LayerId.Value)); 
            } 
            else 
            { 
                udo.U_LayerId = ((int)(default(int))); 
            } 

            // U_BaseParentCode is a plain copy with no null check, so a null on the model
            // overwrites the object's value with null.
            udo.U_BaseParentCode =  model.U_BaseParentCode ; 
            udo.U_LayerStatus =  model.U_LayerStatus ; 
            udo.U_Confirm =  model.U_Confirm ; 
            if(model.U_MaxPackSize.HasValue) 
            { 
                udo.U_MaxPackSize = ((double)(model.U_MaxPackSize.Value)); 
            } 
            else 
            { 
                udo.U_MaxPackSize = ((double)(default(double))); 
            } 

            if(model.Reuse.HasValue) 
            { 
                udo.Reuse = ((bool)(model.Reuse.Value)); 
            } 
            else 
            { 
                // (0 == 1) evaluates to false, so a null Reuse clears the flag on the object.
                udo.Reuse = ((bool)((0 == 1))); 
            } 

            if(model.IsParentSU.HasValue) 
            { 
                udo.IsParentSU = ((bool)(model.IsParentSU.Value)); 
            } 
            else 
            { 
                udo.IsParentSU = ((bool)((0 == 1))); 
            } 

            if(model.DoUpdate.HasValue) 
            { 
                udo.DoUpdate = ((bool)(model.DoUpdate.Value)); 
            } 
            else 
            { 
                udo.DoUpdate = ((bool)((0 == 1))); 
            } 

            udo.Description =  model.Description ; 
            // User-defined fields are applied after the fixed ones, so both land on the same
            // object.
            UDFsToUdo(udo, model, true);
			return udo;
		}

		/// <summary>
		/// Only nullable values that are present are copied. For example, a null DoUpdate leaves
		/// the object's DoUpdate as it was, whereas Update would set it to false.
		/// </summary>
		public override SerializationUdo FillNew(SerializationUdo udo, TransactionStorageUnitHierarchy model)
		{
			
				udo.U_Code = model.U_Code;
			
				udo.U_SSCC = model.U_SSCC;
			
				udo.U_ParentSSCC = model.U_ParentSSCC;
			
				udo.U_SourceSSCC = model.U_SourceSSCC;
			
				if (model.U_BaseEntry.HasValue) udo.U_BaseEntry = (int)model.U_BaseEntry.Value;
							
				udo.U_Direction = model.U_Direction;
			
				if (model.U_LayerId.HasValue) udo.U_LayerId = (int)model.U_LayerId.Value;
							
				// U_BaseParentCode is copied even when null, unlike the nullable numeric and flag
				// fields around it.
				udo.U_BaseParentCode = model.U_BaseParentCode;
			
				udo.U_LayerStatus = model.U_LayerStatus;
			
				udo.U_Confirm = model.U_Confirm;
			
				if (model.U_MaxPackSize.HasValue) udo.U_MaxPackSize = (double)model.U_MaxPackSize.Value;
							
				if (model.Reuse.HasValue) udo.Reuse = (bool)model.Reuse.Value;
							
				if (model.IsParentSU.HasValue) udo.IsParentSU = (bool)model.IsParentSU.Value;
							
				if (model.DoUpdate.HasValue) udo.DoUpdate = (bool)model.DoUpdate.Value;
							
				udo.Description = model.Description;
							// User-defined fields are written last, with the same flag Update
							// uses.
							UDFsToUdo(udo, model, true);
			return udo;
		}
	}
}

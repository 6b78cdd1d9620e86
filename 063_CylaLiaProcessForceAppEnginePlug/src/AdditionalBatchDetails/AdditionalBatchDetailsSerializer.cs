/*
 * Maps a batch-details object, with its Properties and Attachments child rows, to and from a flat
 * model. ToModel reads the header fields and the filled child rows into new model objects. Update
 * writes the non-null model values onto an existing object and syncs child rows by U_LineNum: it
 * deletes rows that the model lacks or that are unfilled, appends lines numbered 0, and requires
 * any other number to match an existing row. FillNew and FillNewExtended fill the given object,
 * first clearing its starting child rows unless WithDefauls is true, and append every model line.
 * Child rows are written through a current-line cursor, so each write lands on the row chosen by
 * the SetCurrentLine call before it.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails;
using System;
using System.Linq;
using AdditionalBatchDetailsModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.AdditionalBatchDetails
{
	/// <summary>
	/// The header and each child row get their typed fields first and then a UDFsToModel or
	/// UDFsToUdo call from the base class, so both directions handle the same rows in the same
	/// pass.
	/// </summary>
	public class AdditionalBatchDetailsSerializer : ProcessForceUdoBeanSerializer<AdditionalBatchDetailsModel, IAdditionalBatchDetails>
	{
		/// <summary>
		/// Builds a new model from the object and reads the object without changing it. Every model
		/// list is created fresh, so the result never shares lists with an earlier model.
		/// </summary>
		public override AdditionalBatchDetailsModel ToModel(IAdditionalBatchDetails udo)
		{
			// Each enum is cast by its underlying number. C# enum casts do no range check, so a
			// number with no member in the model enum still passes through.
			var model = new AdditionalBatchDetailsModel()
			{
				Code = udo.Code,
				U_ItemCode = udo.U_ItemCode,
				U_SysNumber = udo.U_SysNumber,
				U_VndDate = udo.U_VndDate,
				U_ExpiryDate = udo.U_ExpiryDate,
				U_ExpiryTime = udo.U_ExpiryTime,
				U_ConsDate = udo.U_ConsDate,
				U_LstInDate = udo.U_LstInDate,
				U_InDate = udo.U_InDate,
				U_NxtInDate = udo.U_NxtInDate,
				U_WExDate = udo.U_WExDate,
				U_WCoDate = udo.U_WCoDate,
				U_BaseEntry = udo.U_BaseEntry,
				U_BaseType = udo.U_BaseType,
				U_MnfDocEntry = udo.U_MnfDocEntry,
				U_MnfSerial = udo.U_MnfSerial,
				U_SupNumber = udo.U_SupNumber,
				U_DistNumber = udo.U_DistNumber,
				U_Revision = udo.U_Revision,
				U_RevisionDesc = udo.U_RevisionDesc,
				U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchStatus?)(udo.U_Status),
				U_Notes = udo.U_Notes,
				U_AdmDate = udo.U_AdmDate,
				U_LotNumber = udo.U_LotNumber,
				U_QCAction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCAction?)(udo.U_QCAction),
				U_QCStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCStatus?)(udo.U_QCStatus),
				U_QCSDate = udo.U_QCSDate,
				U_QCADate = udo.U_QCADate,
				U_Remarks = udo.U_Remarks,
				U_BestBefDate = udo.U_BestBefDate,
				U_Origin = udo.U_Origin,
			};
			// Runs after the header fields are set, so anything it writes into the model overrides
			// the typed values above.
			UDFsToModel(udo, model);
			model.Properties = new System.Collections.Generic.List<AdditionalBatchDetailsProperties>();
			// Rows for which IsRowFilled is false, such as a blank trailing row, are left out. The
			// U_LineNum copied below is the key that Update later uses to find each row again.
			udo.Properties.Where(udoProperties => (udoProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoProperties =>
			{
				var properties = new AdditionalBatchDetailsProperties()
				{
					U_PrpCode = udoProperties.U_PrpCode,
					U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoProperties.U_Expression),
					U_RangeValueFrom = udoProperties.U_RangeValueFrom,
					U_RangeValueTo = udoProperties.U_RangeValueTo,
					U_WordCode = udoProperties.U_WordCode,
					U_ActualValue = udoProperties.U_ActualValue,
					U_ActualWordValue = udoProperties.U_ActualWordValue,
				    U_LineNum = udoProperties.U_LineNum,
				};
				model.Properties.Add(properties);
				// The model line is already in the list. UDFsToModel fills the same instance, so
				// the order of these two calls makes no difference.
				UDFsToModel(udoProperties, properties);
			});
			// Same filter and copy as for Properties. An object with no filled attachment rows
			// gives an empty list, not null.
			model.Attachments = new System.Collections.Generic.List<AdditionalBatchDetailsAttachments>();
			udo.Attachments.Where(udoAttachments => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAttachments =>
			{
				var attachments = new AdditionalBatchDetailsAttachments()
				{
					Code = udoAttachments.Code,
					Object = udoAttachments.Object,
					LogInst = udoAttachments.LogInst,
					U_FullPath = udoAttachments.U_FullPath,
					U_AttPath = udoAttachments.U_AttPath,
					U_AttFileName = udoAttachments.U_AttFileName,
					U_AttDate = udoAttachments.U_AttDate,
					U_BPCode = udoAttachments.U_BPCode,
					U_BPName = udoAttachments.U_BPName,
					U_CertificateNo = udoAttachments.U_CertificateNo,
					U_CertificateDate = udoAttachments.U_CertificateDate,
				    U_LineNum = udoAttachments.U_LineNum,
				};
				model.Attachments.Add(attachments);
				UDFsToModel(udoAttachments, attachments);
			});
			return model;
		}
		/// <summary>
		/// Applies a model onto an existing object and returns the same udo instance. Header fields
		/// are written only when the model value is non-null, so a null leaves the stored value
		/// unchanged. U_ItemCode, U_SysNumber, U_BaseEntry, U_BaseType, U_MnfDocEntry, U_DistNumber
		/// and U_QCADate are read by ToModel but never written here.
		/// </summary>
		public override IAdditionalBatchDetails Update(IAdditionalBatchDetails udo, AdditionalBatchDetailsModel model)
		{
			if (model.Code != null)
			{
				udo.Code = model.Code;
			}
			if (model.U_VndDate != null)
			{
				udo.U_VndDate = model.U_VndDate.Value;
			}
			if (model.U_ExpiryDate != null)
			{
				udo.U_ExpiryDate = model.U_ExpiryDate.Value;
			}
			if (model.U_ExpiryTime != null)
			{
				udo.U_ExpiryTime = model.U_ExpiryTime.Value;
			}
			if (model.U_ConsDate != null)
			{
				udo.U_ConsDate = model.U_ConsDate.Value;
			}
			if (model.U_LstInDate != null)
			{
				udo.U_LstInDate = model.U_LstInDate.Value;
			}
			if (model.U_InDate != null)
			{
				udo.U_InDate = model.U_InDate.Value;
			}
			if (model.U_NxtInDate != null)
			{
				udo.U_NxtInDate = model.U_NxtInDate.Value;
			}
			if (model.U_WExDate != null)
			{
				udo.U_WExDate = model.U_WExDate.Value;
			}
			if (model.U_WCoDate != null)
			{
				udo.U_WCoDate = model.U_WCoDate.Value;
			}
			if (model.U_MnfSerial != null)
			{
				udo.U_MnfSerial = model.U_MnfSerial;
			}
			if (model.U_SupNumber != null)
			{
				udo.U_SupNumber = model.U_SupNumber;
			}
			if (model.U_Revision != null)
			{
				udo.U_Revision = model.U_Revision;
			}
			if (model.U_RevisionDesc != null)
			{
				udo.U_RevisionDesc = model.U_RevisionDesc;
			}
			// Cast back by underlying number into the enum the object uses. For example, a model
			// status of 2 becomes the member with value 2 there, whatever its name.
			if (model.U_Status != null)
			{
				udo.U_Status = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)(model.U_Status.Value);
			}
			if (model.U_Notes != null)
			{
				udo.U_Notes = model.U_Notes;
			}
			if (model.U_AdmDate != null)
			{
				udo.U_AdmDate = model.U_AdmDate.Value;
			}
			if (model.U_LotNumber != null)
			{
				udo.U_LotNumber = model.U_LotNumber;
			}
			if (model.U_QCAction != null)
			{
				udo.U_QCAction = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCAction)(model.U_QCAction.Value);
			}
			if (model.U_QCStatus != null)
			{
				udo.U_QCStatus = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)(model.U_QCStatus.Value);
			}
			if (model.U_QCSDate != null)
			{
				udo.U_QCSDate = model.U_QCSDate.Value;
			}
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_BestBefDate != null)
			{
				udo.U_BestBefDate = model.U_BestBefDate.Value;
			}
			if (model.U_Origin != null)
			{
				udo.U_Origin = model.U_Origin;
			}
			// The final argument is true in every call in this file.
			UDFsToUdo(udo, model, true);
			// A null list is replaced with an empty one. The deletion below then matches no row,
			// so a null or empty Properties list removes every existing property row.
			if (model.Properties == null)
			{
				model.Properties = new System.Collections.Generic.List<AdditionalBatchDetailsProperties>();
			}
            // Remember all master beans, as we need to work directly on it.
			var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
			// delete all that has do not appear (UDF does not serilazed all lines, just it is new one, so we need to delete child that was not serilized and appear as UDF with Code = '0')
			foreach (var childBean in propertiesMasterBean.Where(childBean => !model.Properties.Any(properties => childBean.U_LineNum == properties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
			{
				// OrderByDescending reads the whole source before it yields a position, so all
				// positions are known before the first deletion. Deleting from the highest
				// position down keeps the lower ones valid. With rows 1 and 3 marked, deleting 3
				// and then 1 works, while deleting 1 first would move row 3 to position 2.
				udo.Properties.DelRowAtPos(childBean);
			}

			// Model lines are handled in list order. A line with a nonzero U_LineNum that matches
			// no remaining row stops the loop with an exception, and the rows already written stay
			// changed on udo.
			model.Properties.ForEach(properties =>
			{
				API.Documents.AdditionalBatchDetails.IAdditionalBatchDetailsProperties udoProperties = null;
				// if line number = 0 then it is new row we need to add it if row is filled
				if (properties.U_LineNum == 0)
				{
					// Moves the cursor to the last row. A blank last row is reused rather than
					// followed by a second blank one. This relies on the collection holding at
					// least one row at this point.
					udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
					// After Add the cursor is moved to the new last row again, so the writes below
					// never land on the filled row that was checked.
					if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Properties.Add();
						udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
					}
					// The child collection itself exposes the fields of its current line, so
					// writes through udoProperties go to the row just selected.
					udoProperties = udo.Properties;
				}
				// else we search for it, and if we didn't manage to find it throw exception
				else
				{
					// The lookup runs on the child list taken before the deletions. If two model
					// lines carry the same nonzero U_LineNum, both find the same first match and
					// the later line's non-null values win.
					udoProperties = propertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == properties.U_LineNum) as API.Documents.AdditionalBatchDetails.IAdditionalBatchDetailsProperties;
					if (udoProperties == null)
					{
						// The exception names the line field and the number that failed, for
						// example U_LineNum 7 when no row has line number 7.
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails.IAdditionalBatchDetailsProperties.U_LineNum", $"{properties.U_LineNum}");
					}
				}
				// The same null rule as the header applies: a null in the model line leaves that
				// field of the row unchanged.
				if (properties.U_PrpCode != null)
				{
					udoProperties.U_PrpCode = properties.U_PrpCode;
				}
				if (properties.U_Expression != null)
				{
					udoProperties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
				}
				if (properties.U_RangeValueFrom != null)
				{
					udoProperties.U_RangeValueFrom = properties.U_RangeValueFrom.Value;
				}
				if (properties.U_RangeValueTo != null)
				{
					udoProperties.U_RangeValueTo = properties.U_RangeValueTo.Value;
				}
				if (properties.U_WordCode != null)
				{
					udoProperties.U_WordCode = properties.U_WordCode;
				}
				if (properties.U_ActualValue != null)
				{
					udoProperties.U_ActualValue = properties.U_ActualValue.Value;
				}
				if (properties.U_ActualWordValue != null)
				{
					udoProperties.U_ActualWordValue = properties.U_ActualWordValue;
				}
				// Runs after the typed fields for each row, while udoProperties still points at
				// the same row.
				UDFsToUdo(udoProperties, properties, true);
			});
			// As for Properties, a null or empty Attachments list ends with every existing
			// attachment row deleted.
			if (model.Attachments == null)
			{
				model.Attachments = new System.Collections.Generic.List<AdditionalBatchDetailsAttachments>();
			}
            // Remember all master beans, as we need to work directly on it.
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			// delete all that has do not appear (UDF does not serilazed all lines, just it is new one, so we need to delete child that was not serilized and appear as UDF with Code = '0')
			foreach (var childBean in attachmentsMasterBean.Where(childBean => !model.Attachments.Any(attachments => childBean.U_LineNum == attachments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
			{
				// Deleted highest position first, for the same reason as the property rows.
				udo.Attachments.DelRowAtPos(childBean);
			}

			// Code, Object and LogInst are not written to rows here, so a matched row keeps its
			// own values for them.
			model.Attachments.ForEach(attachments =>
			{
				API.Documents.AdditionalBatchDetails.IAdditionalBatchDetailsAttachments udoAttachments = null;
				// if line number = 0 then it is new row we need to add it if row is filled
				if (attachments.U_LineNum == 0)
				{
					// Appends or reuses the trailing blank attachment row in the same way as for
					// properties.
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.Attachments.Add();
						udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					}
					udoAttachments = udo.Attachments;
				}
				// else we search for it, and if we didn't manage to find it throw exception
				else
				{
					// Same U_LineNum lookup as for properties, so a nonzero number that matches no
					// remaining row raises NotFoundException below.
					udoAttachments = attachmentsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == attachments.U_LineNum) as API.Documents.AdditionalBatchDetails.IAdditionalBatchDetailsAttachments;
					if (udoAttachments == null)
					{
						throw new NotFoundException("CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails.IAdditionalBatchDetailsAttachments.U_LineNum", $"{attachments.U_LineNum}");
					}
				}
				// Only non-null values are written, so a matched row keeps any field the model
				// line leaves null.
				if (attachments.U_FullPath != null)
				{
					udoAttachments.U_FullPath = attachments.U_FullPath;
				}
				if (attachments.U_AttPath != null)
				{
					udoAttachments.U_AttPath = attachments.U_AttPath;
				}
				if (attachments.U_AttFileName != null)
				{
					udoAttachments.U_AttFileName = attachments.U_AttFileName;
				}
				if (attachments.U_AttDate != null)
				{
					udoAttachments.U_AttDate = attachments.U_AttDate.Value;
				}
				if (attachments.U_BPCode != null)
				{
					udoAttachments.U_BPCode = attachments.U_BPCode;
				}
				if (attachments.U_BPName != null)
				{
					udoAttachments.U_BPName = attachments.U_BPName;
				}
				if (attachments.U_CertificateNo != null)
				{
					udoAttachments.U_CertificateNo = attachments.U_CertificateNo;
				}
				if (attachments.U_CertificateDate != null)
				{
					udoAttachments.U_CertificateDate = attachments.U_CertificateDate.Value;
				}
				// Runs after the typed attachment fields, on the same current row.
				UDFsToUdo(udoAttachments, attachments, true);
			});
            // The same instance that was passed in is returned, now holding the changes.
            return udo;
		}
		/// <summary>
		/// Writes the header the same way Update does, then appends every model line as a new child
		/// row without matching on U_LineNum. No U_LineNum, Code, Object or LogInst is written to
		/// the rows.
		/// </summary>
		public override IAdditionalBatchDetails FillNew(IAdditionalBatchDetails udo, AdditionalBatchDetailsModel model)
		{
            if (model.Code != null)
			{
				udo.Code = model.Code;
			}
			if (model.U_VndDate != null)
			{
				udo.U_VndDate = model.U_VndDate.Value;
			}
			if (model.U_ExpiryDate != null)
			{
				udo.U_ExpiryDate = model.U_ExpiryDate.Value;
			}
			if (model.U_ExpiryTime != null)
			{
				udo.U_ExpiryTime = model.U_ExpiryTime.Value;
			}
			if (model.U_ConsDate != null)
			{
				udo.U_ConsDate = model.U_ConsDate.Value;
			}
			if (model.U_LstInDate != null)
			{
				udo.U_LstInDate = model.U_LstInDate.Value;
			}
			if (model.U_InDate != null)
			{
				udo.U_InDate = model.U_InDate.Value;
			}
			if (model.U_NxtInDate != null)
			{
				udo.U_NxtInDate = model.U_NxtInDate.Value;
			}
			if (model.U_WExDate != null)
			{
				udo.U_WExDate = model.U_WExDate.Value;
			}
			if (model.U_WCoDate != null)
			{
				udo.U_WCoDate = model.U_WCoDate.Value;
			}
			if (model.U_MnfSerial != null)
			{
				udo.U_MnfSerial = model.U_MnfSerial;
			}
			if (model.U_SupNumber != null)
			{
				udo.U_SupNumber = model.U_SupNumber;
			}
			if (model.U_Revision != null)
			{
				udo.U_Revision = model.U_Revision;
			}
			if (model.U_RevisionDesc != null)
			{
				udo.U_RevisionDesc = model.U_RevisionDesc;
			}
			if (model.U_Status != null)
			{
				udo.U_Status = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)(model.U_Status.Value);
			}
			if (model.U_Notes != null)
			{
				udo.U_Notes = model.U_Notes;
			}
			if (model.U_AdmDate != null)
			{
				udo.U_AdmDate = model.U_AdmDate.Value;
			}
			if (model.U_LotNumber != null)
			{
				udo.U_LotNumber = model.U_LotNumber;
			}
			if (model.U_QCAction != null)
			{
				udo.U_QCAction = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCAction)(model.U_QCAction.Value);
			}
			if (model.U_QCStatus != null)
			{
				udo.U_QCStatus = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)(model.U_QCStatus.Value);
			}
			if (model.U_QCSDate != null)
			{
				udo.U_QCSDate = model.U_QCSDate.Value;
			}
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_BestBefDate != null)
			{
				udo.U_BestBefDate = model.U_BestBefDate.Value;
			}
			if (model.U_Origin != null)
			{
				udo.U_Origin = model.U_Origin;
			}
			// Header user-defined fields are written before any child row is touched.
			UDFsToUdo(udo, model, true);
			if (model.Properties == null)
			{
				model.Properties = new System.Collections.Generic.List<AdditionalBatchDetailsProperties>();
			}
            // Remember all master beans, as we need to work directly on it.
			var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
			// A missing WithDefauls counts as false. When it is false, every line the new object
			// starts with is deleted before the model lines are added. When it is true, those lines
			// are kept and the model lines come after them.
			if (!model.WithDefauls.GetValueOrDefault())
			{
				// Positions are taken highest first, so each deletion leaves the positions still
				// to be deleted unchanged.
				foreach (var childBean in propertiesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Properties.DelRowAtPos(childBean);
				}
            }
			// Every line is appended, whatever its U_LineNum. Two model lines therefore give two
			// rows even if they carry the same number.
			model.Properties.ForEach((properties) =>
			{
				// Moves the cursor to the last row and adds a new one only when that row is
				// filled. If a model line sets nothing that IsRowFilled checks, its row may count
				// as blank and be reused by the next line.
				udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
				if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Properties.Add();
					udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
				}
				// The typed fields go to whichever row the cursor now points at, under the same
				// skip-on-null rule as Update.
				if (properties.U_PrpCode != null)
				{
					udo.Properties.U_PrpCode = properties.U_PrpCode;
				}
				if (properties.U_Expression != null)
				{
					udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
				}
				if (properties.U_RangeValueFrom != null)
				{
					udo.Properties.U_RangeValueFrom = properties.U_RangeValueFrom.Value;
				}
				if (properties.U_RangeValueTo != null)
				{
					udo.Properties.U_RangeValueTo = properties.U_RangeValueTo.Value;
				}
				if (properties.U_WordCode != null)
				{
					udo.Properties.U_WordCode = properties.U_WordCode;
				}
				if (properties.U_ActualValue != null)
				{
					udo.Properties.U_ActualValue = properties.U_ActualValue.Value;
				}
				if (properties.U_ActualWordValue != null)
				{
					udo.Properties.U_ActualWordValue = properties.U_ActualWordValue;
				}
				// Passes the collection, which stands for its current row, so the user-defined
				// fields land on the row just written.
				UDFsToUdo(udo.Properties, properties, true);
			});
			if (model.Attachments == null)
			{
				model.Attachments = new System.Collections.Generic.List<AdditionalBatchDetailsAttachments>();
			}
            // Remember all master beans, as we need to work directly on it.
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			// The WithDefauls rule described for properties applies the same way to the starting
			// attachment rows.
			if (!model.WithDefauls.GetValueOrDefault())
			{
				foreach (var childBean in attachmentsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Attachments.DelRowAtPos(childBean);
				}
            }
			// Each attachment line is appended at the end in model order, with the same handling
			// of the trailing blank row as for properties.
			model.Attachments.ForEach((attachments) =>
			{
				udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Attachments.Add();
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				}
				// Only path, file, date, business-partner and certificate fields are written.
				// Code, Object, LogInst and U_LineNum from the model line are ignored here.
				if (attachments.U_FullPath != null)
				{
					udo.Attachments.U_FullPath = attachments.U_FullPath;
				}
				if (attachments.U_AttPath != null)
				{
					udo.Attachments.U_AttPath = attachments.U_AttPath;
				}
				if (attachments.U_AttFileName != null)
				{
					udo.Attachments.U_AttFileName = attachments.U_AttFileName;
				}
				if (attachments.U_AttDate != null)
				{
					udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
				}
				if (attachments.U_BPCode != null)
				{
					udo.Attachments.U_BPCode = attachments.U_BPCode;
				}
				if (attachments.U_BPName != null)
				{
					udo.Attachments.U_BPName = attachments.U_BPName;
				}
				if (attachments.U_CertificateNo != null)
				{
					udo.Attachments.U_CertificateNo = attachments.U_CertificateNo;
				}
				if (attachments.U_CertificateDate != null)
				{
					udo.Attachments.U_CertificateDate = attachments.U_CertificateDate.Value;
				}
				UDFsToUdo(udo.Attachments, attachments, true);
			});
			// Returns the same udo instance, with the appended rows after any kept starting rows.
			return udo;
		}

		/// <summary>
		/// Does the same as FillNew but also writes fields that FillNew skips. They go through the
		/// string indexer and without a null check, so a null in the model is passed on as it is
		/// instead of being skipped.
		/// </summary>
		protected override IAdditionalBatchDetails FillNewExtended(IAdditionalBatchDetails udo, AdditionalBatchDetailsModel model)
		{
			// These seven header fields are set unconditionally and before the checked block, so a
			// null U_ItemCode or U_BaseEntry still reaches the object.
			udo["U_ItemCode"] = model.U_ItemCode;
			udo["U_SysNumber"] = model.U_SysNumber;

			udo["U_BaseEntry"] = model.U_BaseEntry;
			udo["U_BaseType"] = model.U_BaseType;

			udo["U_MnfDocEntry"] = model.U_MnfDocEntry;

			udo["U_DistNumber"] = model.U_DistNumber;

			udo["U_QCADate"] = model.U_QCADate;

			// From here the header follows the same null-skipping writes as FillNew.
			if (model.Code != null)
			{
				udo.Code = model.Code;
			}
			if (model.U_VndDate != null)
			{
				udo.U_VndDate = model.U_VndDate.Value;
			}
			if (model.U_ExpiryDate != null)
			{
				udo.U_ExpiryDate = model.U_ExpiryDate.Value;
			}
			if (model.U_ExpiryTime != null)
			{
				udo.U_ExpiryTime = model.U_ExpiryTime.Value;
			}
			if (model.U_ConsDate != null)
			{
				udo.U_ConsDate = model.U_ConsDate.Value;
			}
			if (model.U_LstInDate != null)
			{
				udo.U_LstInDate = model.U_LstInDate.Value;
			}
			if (model.U_InDate != null)
			{
				udo.U_InDate = model.U_InDate.Value;
			}
			if (model.U_NxtInDate != null)
			{
				udo.U_NxtInDate = model.U_NxtInDate.Value;
			}
			if (model.U_WExDate != null)
			{
				udo.U_WExDate = model.U_WExDate.Value;
			}
			if (model.U_WCoDate != null)
			{
				udo.U_WCoDate = model.U_WCoDate.Value;
			}
			if (model.U_MnfSerial != null)
			{
				udo.U_MnfSerial = model.U_MnfSerial;
			}
			if (model.U_SupNumber != null)
			{
				udo.U_SupNumber = model.U_SupNumber;
			}
			if (model.U_Revision != null)
			{
				udo.U_Revision = model.U_Revision;
			}
			if (model.U_RevisionDesc != null)
			{
				udo.U_RevisionDesc = model.U_RevisionDesc;
			}
			if (model.U_Status != null)
			{
				udo.U_Status = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)(model.U_Status.Value);
			}
			if (model.U_Notes != null)
			{
				udo.U_Notes = model.U_Notes;
			}
			if (model.U_AdmDate != null)
			{
				udo.U_AdmDate = model.U_AdmDate.Value;
			}
			if (model.U_LotNumber != null)
			{
				udo.U_LotNumber = model.U_LotNumber;
			}
			if (model.U_QCAction != null)
			{
				udo.U_QCAction = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCAction)(model.U_QCAction.Value);
			}
			if (model.U_QCStatus != null)
			{
				udo.U_QCStatus = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)(model.U_QCStatus.Value);
			}
			if (model.U_QCSDate != null)
			{
				udo.U_QCSDate = model.U_QCSDate.Value;
			}
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			if (model.U_BestBefDate != null)
			{
				udo.U_BestBefDate = model.U_BestBefDate.Value;
			}
			if (model.U_Origin != null)
			{
				udo.U_Origin = model.U_Origin;
			}
			// Runs after both the indexer writes and the typed writes, so any header field it also
			// writes ends with its value.
			UDFsToUdo(udo, model, true);
			if (model.Properties == null)
			{
				model.Properties = new System.Collections.Generic.List<AdditionalBatchDetailsProperties>();
			}
			// Remember all master beans, as we need to work directly on it.
			var propertiesMasterBean = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs;
			// The same WithDefauls rule as in FillNew: a null or false value clears every starting
			// property row.
			if (!model.WithDefauls.GetValueOrDefault())
			{
				foreach (var childBean in propertiesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Properties.DelRowAtPos(childBean);
				}
			}
			// Lines are appended in model order, with the same reuse of a blank trailing row as in
			// FillNew.
			model.Properties.ForEach((properties) =>
			{
				udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
				if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Properties.Add();
					udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
				}
				// Unlike FillNew, the row gets the model's U_LineNum, so the numbers from the
				// model are kept on the new rows. A 0 is written as 0.
				udo.Properties["U_LineNum"] = properties.U_LineNum;
				if (properties.U_PrpCode != null)
				{
					udo.Properties.U_PrpCode = properties.U_PrpCode;
				}
				if (properties.U_Expression != null)
				{
					udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
				}
				if (properties.U_RangeValueFrom != null)
				{
					udo.Properties.U_RangeValueFrom = properties.U_RangeValueFrom.Value;
				}
				if (properties.U_RangeValueTo != null)
				{
					udo.Properties.U_RangeValueTo = properties.U_RangeValueTo.Value;
				}
				if (properties.U_WordCode != null)
				{
					udo.Properties.U_WordCode = properties.U_WordCode;
				}
				if (properties.U_ActualValue != null)
				{
					udo.Properties.U_ActualValue = properties.U_ActualValue.Value;
				}
				if (properties.U_ActualWordValue != null)
				{
					udo.Properties.U_ActualWordValue = properties.U_ActualWordValue;
				}
				UDFsToUdo(udo.Properties, properties, true);
			});
			// A null or empty Attachments list adds no attachment rows, and the starting rows stay
			// only if WithDefauls is true.
			if (model.Attachments == null)
			{
				model.Attachments = new System.Collections.Generic.List<AdditionalBatchDetailsAttachments>();
			}
			// Remember all master beans, as we need to work directly on it.
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Highest positions are deleted first so that the lower positions stay valid during
			// the loop.
			if (!model.WithDefauls.GetValueOrDefault())
			{
				foreach (var childBean in attachmentsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Attachments.DelRowAtPos(childBean);
				}
			}
			// Each attachment line gets a row of its own at the end, so the ordering and reuse
			// rules are the same as for properties.
			model.Attachments.ForEach((attachments) =>
			{
				udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Attachments.Add();
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				}
				// Code, Object, LogInst and U_LineNum are copied through the indexer with no null
				// check, before the typed fields, so a null in the model is written as null.
				udo.Attachments["Code"] = attachments.Code;
				udo.Attachments["Object"] = attachments.Object;
				udo.Attachments["LogInst"] = attachments.LogInst;
				udo.Attachments["U_LineNum"] = attachments.U_LineNum;
				if (attachments.U_FullPath != null)
				{
					udo.Attachments.U_FullPath = attachments.U_FullPath;
				}
				if (attachments.U_AttPath != null)
				{
					udo.Attachments.U_AttPath = attachments.U_AttPath;
				}
				if (attachments.U_AttFileName != null)
				{
					udo.Attachments.U_AttFileName = attachments.U_AttFileName;
				}
				if (attachments.U_AttDate != null)
				{
					udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
				}
				if (attachments.U_BPCode != null)
				{
					udo.Attachments.U_BPCode = attachments.U_BPCode;
				}
				if (attachments.U_BPName != null)
				{
					udo.Attachments.U_BPName = attachments.U_BPName;
				}
				if (attachments.U_CertificateNo != null)
				{
					udo.Attachments.U_CertificateNo = attachments.U_CertificateNo;
				}
				if (attachments.U_CertificateDate != null)
				{
					udo.Attachments.U_CertificateDate = attachments.U_CertificateDate.Value;
				}
				// The user-defined fields are written last, onto the row the cursor still points
				// at.
				UDFsToUdo(udo.Attachments, attachments, true);
			});
			// Returns the same udo instance that was passed in.
			return udo;
		}
    }
}

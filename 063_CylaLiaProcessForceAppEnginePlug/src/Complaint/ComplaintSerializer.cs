/*
 * Maps a complaint document and its four child row collections (Reasons, Batches, SerialNumbers,
 * Attachments) to and from a plain Complaint model. ToModel reads the document and keeps only
 * child rows that report IsRowFilled(). Update writes the model onto an existing document in two
 * steps per collection: it first deletes rows the model no longer lists, then adds a row for each
 * U_LineNum of 0 and edits the matching row for every other value. FillNew and FillNewExtended
 * fill a new document, and clear its preexisting child rows unless WithDefauls is true.
 * FillNewExtended also writes system fields and child U_LineNum values through the string indexer,
 * so the model's own numbering is kept. Each child collection object stands for its current line:
 * after SetCurrentLine, setting a field on udo.Reasons (and the others) writes that row.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Complaint {
	/// <summary>
	/// Serializer for complaint documents, built on ProcessForceUdoBeanSerializer with the model
	/// type and the IComplaint document interface.
	/// </summary>
	public class ComplaintSerializer : ProcessForceUdoBeanSerializer<Models.Models.Complaint.Complaint, IComplaint> {

		/// <summary>
		/// Builds a new model from the document. Every header field is copied as it stands, with no
		/// null checks, so the model mirrors the document's current values.
		/// </summary>
		public override Models.Models.Complaint.Complaint ToModel(IComplaint udo) {
			var model = new Models.Models.Complaint.Complaint();

			model.DocEntry = udo.DocEntry;
			model.DocNum = udo.DocNum;
			model.Period = udo.Period;
			model.Instance = udo.Instance;
			model.Series = udo.Series;
			model.Object = udo.Object;
			model.LogInst = udo.LogInst;
			model.UserSign = udo.UserSign;
			model.Status = udo.Status;

			model.U_PFVersion = udo.U_PFVersion;
			model.U_PFDBVersion = udo.U_PFDBVersion;
			model.U_ComplaintNo = udo.U_ComplaintNo;
			model.U_ComplaintType = udo.U_ComplaintType;
			model.U_BpCode = udo.U_BpCode;
			model.U_BpContactCode = udo.U_BpContactCode;
			model.U_WhsCode = udo.U_WhsCode;
			model.U_PrjCode = udo.U_PrjCode;
			model.U_Status = udo.U_Status;
			model.U_Created = udo.U_Created;
			model.U_Started = udo.U_Started;
			model.U_OnHold = udo.U_OnHold;
			model.U_Closed = udo.U_Closed;
			model.U_ItemCode = udo.U_ItemCode;
			model.U_RevCode = udo.U_RevCode;
			model.U_TransType = udo.U_TransType;
			model.U_DocNo = udo.U_DocNo;
			model.U_TransRemarks = udo.U_TransRemarks;
			model.U_Quantity = udo.U_Quantity;
			model.U_Request = udo.U_Request;
			model.U_Delivery = udo.U_Delivery;
			model.U_Received = udo.U_Received;
			model.U_Inspection = udo.U_Inspection;
			model.U_ActionWhsCode = udo.U_ActionWhsCode;
			model.U_QualityTest = udo.U_QualityTest;
			model.U_QcTest = udo.U_QcTest;
			model.U_ProdRecall = udo.U_ProdRecall;
			model.U_ActionRemarks = udo.U_ActionRemarks;
			model.U_Notes = udo.U_Notes;
			model.U_Originator = udo.U_Originator;
			model.U_Owner = udo.U_Owner;
			model.U_OwnerNam = udo.U_OwnerNam;
			model.U_ConPerNam = udo.U_ConPerNam;
			model.U_OriginNam = udo.U_OriginNam;
			model.U_Footer = udo.U_Footer;
			model.U_Header = udo.U_Header;
			// UDFsToModel runs after the named fields and copies the remaining values the base
			// class handles onto the same model.
			UDFsToModel(udo, model);
			model.Reasons = new List<ComplaintReasons>();
			// Rows where IsRowFilled() is false are skipped, so empty placeholder rows never reach
			// the model. Reasons rows carry only U_ComplaintNo, U_RsnCode and U_LineNum; unlike
			// the other collections, no DocEntry, Object or LogInst is copied. Each model row is
			// added to the list before its fields are set, which works because the list holds a
			// reference to the same object.
			udo.Reasons.Where((udoReasons) => (udoReasons as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoReasons) => { var i = new Models.Models.Complaint.ComplaintReasons(); model.Reasons.Add(i); i.U_ComplaintNo = udoReasons.U_ComplaintNo; i.U_RsnCode = udoReasons.U_RsnCode; i.U_LineNum = udoReasons.U_LineNum; UDFsToModel(udoReasons, i); });
			model.Batches = new List<ComplaintBatches>();
			// Batches rows copy Object and LogInst but not DocEntry. U_LineNum is copied so that a
			// later Update can match the row back to the document.
			udo.Batches.Where((udoBatches) => (udoBatches as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoBatches) => { var i = new Models.Models.Complaint.ComplaintBatches(); model.Batches.Add(i); i.Object = udoBatches.Object; i.LogInst = udoBatches.LogInst; i.U_ComplaintNo = udoBatches.U_ComplaintNo; i.U_Batch = udoBatches.U_Batch; i.U_LineNum = udoBatches.U_LineNum; UDFsToModel(udoBatches, i); });
			model.SerialNumbers = new List<ComplaintSerialNumbers>();
			// SerialNumbers rows also carry DocEntry, along with U_SysNumber.
			udo.SerialNumbers.Where((udoSerialNumbers) => (udoSerialNumbers as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoSerialNumbers) => { var i = new Models.Models.Complaint.ComplaintSerialNumbers(); model.SerialNumbers.Add(i); i.DocEntry = udoSerialNumbers.DocEntry; i.Object = udoSerialNumbers.Object; i.LogInst = udoSerialNumbers.LogInst; i.U_ComplaintNo = udoSerialNumbers.U_ComplaintNo; i.U_SysNumber = udoSerialNumbers.U_SysNumber; i.U_LineNum = udoSerialNumbers.U_LineNum; UDFsToModel(udoSerialNumbers, i); });
			model.Attachments = new List<ComplaintAttachments>();
			// Attachments rows carry file path, name and date fields plus DocEntry, Object and
			// LogInst. They have no U_ComplaintNo.
			udo.Attachments.Where((udoAttachments) => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoAttachments) => { var i = new Models.Models.Complaint.ComplaintAttachments(); model.Attachments.Add(i); i.DocEntry = udoAttachments.DocEntry; i.Object = udoAttachments.Object; i.LogInst = udoAttachments.LogInst; i.U_Path = udoAttachments.U_Path; i.U_FullPath = udoAttachments.U_FullPath; i.U_FileName = udoAttachments.U_FileName; i.U_AttDate = udoAttachments.U_AttDate; i.U_LineNum = udoAttachments.U_LineNum; UDFsToModel(udoAttachments, i); });
			return model;
		}

		/// <summary>
		/// Applies the model to an existing document and returns the same document. A null string
		/// or an empty nullable in the model leaves the document field unchanged. U_Status and
		/// U_Created are the exceptions and are always assigned. DocEntry, DocNum and the other
		/// system fields are never written here.
		/// </summary>
		public override IComplaint Update(IComplaint udo, Models.Models.Complaint.Complaint model) {
			if (model.Series.HasValue)
				udo.Series = model.Series.Value;
			if (!(model.U_PFVersion is null))
				udo.U_PFVersion = model.U_PFVersion;
			if (!(model.U_PFDBVersion is null))
				udo.U_PFDBVersion = model.U_PFDBVersion;
			if (model.U_ComplaintNo.HasValue)
				udo.U_ComplaintNo = model.U_ComplaintNo.Value;
			if (!(model.U_ComplaintType is null))
				udo.U_ComplaintType = model.U_ComplaintType;
			if (!(model.U_BpCode is null))
				udo.U_BpCode = model.U_BpCode;
			if (model.U_BpContactCode.HasValue)
				udo.U_BpContactCode = model.U_BpContactCode.Value;
			if (!(model.U_WhsCode is null))
				udo.U_WhsCode = model.U_WhsCode;
			if (!(model.U_PrjCode is null))
				udo.U_PrjCode = model.U_PrjCode;
			udo.U_Status = model.U_Status;
			udo.U_Created = model.U_Created;
			if (model.U_Started.HasValue)
				udo.U_Started = model.U_Started.Value;
			if (model.U_OnHold.HasValue)
				udo.U_OnHold = model.U_OnHold.Value;
			if (model.U_Closed.HasValue)
				udo.U_Closed = model.U_Closed.Value;
			if (!(model.U_ItemCode is null))
				udo.U_ItemCode = model.U_ItemCode;
			if (!(model.U_RevCode is null))
				udo.U_RevCode = model.U_RevCode;
			if (!(model.U_TransType is null))
				udo.U_TransType = model.U_TransType;
			if (!(model.U_DocNo is null))
				udo.U_DocNo = model.U_DocNo;
			if (!(model.U_TransRemarks is null))
				udo.U_TransRemarks = model.U_TransRemarks;
			if (model.U_Quantity.HasValue)
				udo.U_Quantity = (double)model.U_Quantity.Value;
			if (model.U_Request.HasValue)
				udo.U_Request = model.U_Request.Value;
			if (model.U_Delivery.HasValue)
				udo.U_Delivery = model.U_Delivery.Value;
			if (model.U_Received.HasValue)
				udo.U_Received = model.U_Received.Value;
			if (model.U_Inspection.HasValue)
				udo.U_Inspection = model.U_Inspection.Value;
			if (!(model.U_ActionWhsCode is null))
				udo.U_ActionWhsCode = model.U_ActionWhsCode;
			if (!(model.U_QualityTest is null))
				udo.U_QualityTest = model.U_QualityTest;
			if (!(model.U_QcTest is null))
				udo.U_QcTest = model.U_QcTest;
			if (!(model.U_ProdRecall is null))
				udo.U_ProdRecall = model.U_ProdRecall;
			if (!(model.U_ActionRemarks is null))
				udo.U_ActionRemarks = model.U_ActionRemarks;
			if (!(model.U_Notes is null))
				udo.U_Notes = model.U_Notes;
			if (model.U_Originator.HasValue)
				udo.U_Originator = model.U_Originator.Value;
			if (model.U_Owner.HasValue)
				udo.U_Owner = model.U_Owner.Value;
			if (!(model.U_OwnerNam is null))
				udo.U_OwnerNam = model.U_OwnerNam;
			if (!(model.U_ConPerNam is null))
				udo.U_ConPerNam = model.U_ConPerNam;
			if (!(model.U_OriginNam is null))
				udo.U_OriginNam = model.U_OriginNam;
			if (!(model.U_Footer is null))
				udo.U_Footer = model.U_Footer;
			if (!(model.U_Header is null))
				udo.U_Header = model.U_Header;
			// Writes the header's extra fields after the named ones; the base class handles
			// UDFsToUdo.
			UDFsToUdo(udo, model, true);
			// A null list counts as an empty one, so the deletion step below then removes every
			// existing Reasons row.
			if (model.Reasons == null)
				model.Reasons = new List<ComplaintReasons>();
			// Enumerates the existing Reasons rows as child beans. The same enumeration is used
			// both to choose rows for deletion and, below, to look up rows by U_LineNum.
			var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
			foreach (var idx in reasonsMasterBean.Where((childBean) => !model.Reasons.Any((reasons) => (childBean as IComplaintReasons).U_LineNum == reasons.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
				udo.Reasons.DelRowAtPos(idx);
			model.Reasons.ForEach((reasons) => {
				IComplaintReasons udoReasons = null;
				// U_LineNum 0 marks a new row. The code moves to the last row and reuses it if it
				// is empty; otherwise it appends a row and moves onto it. The collection object is
				// then used as that row.
				if (reasons.U_LineNum == 0) {
					udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
					if ((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled()) {
						udo.Reasons.Add();
						udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
					}
					udoReasons = udo.Reasons;
				}
				else {
					udoReasons = reasonsMasterBean.FirstOrDefault((childBean) => (childBean as IComplaintReasons).U_LineNum == reasons.U_LineNum) as IComplaintReasons;
					if (udoReasons is null)
						throw new NotFoundException($"{nameof(CylaLia) }.{nameof(ProcessForce) }.{nameof(API) }.{nameof(API.Documents) }.{nameof(API.Documents.QualityControl) }.{nameof(API.Documents.QualityControl.Complaint) }.{nameof(IComplaintReasons) }.{nameof(IComplaintReasons.U_LineNum) }", string.Format("{0}", reasons.U_LineNum));
				}
				// Only present values are written. U_LineNum itself is never assigned in Update,
				// so new rows get their number outside this method.
				if (reasons.U_ComplaintNo.HasValue)
					udoReasons.U_ComplaintNo = reasons.U_ComplaintNo.Value;
				if (!(reasons.U_RsnCode is null))
					udoReasons.U_RsnCode = reasons.U_RsnCode;
				UDFsToUdo(udoReasons, reasons, true);
			});
			// Batches follow the same delete-then-add-or-edit steps as Reasons. Object and LogInst
			// from the model are not written in this method.
			if (model.Batches == null)
				model.Batches = new List<ComplaintBatches>();
			var batchesMasterBean = (udo.Batches as IAdvancedUDOChildBean).IMasterBean.Childs;
			// The rule is the same as for Reasons: rows absent from the model or not filled are
			// removed, highest position first.
			foreach (var idx in batchesMasterBean.Where((childBean) => !model.Batches.Any((batches) => (childBean as IComplaintBatches).U_LineNum == batches.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
				udo.Batches.DelRowAtPos(idx);
			model.Batches.ForEach((batches) => {
				IComplaintBatches udoBatches = null;
				// A zero line number appends a batch row, or reuses an empty last row.
				if (batches.U_LineNum == 0) {
					udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
					if ((udo.Batches as IAdvancedUDOChildBean).IsRowFilled()) {
						udo.Batches.Add();
						udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
					}
					udoBatches = udo.Batches;
				}
				else {
					// A nonzero line number must already exist among the batch rows, or
					// NotFoundException names IComplaintBatches.U_LineNum and gives the number.
					udoBatches = batchesMasterBean.FirstOrDefault((childBean) => (childBean as IComplaintBatches).U_LineNum == batches.U_LineNum) as IComplaintBatches;
					if (udoBatches is null)
						throw new NotFoundException($"{nameof(CylaLia) }.{nameof(ProcessForce) }.{nameof(API) }.{nameof(API.Documents) }.{nameof(API.Documents.QualityControl) }.{nameof(API.Documents.QualityControl.Complaint) }.{nameof(IComplaintBatches) }.{nameof(IComplaintBatches.U_LineNum) }", string.Format("{0}", batches.U_LineNum));
				}
				if (batches.U_ComplaintNo.HasValue)
					udoBatches.U_ComplaintNo = batches.U_ComplaintNo.Value;
				if (!(batches.U_Batch is null))
					udoBatches.U_Batch = batches.U_Batch;
				UDFsToUdo(udoBatches, batches, true);
			});
			// SerialNumbers repeat the same pattern. Only U_ComplaintNo, U_SysNumber and the
			// fields handled by UDFsToUdo are written to each row.
			if (model.SerialNumbers == null)
				model.SerialNumbers = new List<ComplaintSerialNumbers>();
			var serialNumbersMasterBean = (udo.SerialNumbers as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Serial rows missing from the model or not filled are deleted in descending position
			// order.
			foreach (var idx in serialNumbersMasterBean.Where((childBean) => !model.SerialNumbers.Any((serialNumbers) => (childBean as IComplaintSerialNumbers).U_LineNum == serialNumbers.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
				udo.SerialNumbers.DelRowAtPos(idx);
			model.SerialNumbers.ForEach((serialNumbers) => {
				IComplaintSerialNumbers udoSerialNumbers = null;
				if (serialNumbers.U_LineNum == 0) {
					udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
					if ((udo.SerialNumbers as IAdvancedUDOChildBean).IsRowFilled()) {
						udo.SerialNumbers.Add();
						udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
					}
					udoSerialNumbers = udo.SerialNumbers;
				}
				else {
					// An unmatched nonzero serial line number raises NotFoundException for
					// IComplaintSerialNumbers.U_LineNum.
					udoSerialNumbers = serialNumbersMasterBean.FirstOrDefault((childBean) => (childBean as IComplaintSerialNumbers).U_LineNum == serialNumbers.U_LineNum) as IComplaintSerialNumbers;
					if (udoSerialNumbers is null)
						throw new NotFoundException($"{nameof(CylaLia) }.{nameof(ProcessForce) }.{nameof(API) }.{nameof(API.Documents) }.{nameof(API.Documents.QualityControl) }.{nameof(API.Documents.QualityControl.Complaint) }.{nameof(IComplaintSerialNumbers) }.{nameof(IComplaintSerialNumbers.U_LineNum) }", string.Format("{0}", serialNumbers.U_LineNum));
				}
				if (serialNumbers.U_ComplaintNo.HasValue)
					udoSerialNumbers.U_ComplaintNo = serialNumbers.U_ComplaintNo.Value;
				if (serialNumbers.U_SysNumber.HasValue)
					udoSerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
				UDFsToUdo(udoSerialNumbers, serialNumbers, true);
			});
			// Attachments use the same delete-then-add-or-edit steps. Path, full path, file name
			// and date are written only when the model supplies them.
			if (model.Attachments == null)
				model.Attachments = new List<ComplaintAttachments>();
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Attachment rows missing from the model or not filled are removed, highest position
			// first.
			foreach (var idx in attachmentsMasterBean.Where((childBean) => !model.Attachments.Any((attachments) => (childBean as IComplaintAttachments).U_LineNum == attachments.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
				udo.Attachments.DelRowAtPos(idx);
			model.Attachments.ForEach((attachments) => {
				IComplaintAttachments udoAttachments = null;
				if (attachments.U_LineNum == 0) {
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled()) {
						udo.Attachments.Add();
						udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
					}
					udoAttachments = udo.Attachments;
				}
				else {
					// An unmatched nonzero attachment line number raises NotFoundException for
					// IComplaintAttachments.U_LineNum.
					udoAttachments = attachmentsMasterBean.FirstOrDefault((childBean) => (childBean as IComplaintAttachments).U_LineNum == attachments.U_LineNum) as IComplaintAttachments;
					if (udoAttachments is null)
						throw new NotFoundException($"{nameof(CylaLia) }.{nameof(ProcessForce) }.{nameof(API) }.{nameof(API.Documents) }.{nameof(API.Documents.QualityControl) }.{nameof(API.Documents.QualityControl.Complaint) }.{nameof(IComplaintAttachments) }.{nameof(IComplaintAttachments.U_LineNum) }", string.Format("{0}", attachments.U_LineNum));
				}
				if (!(attachments.U_Path is null))
					udoAttachments.U_Path = attachments.U_Path;
				if (!(attachments.U_FullPath is null))
					udoAttachments.U_FullPath = attachments.U_FullPath;
				if (!(attachments.U_FileName is null))
					udoAttachments.U_FileName = attachments.U_FileName;
				if (attachments.U_AttDate.HasValue)
					udoAttachments.U_AttDate = attachments.U_AttDate.Value;
				UDFsToUdo(udoAttachments, attachments, true);
			});
			return udo;
		}

		/// <summary>
		/// Fills a new document. Header fields are written exactly as in Update. For child rows no
		/// matching by line number takes place: every model row is appended in list order, whatever
		/// its U_LineNum.
		/// </summary>
		public override IComplaint FillNew(IComplaint udo, Models.Models.Complaint.Complaint model) {
			if (model.Series.HasValue)
				udo.Series = model.Series.Value;
			if (!(model.U_PFVersion is null))
				udo.U_PFVersion = model.U_PFVersion;
			if (!(model.U_PFDBVersion is null))
				udo.U_PFDBVersion = model.U_PFDBVersion;
			if (model.U_ComplaintNo.HasValue)
				udo.U_ComplaintNo = model.U_ComplaintNo.Value;
			if (!(model.U_ComplaintType is null))
				udo.U_ComplaintType = model.U_ComplaintType;
			if (!(model.U_BpCode is null))
				udo.U_BpCode = model.U_BpCode;
			if (model.U_BpContactCode.HasValue)
				udo.U_BpContactCode = model.U_BpContactCode.Value;
			if (!(model.U_WhsCode is null))
				udo.U_WhsCode = model.U_WhsCode;
			if (!(model.U_PrjCode is null))
				udo.U_PrjCode = model.U_PrjCode;
			udo.U_Status = model.U_Status;
			udo.U_Created = model.U_Created;
			if (model.U_Started.HasValue)
				udo.U_Started = model.U_Started.Value;
			if (model.U_OnHold.HasValue)
				udo.U_OnHold = model.U_OnHold.Value;
			if (model.U_Closed.HasValue)
				udo.U_Closed = model.U_Closed.Value;
			if (!(model.U_ItemCode is null))
				udo.U_ItemCode = model.U_ItemCode;
			if (!(model.U_RevCode is null))
				udo.U_RevCode = model.U_RevCode;
			if (!(model.U_TransType is null))
				udo.U_TransType = model.U_TransType;
			if (!(model.U_DocNo is null))
				udo.U_DocNo = model.U_DocNo;
			if (!(model.U_TransRemarks is null))
				udo.U_TransRemarks = model.U_TransRemarks;
			if (model.U_Quantity.HasValue)
				udo.U_Quantity = (double)model.U_Quantity.Value;
			if (model.U_Request.HasValue)
				udo.U_Request = model.U_Request.Value;
			if (model.U_Delivery.HasValue)
				udo.U_Delivery = model.U_Delivery.Value;
			if (model.U_Received.HasValue)
				udo.U_Received = model.U_Received.Value;
			if (model.U_Inspection.HasValue)
				udo.U_Inspection = model.U_Inspection.Value;
			if (!(model.U_ActionWhsCode is null))
				udo.U_ActionWhsCode = model.U_ActionWhsCode;
			if (!(model.U_QualityTest is null))
				udo.U_QualityTest = model.U_QualityTest;
			if (!(model.U_QcTest is null))
				udo.U_QcTest = model.U_QcTest;
			if (!(model.U_ProdRecall is null))
				udo.U_ProdRecall = model.U_ProdRecall;
			if (!(model.U_ActionRemarks is null))
				udo.U_ActionRemarks = model.U_ActionRemarks;
			if (!(model.U_Notes is null))
				udo.U_Notes = model.U_Notes;
			if (model.U_Originator.HasValue)
				udo.U_Originator = model.U_Originator.Value;
			if (model.U_Owner.HasValue)
				udo.U_Owner = model.U_Owner.Value;
			if (!(model.U_OwnerNam is null))
				udo.U_OwnerNam = model.U_OwnerNam;
			if (!(model.U_ConPerNam is null))
				udo.U_ConPerNam = model.U_ConPerNam;
			if (!(model.U_OriginNam is null))
				udo.U_OriginNam = model.U_OriginNam;
			if (!(model.U_Footer is null))
				udo.U_Footer = model.U_Footer;
			if (!(model.U_Header is null))
				udo.U_Header = model.U_Header;
			UDFsToUdo(udo, model, true);
			if (model.Reasons == null)
				model.Reasons = new List<ComplaintReasons>();
			// WithDefauls must hold a value, because .Value on an empty nullable throws
			// InvalidOperationException. When it is false, every row already in the collection is
			// deleted, highest position first. When it is true, those rows stay and the model rows
			// follow them.
			var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in reasonsMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.Reasons.DelRowAtPos(idx);
			// When the last row is not filled it receives this model row instead of a new one. For
			// example, with WithDefauls true and one empty default row, the first model row fills
			// it and the second is appended. U_LineNum is not written, so the numbering of the
			// model rows is dropped here.
			model.Reasons.ForEach((reasons) => {
				udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
				if ((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.Reasons.Add();
					udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
				}
				if (reasons.U_ComplaintNo.HasValue)
					udo.Reasons.U_ComplaintNo = reasons.U_ComplaintNo.Value;
				if (!(reasons.U_RsnCode is null))
					udo.Reasons.U_RsnCode = reasons.U_RsnCode;
				UDFsToUdo(udo.Reasons, reasons, true);
			});
			if (model.Batches == null)
				model.Batches = new List<ComplaintBatches>();
			// Batches are cleared or kept by the same WithDefauls rule before the model rows are
			// appended.
			var batchesMasterBean = (udo.Batches as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in batchesMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.Batches.DelRowAtPos(idx);
			// Each batch row is appended or fills an empty last row. Object, LogInst and U_LineNum
			// from the model are not copied in this method.
			model.Batches.ForEach((batches) => {
				udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
				if ((udo.Batches as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.Batches.Add();
					udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
				}
				if (batches.U_ComplaintNo.HasValue)
					udo.Batches.U_ComplaintNo = batches.U_ComplaintNo.Value;
				if (!(batches.U_Batch is null))
					udo.Batches.U_Batch = batches.U_Batch;
				UDFsToUdo(udo.Batches, batches, true);
			});
			if (model.SerialNumbers == null)
				model.SerialNumbers = new List<ComplaintSerialNumbers>();
			// SerialNumbers are cleared or kept by WithDefauls, then appended one row per model
			// entry.
			var serialNumbersMasterBean = (udo.SerialNumbers as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in serialNumbersMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.SerialNumbers.DelRowAtPos(idx);
			model.SerialNumbers.ForEach((serialNumbers) => {
				udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
				if ((udo.SerialNumbers as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.SerialNumbers.Add();
					udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
				}
				if (serialNumbers.U_ComplaintNo.HasValue)
					udo.SerialNumbers.U_ComplaintNo = serialNumbers.U_ComplaintNo.Value;
				if (serialNumbers.U_SysNumber.HasValue)
					udo.SerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
				UDFsToUdo(udo.SerialNumbers, serialNumbers, true);
			});
			if (model.Attachments == null)
				model.Attachments = new List<ComplaintAttachments>();
			// Attachments are cleared or kept by WithDefauls, then appended one row per model
			// entry, with only present path, name and date values written.
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in attachmentsMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.Attachments.DelRowAtPos(idx);
			model.Attachments.ForEach((attachments) => {
				udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.Attachments.Add();
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				}
				if (!(attachments.U_Path is null))
					udo.Attachments.U_Path = attachments.U_Path;
				if (!(attachments.U_FullPath is null))
					udo.Attachments.U_FullPath = attachments.U_FullPath;
				if (!(attachments.U_FileName is null))
					udo.Attachments.U_FileName = attachments.U_FileName;
				if (attachments.U_AttDate.HasValue)
					udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
				UDFsToUdo(udo.Attachments, attachments, true);
			});
			return udo;
		}

		/// <summary>
		/// Does what FillNew does, but also writes system fields through the string indexer, with
		/// no presence check. These are the header's DocEntry, DocNum, Period, Instance, Object,
		/// LogInst, UserSign and Status, and each child row's U_LineNum and other row keys. The
		/// document then keeps the numbers the model carries instead of receiving fresh ones.
		/// </summary>
		protected override IComplaint FillNewExtended(IComplaint udo, Models.Models.Complaint.Complaint model) {
			udo["DocEntry"] = model.DocEntry;
			udo["DocNum"] = model.DocNum;
			udo["Period"] = model.Period;
			udo["Instance"] = model.Instance;
			udo["Object"] = model.Object;
			udo["LogInst"] = model.LogInst;
			udo["UserSign"] = model.UserSign;
			udo["Status"] = model.Status;
			// Series goes through its typed setter and only when present, just as in FillNew, even
			// though the other system fields above were written unconditionally.
			if (model.Series.HasValue)
				udo.Series = model.Series.Value;
			if (!(model.U_PFVersion is null))
				udo.U_PFVersion = model.U_PFVersion;
			if (!(model.U_PFDBVersion is null))
				udo.U_PFDBVersion = model.U_PFDBVersion;
			if (model.U_ComplaintNo.HasValue)
				udo.U_ComplaintNo = model.U_ComplaintNo.Value;
			if (!(model.U_ComplaintType is null))
				udo.U_ComplaintType = model.U_ComplaintType;
			if (!(model.U_BpCode is null))
				udo.U_BpCode = model.U_BpCode;
			if (model.U_BpContactCode.HasValue)
				udo.U_BpContactCode = model.U_BpContactCode.Value;
			if (!(model.U_WhsCode is null))
				udo.U_WhsCode = model.U_WhsCode;
			if (!(model.U_PrjCode is null))
				udo.U_PrjCode = model.U_PrjCode;
			udo.U_Status = model.U_Status;
			udo.U_Created = model.U_Created;
			if (model.U_Started.HasValue)
				udo.U_Started = model.U_Started.Value;
			if (model.U_OnHold.HasValue)
				udo.U_OnHold = model.U_OnHold.Value;
			if (model.U_Closed.HasValue)
				udo.U_Closed = model.U_Closed.Value;
			if (!(model.U_ItemCode is null))
				udo.U_ItemCode = model.U_ItemCode;
			if (!(model.U_RevCode is null))
				udo.U_RevCode = model.U_RevCode;
			if (!(model.U_TransType is null))
				udo.U_TransType = model.U_TransType;
			if (!(model.U_DocNo is null))
				udo.U_DocNo = model.U_DocNo;
			if (!(model.U_TransRemarks is null))
				udo.U_TransRemarks = model.U_TransRemarks;
			if (model.U_Quantity.HasValue)
				udo.U_Quantity = (double)model.U_Quantity.Value;
			if (model.U_Request.HasValue)
				udo.U_Request = model.U_Request.Value;
			if (model.U_Delivery.HasValue)
				udo.U_Delivery = model.U_Delivery.Value;
			if (model.U_Received.HasValue)
				udo.U_Received = model.U_Received.Value;
			if (model.U_Inspection.HasValue)
				udo.U_Inspection = model.U_Inspection.Value;
			if (!(model.U_ActionWhsCode is null))
				udo.U_ActionWhsCode = model.U_ActionWhsCode;
			if (!(model.U_QualityTest is null))
				udo.U_QualityTest = model.U_QualityTest;
			if (!(model.U_QcTest is null))
				udo.U_QcTest = model.U_QcTest;
			if (!(model.U_ProdRecall is null))
				udo.U_ProdRecall = model.U_ProdRecall;
			if (!(model.U_ActionRemarks is null))
				udo.U_ActionRemarks = model.U_ActionRemarks;
			if (!(model.U_Notes is null))
				udo.U_Notes = model.U_Notes;
			if (model.U_Originator.HasValue)
				udo.U_Originator = model.U_Originator.Value;
			if (model.U_Owner.HasValue)
				udo.U_Owner = model.U_Owner.Value;
			if (!(model.U_OwnerNam is null))
				udo.U_OwnerNam = model.U_OwnerNam;
			if (!(model.U_ConPerNam is null))
				udo.U_ConPerNam = model.U_ConPerNam;
			if (!(model.U_OriginNam is null))
				udo.U_OriginNam = model.U_OriginNam;
			if (!(model.U_Footer is null))
				udo.U_Footer = model.U_Footer;
			if (!(model.U_Header is null))
				udo.U_Header = model.U_Header;
			UDFsToUdo(udo, model, true);
			if (model.Reasons == null)
				model.Reasons = new List<ComplaintReasons>();
			// Reasons rows are cleared unless WithDefauls is true; this requires WithDefauls to
			// have a value.
			var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in reasonsMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.Reasons.DelRowAtPos(idx);
			model.Reasons.ForEach((reasons) => {
				udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
				if ((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.Reasons.Add();
					udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
				}
				// Writing U_LineNum through the indexer keeps the model's line number on the
				// appended row. For example, a model row with U_LineNum 3 produces a document row
				// numbered 3, not the next free number.
				udo.Reasons["U_LineNum"] = reasons.U_LineNum;
				if (reasons.U_ComplaintNo.HasValue)
					udo.Reasons.U_ComplaintNo = reasons.U_ComplaintNo.Value;
				if (!(reasons.U_RsnCode is null))
					udo.Reasons.U_RsnCode = reasons.U_RsnCode;
				UDFsToUdo(udo.Reasons, reasons, true);
			});
			if (model.Batches == null)
				model.Batches = new List<ComplaintBatches>();
			// Batches rows are cleared unless WithDefauls is true, then appended one per model
			// entry.
			var batchesMasterBean = (udo.Batches as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in batchesMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.Batches.DelRowAtPos(idx);
			model.Batches.ForEach((batches) => {
				udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
				if ((udo.Batches as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.Batches.Add();
					udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
				}
				// Object, LogInst and U_LineNum are written through the indexer, the same batch
				// fields that ToModel reads. DocEntry is not among them.
				udo.Batches["Object"] = batches.Object;
				udo.Batches["LogInst"] = batches.LogInst;
				udo.Batches["U_LineNum"] = batches.U_LineNum;
				if (batches.U_ComplaintNo.HasValue)
					udo.Batches.U_ComplaintNo = batches.U_ComplaintNo.Value;
				if (!(batches.U_Batch is null))
					udo.Batches.U_Batch = batches.U_Batch;
				UDFsToUdo(udo.Batches, batches, true);
			});
			if (model.SerialNumbers == null)
				model.SerialNumbers = new List<ComplaintSerialNumbers>();
			// SerialNumbers rows are cleared unless WithDefauls is true, then appended one per
			// model entry.
			var serialNumbersMasterBean = (udo.SerialNumbers as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in serialNumbersMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.SerialNumbers.DelRowAtPos(idx);
			model.SerialNumbers.ForEach((serialNumbers) => {
				udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
				if ((udo.SerialNumbers as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.SerialNumbers.Add();
					udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
				}
				// DocEntry, Object, LogInst and U_LineNum are written through the indexer,
				// matching the serial fields that ToModel reads.
				udo.SerialNumbers["DocEntry"] = serialNumbers.DocEntry;
				udo.SerialNumbers["Object"] = serialNumbers.Object;
				udo.SerialNumbers["LogInst"] = serialNumbers.LogInst;
				udo.SerialNumbers["U_LineNum"] = serialNumbers.U_LineNum;
				if (serialNumbers.U_ComplaintNo.HasValue)
					udo.SerialNumbers.U_ComplaintNo = serialNumbers.U_ComplaintNo.Value;
				if (serialNumbers.U_SysNumber.HasValue)
					udo.SerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
				UDFsToUdo(udo.SerialNumbers, serialNumbers, true);
			});
			if (model.Attachments == null)
				model.Attachments = new List<ComplaintAttachments>();
			// Attachments rows are cleared unless WithDefauls is true, then appended one per model
			// entry.
			var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
				foreach (var idx in attachmentsMasterBean.Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending((i) => i))
					udo.Attachments.DelRowAtPos(idx);
			model.Attachments.ForEach((attachments) => {
				udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled()) {
					udo.Attachments.Add();
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				}
				// The attachment keys DocEntry, Object, LogInst and U_LineNum are written through
				// the indexer before the optional path, name and date fields.
				udo.Attachments["DocEntry"] = attachments.DocEntry;
				udo.Attachments["Object"] = attachments.Object;
				udo.Attachments["LogInst"] = attachments.LogInst;
				udo.Attachments["U_LineNum"] = attachments.U_LineNum;
				if (!(attachments.U_Path is null))
					udo.Attachments.U_Path = attachments.U_Path;
				if (!(attachments.U_FullPath is null))
					udo.Attachments.U_FullPath = attachments.U_FullPath;
				if (!(attachments.U_FileName is null))
					udo.Attachments.U_FileName = attachments.U_FileName;
				if (attachments.U_AttDate.HasValue)
					udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
				UDFsToUdo(udo.Attachments, attachments, true);
			});
			return udo;
		}
	}
}

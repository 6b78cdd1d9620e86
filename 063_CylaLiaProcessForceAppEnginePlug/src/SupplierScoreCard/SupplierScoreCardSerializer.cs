using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SupplierScoreCard
{
    /// <summary>
    /// Maps the SupplierScoreCard object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class SupplierScoreCardSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCard, ISupplierScoreCard>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCard ToModel(ISupplierScoreCard udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCard();
            model.Code = udo.Code;
            model.U_BpCode = udo.U_BpCode;
            model.U_NoOfDaysEarly = udo.U_NoOfDaysEarly;
            model.U_NoOfDaysLate = udo.U_NoOfDaysLate;
            model.U_QuantityOver = udo.U_QuantityOver;
            model.U_QuantityUnder = udo.U_QuantityUnder;
            model.U_Notes = udo.U_Notes;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var attachmentsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SupplierScoreCard.SupplierScoreCardAttachmentsSerializer();
            model.Attachments = udo.Attachments.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => attachmentsSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override ISupplierScoreCard Update(ISupplierScoreCard udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCard model)
        {
            if (model.U_BpCode != null) udo.U_BpCode = model.U_BpCode;
            if (model.U_NoOfDaysEarly != null) udo.U_NoOfDaysEarly = model.U_NoOfDaysEarly.Value;
            if (model.U_NoOfDaysLate != null) udo.U_NoOfDaysLate = model.U_NoOfDaysLate.Value;
            if (model.U_QuantityOver != null) udo.U_QuantityOver = model.U_QuantityOver.Value;
            if (model.U_QuantityUnder != null) udo.U_QuantityUnder = model.U_QuantityUnder.Value;
            if (model.U_Notes != null) udo.U_Notes = model.U_Notes;
            UDFsToUdo(udo, model, true);

            if (model.Attachments == null) model.Attachments = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCardAttachments>();
            var attachmentsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SupplierScoreCard.SupplierScoreCardAttachmentsSerializer();
            var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in attachmentsMasterBean.Where(row => !model.Attachments.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Attachments.DelRowAtPos(position);
            model.Attachments.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = attachmentsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard.ISupplierScoreCardAttachments).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Attachments.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    attachmentsSerializer.Update(udo.Attachments, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }
                attachmentsSerializer.FillNew(udo.Attachments, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override ISupplierScoreCard FillNew(ISupplierScoreCard udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCard model)
        {
            if (model.U_BpCode != null) udo.U_BpCode = model.U_BpCode;
            if (model.U_NoOfDaysEarly != null) udo.U_NoOfDaysEarly = model.U_NoOfDaysEarly.Value;
            if (model.U_NoOfDaysLate != null) udo.U_NoOfDaysLate = model.U_NoOfDaysLate.Value;
            if (model.U_QuantityOver != null) udo.U_QuantityOver = model.U_QuantityOver.Value;
            if (model.U_QuantityUnder != null) udo.U_QuantityUnder = model.U_QuantityUnder.Value;
            if (model.U_Notes != null) udo.U_Notes = model.U_Notes;
            UDFsToUdo(udo, model, true);

            if (model.Attachments == null) model.Attachments = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard.SupplierScoreCardAttachments>();
            var attachmentsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SupplierScoreCard.SupplierScoreCardAttachmentsSerializer();
            var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Attachments.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }
                attachmentsSerializer.FillNew(udo.Attachments, line);
            });
            return udo;
        }
    }
}

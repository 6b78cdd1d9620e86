/*
 * Storage contract for barcode decoders and their assignments. Add and Update return a string.
 * Lookups by code exist for both decoders and assignments. Assignments can be filtered by
 * transaction and form id. GetAssignedDecoder selects a decoder by workflow, step and user.
 * GetCurrentDecoder selects one from a business item, transaction and form id.
 */
using CylaLia.WMS.API.Barcoder;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public interface IBarcodeDecoderRepository
    {
        List<BarcodeDecoderHeader> GetAll();
        BarcodeDecoderHeader GetByCode(string code);        
        string Add(BarcodeDecoderHeader  decoder);
        string Update(BarcodeDecoderHeader decoder);
        void Remove(BarcodeDecoderHeader decoder);
        List<BarcodeDecoderAssignment> GetAssignments(string transactionFilter, string formIdFilter);
        BarcodeDecoderHeader GetAssignedDecoder(string workflowID, string stepName, string user);
        string AddAssignment(BarcodeDecoderAssignment assignment);
        string UpdateAssignment(BarcodeDecoderAssignment assignment);
        void RemoveAssignment(BarcodeDecoderAssignment  assignment);
        CurrentDecoderPlaceholder GetCurrentDecoder(WebAPI.Model.BusinessItem.BusinessItem value, string wMSTransaction, string wMSFormId);
        BarcodeDecoderAssignment GetAssignmentByCode(string code);
    }
}

/*
 * Chooses the decoder used for a scan. It asks the repository for the decoder assigned to the
 * scan's business item, transaction and form. If none is assigned, it returns the current decoder
 * unchanged. Otherwise it runs that decoder's rules on the raw scan, with the current decoder used
 * for trimming and GS1 parsing, and turns the results into a new legacy decoder.
 */
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.Barcode.Decoder;
using CylaLia.WMS.API.Barcoder;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public class BarcoderSelector
    {
        public static BarcodeDecoder SelectBarcoder(BarcodeDecoder currentDecoder, ScannerPlaceholder scannerData, string token, bool isHana)
        {
            BarcoderService barcoderService = new BarcoderService(new BarcodeDecoderRepository(token, isHana), currentDecoder);
            var businessItem = scannerData.BusinessItem;

            // When the scan carries no business item, the placeholder's item at index 1 is used,
            // but only when the list holds more than one entry.
            if (businessItem == null && scannerData.PlaceHolder != null && scannerData.PlaceHolder.BusinessItems != null && scannerData.PlaceHolder.BusinessItems.Count > 1)
            {
                businessItem = scannerData.PlaceHolder.BusinessItems[1];
            }

            CurrentDecoderPlaceholder currentDecoderPlaceholder = barcoderService.GetCurrentDecoder(businessItem, scannerData.ScannerData.WMSTransaction.ToString(), scannerData.ScannerData.WMSFormId);
            if (currentDecoderPlaceholder == null || currentDecoderPlaceholder.Decoder == null)
            {
                //no new decoder - returning to old one
                return currentDecoder;
            }
            // The current decoder is passed in as LegacyDecoder, so its start and end characters
            // are trimmed and GS1 parsing is possible.
            BarcodeCalculationResult newResult = barcoderService.Calculate(currentDecoderPlaceholder.Decoder, scannerData.ScannerData.RawDataString, businessItem);

            BarcoderFactory factory = new BarcoderFactory();
            return factory.Create(newResult.Results);
        }
    }
}

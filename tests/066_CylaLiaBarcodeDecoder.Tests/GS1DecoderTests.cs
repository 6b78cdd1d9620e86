using System;
using System.Collections.Generic;
using CylaLia.Barcode.Decoder;
using CylaLia.Barcode.Decoder.GS1;
using Xunit;

namespace CylaLia.Barcode.Decoder.Tests
{
    public class GS1DecoderTests
    {
        /// <summary>
        /// Framing characters in the order the decoder's constructor takes them: start, end and
        /// group separator.
        /// </summary>
        private const char Stx = (char)2, Etx = (char)3, Gs = (char)29;

        private static string Scan(string body) => Stx + body + Etx;

        [Fact]
        public void GS1DecoderSplitsAScanIntoItsFields()
        {
            // Decoder type 0 with STX/ETX/GS framing, as the server module registers it.
            var decoder = BarcodeFactory.CreateDecoder(0, 2, 3, 29);
            Assert.IsType<GS1BarcodeDecoder>(decoder);

            // The variable-length batch field is ended by GS; the fixed-length fields need no
            // separator.
            Assert.True(decoder.Parse(Scan("0105901234123457" + "10LOT42" + Gs + "17251231" + "951000125")));

            Assert.Equal("05901234123457", decoder.GetItemCodeIdentifier());
            Assert.Equal("LOT42", decoder.GetBatch());
            Assert.Equal("251231", decoder.GetValue(SupportedApplicationIdentifier.ExpiryDate));
            Assert.Equal(12.5, decoder.GetQuantity());
        }

        [Fact]
        public void BatchIsJoinedWithTheExpiryDateWhenTheSettingAsksForIt()
        {
            // The factory's settings are copied, so this change leaves the shared defaults
            // untouched.
            var settings = new Dictionary<string, object>(BarcodeFactory.Settings)
            {
                ["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate"] = true,
                ["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator"] = "_"
            };
            var decoder = new GS1BarcodeDecoder(settings, 2, 3, 29);
            decoder.Parse(Scan("10LOT42" + Gs + "17251231"));

            Assert.Equal("LOT42_251231", decoder.GetBatch());
        }

        [Fact]
        public void MalformedScansAreRejected()
        {
            var decoder = BarcodeFactory.CreateDecoder(0, 2, 3, 29);

            // An empty string has no framing and throws, rather than returning false.
            Assert.Throws<ArgumentException>(() => decoder.Parse(""));

            // No known application identifier: nothing is recognised, so no item code comes out.
            decoder.Parse(Scan("XYZ-NOT-GS1"));
            Assert.Empty(decoder.RecognizedIdentificationKeys);
            Assert.Equal("", decoder.GetItemCodeIdentifier());
            Assert.False(decoder.HasValue(SupportedApplicationIdentifier.BatchNumber));
        }
    }
}

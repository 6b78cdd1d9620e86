/*
 * Attribute that keeps the segment names passed to its constructor and returns that same array,
 * unchanged and unfiltered, from GetSupportedSegments.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Attributes.Barcoder
{
    public class SupportedScanningSegmentsAttribute : Attribute
    {
        private string[] _supportedSegments;

        public SupportedScanningSegmentsAttribute(params string[] values)
        {
            _supportedSegments = values;
        }

        public IEnumerable<string> GetSupportedSegments()
        {
            return _supportedSegments;
        }
    }
}

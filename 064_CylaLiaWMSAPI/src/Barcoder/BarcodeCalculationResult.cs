/*
 * Holds a calculation's error messages, which start as an empty list, and its resulting variables,
 * which start null.
 */
using System.Collections.Generic;

namespace CylaLia.WMS.API.Barcoder
{
    public class BarcodeCalculationResult
    {
        public List<string> Errors { get; set; } = new List<string>();
        public List<BarcodeVariable> Results { get; set; }
    }
}

/*
 * Pairs a WhsCode with a BinAbsEntry, both held as strings.
 */
namespace CylaLia.WMS.API.Model
{
        public class WhsAndBinInfo
        {
            public string WhsCode { get; set; }
            public string BinAbsEntry { get; set; }
        }
}

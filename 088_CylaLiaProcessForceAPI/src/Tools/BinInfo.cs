/*
 * Pairs a bin's AbsEntry and a quantity with a session token, and fetches the bin's code and
 * alternative sort code from OBIN through QueryManager only when they are first read. Each result
 * is cached in a backing field, so AbsEntry must be set before either property is read.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public class BinInfo
    {
        public string Token { get; private set; }

        private string _binCode = string.Empty;
        private string _altBinSortCode = string.Empty;

        public BinInfo(string token)
        {
            Token = token;
        }

        public int AbsEntry { get; set; }

        public double Qty { get; set; }

        internal string BinCode
        {
            get
            {
                // A null or empty result is not kept, so the query runs again on the next read.
                // Changing AbsEntry later leaves an already cached code unchanged.
                if (string.IsNullOrEmpty(_binCode))
                {
                    _binCode = GetBinCode(AbsEntry);
                }
                return _binCode;
            }
        }

        internal string AlternativeBinSortcode
        {
            get
            {
                // Same caching as BinCode: only a non-empty sort code is kept, and it stays tied
                // to the AbsEntry in effect when it was fetched.
                if (string.IsNullOrEmpty(_altBinSortCode))
                {
                    _altBinSortCode = GetAlternateBinSortCode(AbsEntry);
                }
                return _altBinSortCode;
            }
        }

        private string GetAlternateBinSortCode(int binAbsEntry)
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OBIN", "AltSortCod", "AbsEntry", binAbsEntry);
        }

        private string GetBinCode(int binAbsEntry)
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OBIN", "BinCode", "AbsEntry", binAbsEntry);
        }
    }
}

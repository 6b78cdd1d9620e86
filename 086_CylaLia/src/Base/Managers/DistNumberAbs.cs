/*
 * Pairs a DistNumber string with an AbsEntry integer, defaulting to empty and -1 until assigned.
 */
namespace CylaLia.Base.Managers
{
    using CylaLia.Base.CustomConfig;
    using System.Net.Http;
    using NLog;

    public class DistNumberAbs
    {
        public string DistNumber;
        public int AbsEntry;

        public DistNumberAbs()
        {
            AbsEntry = -1;
            DistNumber = "";
        }
    }
}

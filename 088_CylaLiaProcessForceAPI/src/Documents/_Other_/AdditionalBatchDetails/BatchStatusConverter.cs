/*
 * Translates batch status between three forms: the API's BatchStatus enum, the SAPbobsCOM
 * BoDefaultBatchStatus enum, and a one-letter string code. Each Convert overload falls back to
 * Released for values it does not list, so unrecognised input yields Released rather than an
 * error.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{
    [Log]
    public class BatchStatusConverter
    {
        public static SAPbobsCOM.BoDefaultBatchStatus Convert(BatchStatus status)
        {

            switch (status)
            {
                case BatchStatus.Released:
                    return SAPbobsCOM.BoDefaultBatchStatus.dbs_Released;

                case BatchStatus.NotAccesible:
                    return SAPbobsCOM.BoDefaultBatchStatus.dbs_NotAccessible;

                case BatchStatus.Locked:
                    return SAPbobsCOM.BoDefaultBatchStatus.dbs_Locked;

                default:
                    return SAPbobsCOM.BoDefaultBatchStatus.dbs_Released;
            }
        }

        public static BatchStatus Convert(SAPbobsCOM.BoDefaultBatchStatus status)
        {
            switch (status)
            {
                case SAPbobsCOM.BoDefaultBatchStatus.dbs_NotAccessible:
                    return BatchStatus.NotAccesible;

                case SAPbobsCOM.BoDefaultBatchStatus.dbs_Locked:
                    return BatchStatus.Locked;

                default:
                    return BatchStatus.Released;
            }
        }

        /// <summary>
        /// Only "A" and "L" are matched, so every other string, including "R", empty or null (a
        /// null switch value goes to default), gives Released; for example
        /// Convert(ConvertToString(Locked)) gives "L" then Locked again.
        /// </summary>
        public static BatchStatus Convert(String status)
        {
            switch (status)
            {
                case "A":
                    return BatchStatus.NotAccesible;

                case "L":
                    return BatchStatus.Locked;

                default:
                    return BatchStatus.Released;
            }
        }


        public static String ConvertToString(BatchStatus status)
        {
            switch (status)
            {
                case BatchStatus.NotAccesible:
                    return "A";

                case BatchStatus.Locked:
                    return "L";

                // Released and any unlisted value write "R", which Convert(String) reads back as
                // Released through its default branch.
                default:
                    return "R";
            }
        }
    }
}

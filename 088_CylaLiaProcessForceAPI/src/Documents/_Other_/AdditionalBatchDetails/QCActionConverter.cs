/*
 * Maps each QCAction value to a one-letter string code through a single static switch.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{
    [Log]
    public class QCActionConverter
    {

        public static String Convert(QCAction status)
        {
            switch (status)
            {

                case QCAction.Rework:
                    return "R";

                case QCAction.Downgrade:
                    return "D";

                case QCAction.Scrap:
                    return "S";

                case QCAction.WriteOff:
                    return "W";

                case QCAction.BatchRecall:
                    return "B";

                case QCAction.None:
                    return "N";

                case QCAction.GoodsReturn:
                    return "G";
                // None and any unlisted value both give "N", so the code alone cannot tell them
                // apart.
                default:
                    return "N";
            }
        }
    }
}

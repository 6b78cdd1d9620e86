/*
 * Builds SQL text for supplier score card queries. Each method creates its own QueryManager, loads
 * a named SQL template from SupplierScoreCardResourceManager, binds every argument as a named
 * parameter, and returns the prepared SQL string without running it. The details query takes label
 * strings, one card code, counts and early, late, under and over deltas. The summary query takes
 * label strings and weighted values. No state is kept between calls.
 */
using CylaLia.ProcessForce.API.Resources.SupplierScoreCard;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.SupplierScoreCard
{
    /// <summary>
    /// PostSharp's Log aspect adds logging around the methods of this class.
    /// </summary>
    [Log]
    public class SupplierScoreCardQueries
    {
        /// <summary>
        /// Every string argument except cardCode is bound under its own name with a Transl suffix.
        /// Every numeric argument is bound under a name without that suffix.
        /// </summary>
        public string GetSSCDetailsQueryString(string Quality, string NoOfComplains, string NoOfFailedQCT
            , string NoOfReturns, string Deliveries, string NoOnTime, string NoEarly
            , string NoLate, string Quantity, string NoEqalQt, string NoOverQt, string NoUnderQt,string cardCode
            , double noOfCmpl, double noOfFailedQCT, double noOfRet, double noOnTime, double noEarly, double noLate
            , double noEqualQt, double noUnderQt, double noOverQt, int daysEarly, int daysLate,
            double quantityUnder, double quantityOver)
        {
            // A new QueryManager per call keeps each call's parameters apart. The template text
            // comes from the resource key GetSSCDetails.
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = SupplierScoreCardResourceManager.GetResurce("GetSSCDetails")
            };
            qm.AddParameter("QualityTransl", Quality);
            qm.AddParameter("NoOfComplainsTransl", NoOfComplains);
            qm.AddParameter("NoOfFailedQCTTransl", NoOfFailedQCT);
            qm.AddParameter("NoOfReturnsTransl", NoOfReturns);
            qm.AddParameter("DeliveriesTransl", Deliveries);
            qm.AddParameter("NoOnTimeTransl", NoOnTime);
            qm.AddParameter("NoEarlyTransl", NoEarly);
            qm.AddParameter("NoLateTransl", NoLate);
            qm.AddParameter("QuantityTransl", Quantity);
            qm.AddParameter("NoEqalQtTransl", NoEqalQt);
            qm.AddParameter("NoOverQtTransl", NoOverQt);
            qm.AddParameter("NoUnderQtTransl", NoUnderQt);
            // CardCode is the only string bound without the Transl suffix.
            qm.AddParameter("CardCode", cardCode);
            // Some bound names differ from the argument names. For example, noOfCmpl is bound as
            // NoOfComplains and noEqualQt as NoEqalQt, so a rename must keep the bound spelling.
            qm.AddParameter("NoOfComplains", noOfCmpl);
            qm.AddParameter("NoOfFailedQCT", noOfFailedQCT);
            qm.AddParameter("NoOfReturns", noOfRet);
            qm.AddParameter("NoOnTime", noOnTime);
            qm.AddParameter("NoEarly", noEarly);
            qm.AddParameter("NoLate", noLate);
            qm.AddParameter("NoEqalQt", noEqualQt);
            qm.AddParameter("NoUnderQt", noUnderQt);
            qm.AddParameter("NoOverQt", noOverQt);
            // The integer day counts go in as DeltaEarly and DeltaLate. The double quantities
            // below go in as DeltaUnder and DeltaOver.
            qm.AddParameter("DeltaEarly", daysEarly);
            qm.AddParameter("DeltaLate", daysLate);

            qm.AddParameter("DeltaUnder", quantityUnder);
            qm.AddParameter("DeltaOver", quantityOver);

            // The prepared SQL is returned as a string and the caller runs it.
            return qm.GetPreparedSQL();
        }

        /// <summary>
        /// Four label strings take the Transl suffix. Twenty weighted values follow, five each for
        /// Total, Quality, Delivery and Quantity, with the suffixes none, mtd, pm, mytd and py.
        /// </summary>
        public string GetSSCSummaryQueryString(string TotalWeight, string QualityWeight, string DeliveryWeight
            , string QuantityWeight, double TotalWV, double TotalWVmtd, double TotalWVpm, double TotalWVmytd
            , double TotalWVpy, double QualityWV, double QualityWVmtd, double QualityWVpm, double QualityWVmytd
            , double QualityWVpy, double DeliveryWV, double DeliveryWVmtd, double DeliveryWVpm, double DeliveryWVmytd
            , double DeliveryWVpy, double QuantityWV, double QuantityWVmtd, double QuantityWVpm, double QuantityWVmytd
            , double QuantityWVpy)
        {
            // This follows the same pattern as the details query but loads the GetSSCSummary
            // template.
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = SupplierScoreCardResourceManager.GetResurce("GetSSCSummary")
            };
            qm.AddParameter("TotalWeightTransl", TotalWeight);
            qm.AddParameter("QualityWeightTransl", QualityWeight);
            qm.AddParameter("DeliveryWeightTransl", DeliveryWeight);
            qm.AddParameter("QuantityWeightTransl", QuantityWeight);
            // Unlike the details query, each numeric parameter here keeps its argument's name
            // exactly.
            qm.AddParameter("TotalWV", TotalWV);
            qm.AddParameter("TotalWVmtd", TotalWVmtd);
            qm.AddParameter("TotalWVpm", TotalWVpm);
            qm.AddParameter("TotalWVmytd", TotalWVmytd);
            qm.AddParameter("TotalWVpy", TotalWVpy);
            qm.AddParameter("QualityWV", QualityWV);
            qm.AddParameter("QualityWVmtd", QualityWVmtd);
            qm.AddParameter("QualityWVpm", QualityWVpm);
            qm.AddParameter("QualityWVmytd", QualityWVmytd);
            qm.AddParameter("QualityWVpy", QualityWVpy);
            qm.AddParameter("DeliveryWV", DeliveryWV);
            qm.AddParameter("DeliveryWVmtd", DeliveryWVmtd);
            qm.AddParameter("DeliveryWVpm", DeliveryWVpm);
            qm.AddParameter("DeliveryWVmytd", DeliveryWVmytd);
            qm.AddParameter("DeliveryWVpy", DeliveryWVpy);
            qm.AddParameter("QuantityWV", QuantityWV);
            qm.AddParameter("QuantityWVmtd", QuantityWVmtd);
            qm.AddParameter("QuantityWVpm", QuantityWVpm);
            qm.AddParameter("QuantityWVmytd", QuantityWVmytd);
            qm.AddParameter("QuantityWVpy", QuantityWVpy);

            // The SQL string is returned unexecuted.
            return qm.GetPreparedSQL();
        }
    }
}

/*
 * Part of the partial Setup class: it declares an update-type enum, a static helper that stores
 * default formula expressions into a GeneralData object, and RunAction, which returns a newly
 * created Result.
 */
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {
        public enum UpdateType2
        {
            NoUpdate,
            Install,
            Update
        }

        /// <summary>
        /// Writes eight formula strings into named properties of generalData. A single local string
        /// is reused, and each value is passed to SetProperty before it is overwritten.
        /// </summary>
        static void SetDefaultFormulas(ref CylaLia.BaseLayer.DI.GeneralData generalData)
        {
            // The material formula scales quantity by 100/(100 - scrap%) and 100/yield; for
            // example, scrap 20 and yield 80 give 1.25 * 1.25 = 1.5625. The <sequence> token is
            // kept literally in the stored text.
            string defFormula = "=U_Quantity()*U_Factor()*Items.U_Factor(<sequence>)*Items.U_Quantity(<sequence>)*100/(100 - Items.U_ScrapPercentage(<sequence>))*100/Items.U_Yield(<sequence>)";
            generalData.SetProperty("U_DflMatExpr", defFormula);

            defFormula = "=U_Quantity()*U_Factor()*CoProducts.U_Factor(<sequence>)*CoProducts.U_Quantity(<sequence>)*100/CoProducts.U_Yield(<sequence>)";
            generalData.SetProperty("U_DflCoPExpr", defFormula);

            defFormula = "=U_Quantity()*U_Factor()*Scraps.U_Factor(<sequence>)*Scraps.U_Quantity(<sequence>)*100/Scraps.U_Yield(<sequence>)";
            generalData.SetProperty("U_DflScrExpr", defFormula);

            defFormula = "=U_Quantity()*U_Factor()*Phantoms.U_Factor(<sequence>)*Phantoms.U_Quantity(<sequence>)";
            generalData.SetProperty("U_DflPhaExpr", defFormula);

            defFormula = "=U_ActualQty()/U_Quantity()*100";
            generalData.SetProperty("U_Dflt_YieldFormula", defFormula);

            // The if(sum=0;1;sum) form divides by 1 when the summed results of "Usefull" scraps
            // are zero, so the ratio has no zero divisor.
            defFormula = "=Scraps.U_ActualQty.Sum(equals(Scraps.U_Type();\"Usefull\"))/if(Scraps.U_Result.Sum(equals(Scraps.U_Type();\"Usefull\"))=0;1;Scraps.U_Result.Sum(equals(Scraps.U_Type();\"Usefull\")))*100";
            generalData.SetProperty("U_Dflt_IYieldFormula", defFormula);

            defFormula = "=Coproducts.U_ActualQty.Sum()/if(Coproducts.U_Result.Sum()=0;1;Coproducts.U_Result.Sum())*100";
            generalData.SetProperty("U_Dflt_CYieldFormula", defFormula);

            defFormula = "=Scraps.U_ActualQty.Sum()/if(Scraps.U_Result.Sum()=0;1;Scraps.U_Result.Sum())*100";
            generalData.SetProperty("U_Dflt_SYieldFormula", defFormula);
        }

        /// <summary>
        /// Creates the Result first and returns that same instance whether or not OmmitActions is
        /// set.
        /// </summary>
        public Exceptions.Result RunAction()
        {
            Exceptions.Result result = new Exceptions.Result();
            if (!OmmitActions)
            {
            }

            return result;
        }
    }
}

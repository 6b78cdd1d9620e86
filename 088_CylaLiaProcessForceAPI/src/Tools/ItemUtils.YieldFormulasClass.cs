/*
 * Carries four yield formula strings for an item technology (main, co-product, by-product and
 * scrap) without evaluating or checking them.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public partial class YieldFormulasClass
            {
                /// <summary>
                /// Each formula stays null until it is assigned.
                /// </summary>
                public string YieldFormula { get; set; }
                public string CoProductYieldFormula { get; set; }
                public string ByProductYieldFormula { get; set; }
                public string ScrapYieldFormula { get; set; }
            }
        }
    }
}

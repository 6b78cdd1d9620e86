/*
 * Holds cost figures in four groups, ATL, LL, CA and TC, each split into material, resources,
 * fixed overhead and variable overhead plus a total, along with item fixed and variable amounts.
 * Every figure is a settable decimal, so each total is stored rather than computed by the
 * interface.
 */
namespace CylaLia.ProcessForce.API.Costing.New
{
 public  interface IRolledPrice
 {
   decimal ATLMaterial { get; set; }
   decimal ATLResources { get; set; }
   decimal ATLFixOH { get; set; }
   decimal ATLVarOH { get; set; }
   decimal ATLTotal { get; set; }
   decimal LLMaterial { get; set; }
   decimal LLResources { get; set; }
   decimal LLFixOH { get; set; }
   decimal LLVarOH { get; set; }
   decimal LLTotal { get; set; }
   decimal CAMaterial { get; set; }
   decimal CAResources { get; set; }
   decimal CAFixOH { get; set; }
   decimal CAVarOH { get; set; }
   decimal CATotal { get; set; }
   decimal TCMaterial { get; set; }
   decimal TCResources { get; set; }
   decimal TCFixOH { get; set; }
   decimal TCVarOH { get; set; }
   decimal TCTotal { get; set; }
   decimal ItemFixed { get; set; }
   decimal ItemVariable { get; set; }
 }
}

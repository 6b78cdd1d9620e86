/*
 * A rolled cost line that adds routing and warehouse codes to IRolledPrice. Object has no setter,
 * and U_Use is a bool, unlike the string U_Use in ICostEntity.
 */
namespace CylaLia.ProcessForce.API.Costing.New
{
 public interface IRolledCostsEntry:IRolledPrice
 {
   string Code { get; set; }
   int LineId { get; set; }
   string Object { get; }
   int LogInst { get; set; }
   int U_LineNum { get; set; }
   bool U_Use { get; set; }
   string U_RtgCode { get; set; }
   string U_WhsCode { get; set; }
 }
}

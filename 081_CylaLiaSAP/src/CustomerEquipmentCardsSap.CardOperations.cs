/*
 * Forwards add, update and remove to a dynamically bound COM object, passes each operation name to
 * Execute afterwards, and releases that object on disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP{
partial class CustomerEquipmentCardsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CustomerEquipmentCards, System.IDisposable, CylaLia.BaseLayer.IBaseSap
{
#region IBaseSap
public override void DisposeImp()
{
Common.Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject=null;
}
public override object GetOriginalSapObject(){return customerequipmentcards;}
/// <summary>
/// Casting to dynamic makes later member calls bind at run time.
/// </summary>
public override void SetOriginalSapObject(object newObject){customerequipmentcards=(dynamic)newObject;}
#endregion
#region DICustomerEquipmentCards
int AddCard()
{
// The COM call's integer result is returned, not anything from Execute.
var returnValue= customerequipmentcards.Add();
Execute(OriginalSapObject,"Add");
return returnValue;
}
int UpdateCard()
{
var returnValue= customerequipmentcards.Update();
Execute(OriginalSapObject,"Update");
return returnValue;
}
int RemoveCard()
{
var returnValue= customerequipmentcards.Remove();
Execute(OriginalSapObject,"Remove");
return returnValue;
}
#endregion

}}

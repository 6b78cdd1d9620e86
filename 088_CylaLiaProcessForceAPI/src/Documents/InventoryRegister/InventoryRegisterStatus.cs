/*
 * Register status values 1 to 3 for IInventoryRegister.U_Status; 0 is unnamed.
 */
namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
  public enum InventoryRegisterStatus : int
  {
    Open = 1,
    Close = 2,
    ManualClose = 3

  }
}

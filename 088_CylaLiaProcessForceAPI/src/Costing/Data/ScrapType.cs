/*
 * Internal scrap kinds. Unknown is 0, so it is the default value.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
  internal enum ScrapType
  {
    Unknown,
    Technological,
    Usefull
  }
}

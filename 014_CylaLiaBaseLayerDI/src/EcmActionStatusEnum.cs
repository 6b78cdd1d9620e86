/*
 * Explicit values run from lasNew = 1 to lasImported = 15. Because 0 matches no member, an
 * uninitialised field holds an unnamed value.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EcmActionStatusEnum
  {
    lasNew = 1,
    lasPending = 2,
    lasError = 3,
    lasOK = 4,
    lasSent = 5,
    lasDocError = 6,
    lasWaiting = 7,
    lasAuthorized = 8,
    lasInProcess = 9,
    lasRejected = 10,
    lasDenied = 11,
    lasCanceled = 12,
    lasAborted = 13,
    lasQueued = 14,
    lasImported = 15,
  }
}

namespace CylaLia.BaseLayer.DI
{
  /// <summary>
  /// Numbered implicitly from zero: dptRequest is 0 and the default.
  /// </summary>
  public enum DownPaymentTypeEnum
  {
    dptRequest,
    dptInvoice,
  }
}

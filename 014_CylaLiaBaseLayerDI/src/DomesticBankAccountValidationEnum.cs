namespace CylaLia.BaseLayer.DI
{
  /// <summary>
  /// Values are explicit, so dbavNone is zero and the default.
  /// </summary>
  public enum DomesticBankAccountValidationEnum
  {
    dbavNone = 0,
    dbavBelgium = 1,
    dbavSpain = 2,
    dbavFrance = 3,
    dbavItaly = 4,
    dbavNetherlands = 5,
    dbavPortugal = 6,
  }
}

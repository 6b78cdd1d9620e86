/*
 * The members have implicit values, so each letter's value is its number minus one; for example,
 * dltDunningLetter1 is 0 and dltDunningLetter10 is 9, while dltDunningALL comes after them as 10.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum DunningLetterTypeEnum
  {
    dltDunningLetter1,
    dltDunningLetter2,
    dltDunningLetter3,
    dltDunningLetter4,
    dltDunningLetter5,
    dltDunningLetter6,
    dltDunningLetter7,
    dltDunningLetter8,
    dltDunningLetter9,
    dltDunningLetter10,
    dltDunningALL,
  }
}

/*
 * Repeat option codes and the 349 report code list.
 */
namespace CylaLia.BaseLayer.DI
{
    #region Enums

    public enum RepeatOptionEnum : int
    {
        roByDate = 0,
        roByWeekDay = 1,
    }
    public enum Report349CodeListEnum : int
    {
        /// <summary>
        /// r349cEmpty, 0, is what an unset code reads as.
        /// </summary>
        r349cEmpty = 0,
        r349cE = 1,
        r349cA = 2,
        r349cT = 3,
        r349cS = 4,
        r349cI = 5,
        r349cM = 6,
        r349cH = 7,
    }
    #endregion

}

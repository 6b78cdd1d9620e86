/*
 * Eleven members with implicit values 0 to 10: actionLogin is 0, actionLock is 7 and
 * actionUnlockFail is 10.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum UserActionTypeEnum
    {
        actionLogin,
        actionLoginFail,
        actionLogoff,
        actionCreateUser,
        actionRemoveUser,
        actionSelectSU,
        actionDeselectSU,
        actionLock,
        actionUnlock,
        actionChPasswd,
        actionUnlockFail
    }
}

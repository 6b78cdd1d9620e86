/*
 * Names the logged action on a catch weight register entry: create, update or delete.
 */
namespace CylaLia.Base.CatchWeight {
    public enum CatchWeightRegisterLogActionType {
        Create = 0,
        Update = 1,
        Delete = 2
    }
}

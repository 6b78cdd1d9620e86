namespace CylaLia.AppEngine.PPF.Api.Tools
{
    /// <summary>
    /// The plug-in's common tools; CommonTools implements it and has no members yet.
    /// </summary>
    public interface ICommonTools
    {
    }
}

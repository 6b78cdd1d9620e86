namespace CylaLia.WebAPI.Model.UI.ApplicationDescription
{
    /// <summary>
    /// Present on a numeric item when the client is to draw it with the touch spinner style.
    /// </summary>
    public class Numeric
    {
    }
}

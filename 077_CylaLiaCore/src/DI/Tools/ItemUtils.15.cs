namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
    }
}

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
    }
}

// Stand-in for the SAP Business One client's UI API (SAPbouiCOM.Framework, the add-on framework over it).
namespace SAPbouiCOM.Framework
{
    /// <summary>The framework's application class, which the add-ons name through a using alias.</summary>
    public class Application
    {
    }
}

// Stand-in for the SAP Business One client's UI API (SAPbouiCOM.Framework, the add-on framework over it).
namespace SAPbouiCOM.Framework
{
    public class Application
    {
        /// <summary>The client application the add-on is connected to.</summary>
        public static SAPbouiCOM.Application SBO_Application { get; set; }
    }
}

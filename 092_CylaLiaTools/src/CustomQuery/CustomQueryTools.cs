/*
 * Manager lazily creates one shared CustomQueryTools on first access, while the public constructor
 * still lets callers make further separate instances.
 */
namespace CylaLia.Tools.CustomQuery
{
    public class CustomQueryTools
    {
        private static CustomQueryTools _manager { get; set; }
        public static CustomQueryTools Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new CustomQueryTools();
                }
                return _manager;
            }
        }

        public CustomQueryTools()
        {

        }
    }
}

/*
 * Lazily created shared instance whose DoEventLoginFormLoad invokes every ReloadMainFormEvent
 * subscriber; with no subscribers the call does nothing.
 */
namespace CylaLia.Tools.Desktop
{
    public class ReloadMainForm
    {
        private static ReloadMainForm _manager;

        public static ReloadMainForm Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new ReloadMainForm();
                }
                return _manager;
            }
        }

        public delegate void ReloadMainFormDelegata();

        public event ReloadMainFormDelegata ReloadMainFormEvent;

        public void DoEventLoginFormLoad()
        {
            if (ReloadMainFormEvent != null)
            {
                ReloadMainFormEvent();
            }
        }

    }
}

/*
 * Checks a key's state by running the WPF keyboard query on a new STA thread.
 */
using System.Windows.Input;
using System.Threading;

namespace CylaLia.Core.UI.Tools
{
    public static class Keyboard
    {
        public static bool isKeyPressed(Key key)
        {
            var tmpKey = key;
            bool result = false;
            Thread myNewThread = new Thread(() => { 
                    result = System.Windows.Input.Keyboard.IsKeyDown(tmpKey);
                }
            );
            // WPF input calls need an STA thread.
            myNewThread.SetApartmentState(ApartmentState.STA);
            myNewThread.Start();
            // The caller blocks, polling every 50 ms, and reads result only after the thread ends.
            while (myNewThread.IsAlive)
                Thread.Sleep(50);
            return result;
        }
    }
}

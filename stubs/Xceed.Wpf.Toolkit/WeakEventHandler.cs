// Stand-in for Xceed's Xceed.Wpf.DataGrid.Utils.WeakEventHandler<T> (the package is not served here): it holds
// the handler's target weakly, so a subscription made through Handler does not keep the target alive.
using System;
using System.Reflection;

namespace Xceed.Wpf.DataGrid.Utils
{
    public class WeakEventHandler<T> where T : EventArgs
    {
        private readonly WeakReference m_targetRef;
        private readonly MethodInfo m_method;

        public WeakEventHandler(EventHandler<T> callback)
        {
            m_method = callback.Method;
            m_targetRef = callback.Target == null ? null : new WeakReference(callback.Target);
        }

        public void Handler(object sender, T e)
        {
            if (m_targetRef == null)
            {
                m_method.Invoke(null, new object[] { sender, e });
                return;
            }
            object target = m_targetRef.Target;
            if (target != null)
                m_method.Invoke(target, new object[] { sender, e });
        }
    }
}

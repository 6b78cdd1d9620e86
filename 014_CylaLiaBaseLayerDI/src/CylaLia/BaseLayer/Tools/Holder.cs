using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.Tools
{
    /// <summary>
    /// Lazily computes a value from a factory on the first GetValue call that succeeds. All later
    /// calls return the stored result without calling the factory again.
    /// </summary>
    internal class Holder<T>
    {
        T Value;
        Func<T> Initialzator;

        public enum State { Initialized, NotInitialized };

        public State ObjectState { set; get; }

        private object syncRoot = new object();

        [Log]
        public Holder(Func<T> initializtor)
        {
            Initialzator = initializtor;
            ObjectState = State.NotInitialized;
        }

        [Log]
        public T GetValue()
        {
            lock (syncRoot)
            {
                if (ObjectState == State.NotInitialized)
                {
                    // A throwing factory leaves the holder uninitialized, so the next call tries again.
                    Value = Initialzator();
                    ObjectState = State.Initialized;
                }

                return Value;
            }
        }
    }
}

/*
 * Provides a chained type switch: Switch wraps a value, each Case runs its action only if the
 * value is of that type and no earlier Case matched, and Default runs only when none matched.
 * Cases are tried in call order, so derived types must come before their base types; a null value
 * matches no Case and reaches Default.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    /// <summary>
    /// http://stackoverflow.com/questions/298976/is-there-a-better-alternative-than-this-to-switch-on-type
    /// </summary>
    public static class TypeSwitch
    {
        public static On<T> Switch<T>(T value)
        {
            return new On<T>(value);
        }

        public sealed class On<T>
        {
            private readonly T _value;
            private bool _handled;

            internal On(T value)
            {
                _value = value;
            }

            public On<T> Case<TTarget>(Action<TTarget> action) where TTarget : T
            {
                if (!_handled && _value is TTarget)
                {
                    action((TTarget)(object)_value);
                    _handled = true;
                }

                return this;
            }

            public void Default(Action<T> action)
            {
                if (!_handled)
                    action(_value);
            }
        }
    }
}

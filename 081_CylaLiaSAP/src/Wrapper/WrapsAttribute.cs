using System;

namespace CylaLia.SAP.Wrapper
{
    /// <summary>
    /// Several marks may sit on one element, and subclasses or overrides never see the base
    /// element's marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false,
        AllowMultiple = true)]
    internal sealed class WrapsAttribute : Attribute
    {
        private Type wrapperType;

        /// <summary>
        /// Null by default, so readers must handle marks whose wrapper type was never set.
        /// </summary>
        public Type WrapperType
        {
            get
            {
                return wrapperType;
            }
            set
            {
                wrapperType = value;
            }
        }

        /// <summary>
        /// Set on a field that holds a single shared child wrapper.
        /// </summary>
        public bool IsSigleton { get; set; }
    }
}

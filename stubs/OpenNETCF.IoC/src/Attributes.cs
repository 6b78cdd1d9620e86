// Stand-in for OpenNETCF.IoC's injection attributes: InjectionConstructor (which constructor the
// container calls) and IoCModuleEntry (which type of a module assembly is its IModule entry).
using System;

namespace OpenNETCF.IoC
{
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class IoCModuleEntryAttribute : Attribute
    {
        public IoCModuleEntryAttribute(Type entryType)
        {
            EntryType = entryType;
        }

        public Type EntryType { get; private set; }
    }
}

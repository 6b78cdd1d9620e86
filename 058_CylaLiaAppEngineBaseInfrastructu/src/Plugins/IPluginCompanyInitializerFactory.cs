/*
 * Registers pairs of types under plugin identifiers, fetches them back, checks whether an
 * identifier is registered, and returns a string for a generic type argument.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
    public interface IPluginCompanyInitializerFactory
    {
        void RegisterCompanyInitializer(string pluginIdentifier, Tuple<Type, Type> initializer);

        Tuple<Type, Type> GetInitializer(string pluginInitializer);

        string GetInitializerByCompanyType<T>();

        bool HasDefinition(string pluginID);
    }
}

/*
 * Scans this assembly once for classes marked with WrapsAttribute and indexes each one's
 * constructor by the simple name of the type it wraps. GetWrapper and GetDynamicWrapper look up an
 * object's runtime type name in that index, build the wrapper around the object, and copy the
 * owner's Token onto it when it implements IBaseSap. GetCompanyWrapper supplies a token-only owner
 * so a company object can be wrapped without an existing wrapper. ConvertEnum turns a boxed int
 * into a member of an enum type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.BaseLayer;
using Microsoft.VisualBasic;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP.Wrapper
{
    [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public static class Wrapper
    {
        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public)]
        public class WraperInfo
        {
            private System.Reflection.ConstructorInfo constructorInfo;
            public System.Reflection.ConstructorInfo Constructor
            {
                get
                {
                    return constructorInfo;
                }
                set
                {
                    constructorInfo = value;
                }
            }

            private Type _sapType;
            public Type SapType
            {
                get
                {
                    return _sapType;
                }
                set
                {
                    _sapType = value;
                }
            }

            public Type WrapperType;
        }
        /// <summary>
        /// Minimal IBaseSap that carries only a token, so GetCompanyWrapper can pass a token where
        /// an owner object is expected.
        /// </summary>
        private class FakeBaseInfo : IBaseSap
        {
            private string _tocken;
            public string Token
            {
                get
                {
                    return _tocken;
                }
                set
                {
                    _tocken = value;
                }
            }
        }


        /// <summary>
        /// Keyed by the wrapped type's Name without its namespace, so two wrapped types sharing a
        /// simple name make Add throw and the type initializer fail.
        /// </summary>
        private static Dictionary<string, System.Reflection.ConstructorInfo> Constructors;

        static Wrapper()
        {
            try
            {//type information
                Constructors = new Dictionary<string, System.Reflection.ConstructorInfo>();
                Type[] types;
                try
                {
                    types = typeof(Wrapper).Assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    // When some types fail to load, e.Types still lists the loaded ones with nulls
                    // in place of the failures, which is why the query below skips null entries.
                    types = e.Types;
                }

                foreach (Type type in from p in types
                                      where p != null && p.IsClass
                                         && p.GetCustomAttribute(typeof(WrapsAttribute)) != null
                                      select p)
                {
                    var wraps = type.GetCustomAttribute(typeof(WrapsAttribute)) as WrapsAttribute;
                    // Asks for a public constructor taking exactly the wrapped type; if there is
                    // none, null is stored under that name.
                    var ci = type.GetConstructor(new Type[] { wraps.WrapperType });

                    Constructors.Add(wraps.WrapperType.Name, ci);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        public static dynamic GetWrapper<T>(this T obj, IBaseSap owner)
        {
            try
            {
                // For COM objects this gives the interface name, and any leading "I" is dropped to
                // match the keys, so "IFoo" becomes "Foo" and "Items" becomes "tems".
                var typeName = Information.TypeName(obj);
                if (typeName.StartsWith("I")) { typeName = typeName.Substring(1); }
                if (Constructors.ContainsKey(typeName))
                {
                    var value = Constructors[typeName].Invoke(new object[] { obj });
                    // The owner is only read when the wrapper implements IBaseSap, so its token
                    // flows down to every object wrapped from it.
                    if (value is IBaseSap) { (value as IBaseSap).Token = owner.Token; }
                    return value;
                }
                else
                {
                    var type = obj.GetType();
                    // Unmatched types whose namespace contains "system" in any letter case, such
                    // as System.String, are returned unwrapped; any other type throws.
                    if (type.Namespace.ToString().IndexOf("SYSTEM", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        return obj;
                    }
                    else
                    {
                        throw new WrapperNotFoundException(string.Format("Constructor for type {0} not found ", type));
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// Same lookup as GetWrapper, but an unmatched object is always returned unchanged instead
        /// of throwing.
        /// </summary>
        public static object GetDynamicWrapper(object obj, IBaseSap owner)
        {
            try
            {
                var typeName = Information.TypeName(obj);
                if (typeName.StartsWith("I")) { typeName = typeName.Substring(1); }
                if (Constructors.ContainsKey(typeName))
                {
                    var value = Constructors[typeName].Invoke(new object[] { obj });
                    if (value is IBaseSap) { (value as IBaseSap).Token = owner.Token; }
                    return value;
                }
                else { return obj; }

            }
            catch (Exception e)
            {
                throw;
            }
        }
        public static T ConvertEnum<T>(this object value)
        {
            try
            {
                // This unboxing only succeeds for a boxed int or an enum backed by int; a boxed
                // short or long throws InvalidCastException. Enum.ToObject does not check the
                // value, so 7 becomes a T valued 7 even if no member has that value.
                var n = (int)value;
                return (T)Enum.ToObject(typeof(T), n);                
            }
            catch (Exception e)
            {
                throw;
            }            
        }

        public static BaseLayer.DI.Company GetCompanyWrapper(dynamic company,string Token)
        {
            try
            {
                var fake = new FakeBaseInfo();
                fake.Token = Token;
                // The lookup uses the runtime type name of company, not T, and the dynamic result
                // is converted to BaseLayer.DI.Company on return.
                return GetWrapper<SAPbobsCOM.Company>(company, fake);
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}

/*
 * Keeps a static registry of library descriptors and builds UDO bean objects from it.
 * InitializeLibrary registers each descriptor class once and loads its message translations.
 * GetUDO by object name picks the first registered library that claims the name; for names without
 * the two listed prefixes it falls back to a schema-loaded custom bean bound to a shared empty
 * descriptor. Beans raise the static ObjectChanged event through OnObjectChanged.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Converter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2
{
    [Log("detailed")]
    public static class CoreManager
    {
        public delegate void ObjectActionDelegate(UDOBean bean, ObjectActionEventArgs eventArgs);
        public static event ObjectActionDelegate ObjectChanged;
        public static string SourceName;
        private static CoreInfo _EmptyCoreInfo;
        [Log(AttributeExclude = true)]
        internal static CoreInfo EmptyCoreInfo 
        {
            get
            {
                // Created on first access and then reused, so every fallback CustomBean shares
                // this one instance.
                if (_EmptyCoreInfo == null)
                    _EmptyCoreInfo = new EmptyCoreInfo();
                return _EmptyCoreInfo;
            }
        }

        internal static void OnObjectChanged(UDOBean bean, ObjectActionEventArgs eventArgs)
        {
            if (ObjectChanged != null)
                ObjectChanged(bean, eventArgs);
        }

        public static T GetUDO<T>(string token = "") where T : UDOBean, new()
        {
            // The token is set before conversion so the converter sees it.
            T bean = new T();
            bean.Token = token;
            UDOConverter<T> converter = new UDOConverter<T>();
            return converter.Convert(bean);
        }

        public static List<CoreInfo> Libraries { get; }
        static CoreManager()
        {
            SourceName = "CylaLia.Core2";
            Libraries = new List<CoreInfo>();
        }

        public static void InitializeLibrary(CoreInfo info)
        {

            CoreInfo c = info;
            // Duplicates are detected by runtime type, not by instance, so a second descriptor of
            // an already registered class is ignored and its translations are not loaded again.
            if (!Libraries.Any(p => p.GetType() == c.GetType()))
            {
                Libraries.Add(c);
                Translations.Translation.LoadMessageTranslationsAfterInitLibrary(c);
            }
        }

        public static dynamic GetUDO(string Token, string ObjectName)
        {
            object ret;
            // Registration order matters: the earliest library whose ImplementObject accepts the
            // name wins.
            CoreInfo info = Libraries.FirstOrDefault(p => p.ImplementObject(ObjectName));
            if (info == null)
            {
                if (!ObjectName.StartsWith("@CT_PF") && !ObjectName.StartsWith("@CT_WMS"))
                {
                    var res = new CustomBean();
                    res.Token = Token;
                    res._info = EmptyCoreInfo;
                    res.LoadSchema(ObjectName);
                    ret = res;
                    return ret;
                }
            }
            UDOBean bean = info.CreateObject(Token, ObjectName) as UDOBean;
            bean._info = info;
            ret = bean;
            return ret;
        }

        internal static CoreInfo GetCoreinfoByAssembly(Assembly assembly)
        {
            // Returns null when no registered descriptor class is defined in the given assembly.
            CoreInfo info = Libraries.FirstOrDefault(p => p.GetType().Assembly == assembly);
            CoreInfo ret = info;
            return ret;
        }
    }
}

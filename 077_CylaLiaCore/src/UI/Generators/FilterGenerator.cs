/*
 * Builds an event-filter XML document by scanning an assembly for event-handler classes. A class
 * counts only if it derives directly from one of five event base classes and carries EnableEvent.
 * The base's handlers are its "On"-prefixed methods tagged with EventType, and each one the class
 * declares itself maps the class's form types to that handler's event type. UpdateFilter merges
 * these into one dictionary keyed by event type, the supplied menu and right-click IDs are added
 * last, and BuildXML serializes the result.
 */
using CylaLia.Core.UI.Attributes;
using CylaLia.Core.UI.Events;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
namespace CylaLia.Core.UI.Generators
{
    public class FilterGenerator
    {
        [Log]
        public static string GenerateFilterXML(Assembly assembly, List<string> MenuUIDS, List<string> RMBEvvents)
        {
            try
            {
                // Holds, per event type, the distinct form-type strings to subscribe to;
                // UpdateFilter fills it and BuildXML serializes it.
                Dictionary<BoEventTypes, List<string>> lst = new Dictionary<BoEventTypes, List<string>>();


                Type[] types = assembly.GetTypes();

                Type ItemClsType = typeof(ApplicationItemEvent);
                // A candidate handler is a public base-class method whose name starts with "On"
                // and that carries EventType; the attribute's TypeOfEvent is the event it stands
                // for.
                IEnumerable<MethodInfo> lstItemEvents = ItemClsType.GetMethods().Where(p => p.Name.StartsWith("On") && p.GetCustomAttributes(typeof(EventType), false).Length > 0);

                Type dataClsType = typeof(ApplicationDataEvent);
                IEnumerable<MethodInfo> lstDataEvents = dataClsType.GetMethods().Where(p => p.Name.StartsWith("On") && p.GetCustomAttributes(typeof(EventType), false).Length > 0);

                Type rmbClsType = typeof(ApplicationRightClickEvent);
                IEnumerable<MethodInfo> lstRMBEvents = rmbClsType.GetMethods().Where(p => p.Name.StartsWith("On") && p.GetCustomAttributes(typeof(EventType), false).Length > 0);

                Type cmClsType = typeof(ApplicationContextMenuEvent);
                IEnumerable<MethodInfo> lstCMEvents = cmClsType.GetMethods().Where(p => p.Name.StartsWith("On") && p.GetCustomAttributes(typeof(EventType), false).Length > 0);

                Type lyClsType = typeof(ApplicationLayoutEvent);
                IEnumerable<MethodInfo> lstLyEvents = lyClsType.GetMethods().Where(p => p.Name.StartsWith("On") && p.GetCustomAttributes(typeof(EventType), false).Length > 0);


                // Base classes are matched by direct BaseType equality, so a class deriving from a
                // subclass of these bases is not picked up, and a class without EnableEvent is
                // skipped.
                foreach (Type ovrCls in types)
                {
                    if (ovrCls.IsClass && ovrCls.BaseType == typeof(ApplicationItemEvent) && ovrCls.GetCustomAttributes(typeof(EnableEvent), false).Length != 0)
                    {
                        foreach (MethodInfo mtdListed in lstItemEvents)
                        {
                            // DeclaringType equals the class only when the class itself declares
                            // the handler; an inherited one reports the base. Example: a class
                            // with FormTypeEx "A" that declares one handler tagged E adds "A"
                            // under E.
                            if (ovrCls.GetMethod(mtdListed.Name).DeclaringType == ovrCls)
                            {
                                UpdateFilter(GetFormType(ovrCls), (mtdListed.GetCustomAttributes(typeof(EventType), false)[0] as EventType).TypeOfEvent, ref lst);
                            }
                        }
                    }
                    else if (ovrCls.IsClass && ovrCls.BaseType == typeof(ApplicationDataEvent) && ovrCls.GetCustomAttributes(typeof(EnableEvent), false).Length != 0)
                    {
                        foreach (MethodInfo mtdListed in lstDataEvents)
                        {
                            if (ovrCls.GetMethod(mtdListed.Name).DeclaringType == ovrCls)
                            {
                                UpdateFilter(GetFormType(ovrCls), (mtdListed.GetCustomAttributes(typeof(EventType), false)[0] as EventType).TypeOfEvent, ref lst);
                            }
                        }
                    }
                    else if (ovrCls.IsClass && ovrCls.BaseType == typeof(ApplicationRightClickEvent) && ovrCls.GetCustomAttributes(typeof(EnableEvent), false).Length != 0)
                    {
                        foreach (MethodInfo mtdListed in lstRMBEvents)
                        {
                            if (ovrCls.GetMethod(mtdListed.Name).DeclaringType == ovrCls)
                            {
                                UpdateFilter(GetFormType(ovrCls), (mtdListed.GetCustomAttributes(typeof(EventType), false)[0] as EventType).TypeOfEvent, ref lst);
                            }

                        }
                    }
                    else if (ovrCls.IsClass && ovrCls.BaseType == typeof(ApplicationContextMenuEvent) && ovrCls.GetCustomAttributes(typeof(EnableEvent), false).Length != 0)
                    {
                        foreach (MethodInfo mtdListed in lstCMEvents)
                        {
                            if (ovrCls.GetMethod(mtdListed.Name).DeclaringType == ovrCls)
                            {
                                UpdateFilter(GetFormType(ovrCls), (mtdListed.GetCustomAttributes(typeof(EventType), false)[0] as EventType).TypeOfEvent, ref lst);
                            }
                        }
                    }
                    else if (ovrCls.IsClass && ovrCls.BaseType == typeof(ApplicationLayoutEvent) && ovrCls.GetCustomAttributes(typeof(EnableEvent), false).Length != 0)
                    {
                        foreach (MethodInfo mtdListed in lstLyEvents)
                        {
                            if (ovrCls.GetMethod(mtdListed.Name).DeclaringType == ovrCls)
                            {
                                UpdateFilter(GetFormType(ovrCls), (mtdListed.GetCustomAttributes(typeof(EventType), false)[0] as EventType).TypeOfEvent, ref lst);
                            }
                        }
                    }
                }
                // Menu and right-click IDs go under their event types as form entries,
                // deduplicated against the scanned entries; both lists must be non-null because
                // ToArray is called on them.
                UpdateFilter(MenuUIDS.ToArray(), BoEventTypes.et_MENU_CLICK, ref lst);
                UpdateFilter(RMBEvvents.ToArray(), BoEventTypes.et_RIGHT_CLICK, ref lst);
                return BuildXML(lst);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Each key becomes one event element whose type attribute is the enum's integer value,
        /// with one form element per stored string. Null or empty strings are dropped here, so an
        /// event listing only those gets an empty forms element.
        /// </summary>
        private static string BuildXML(Dictionary<BoEventTypes, List<string>> lst)
        {
            XDocument doc = new XDocument();
            XElement filterEl = new XElement("filter");
            XElement eventsEl = new XElement("events");

            doc.Add(filterEl);
            filterEl.Add(eventsEl);
            foreach (KeyValuePair<BoEventTypes, List<string>> item in lst)
            {
                XElement eventEl = new XElement("event", new XAttribute("type", (int)item.Key));
                XElement formsEl = new XElement("forms");
                foreach (string formuid in item.Value)
                {
                    if (!String.IsNullOrEmpty(formuid))
                    {
                        formsEl.Add(new XElement("form", new XAttribute("form_id", formuid)));
                    }
                }
                eventEl.Add(formsEl);
                eventsEl.Add(eventEl);
            }

            // XDocument.ToString gives indented text without an XML declaration.
            return doc.ToString();
        }
        /// <summary>
        /// A class with exactly one EnableEvent and a non-empty FormTypeEx yields that single
        /// value. An empty FormTypeEx falls back to the first ApplyFilter's FormTypeList, and any
        /// other case returns an empty array, so UpdateFilter adds nothing for that class.
        /// </summary>
        private static String[] GetFormType(Type ovrCls)
        {
            object[] attributes = ovrCls.GetCustomAttributes(typeof(EnableEvent), false);
            if (attributes.Length == 1)
            {
                if (String.IsNullOrEmpty((attributes[0] as EnableEvent).FormTypeEx))
                {
                    var applyFilter = ovrCls.GetCustomAttributes(typeof(ApplyFilter), false);
                    if (applyFilter.Length == 0)
                        return new string[] { };
                    return (applyFilter[0] as ApplyFilter).FormTypeList;
                }
                else
                {
                    return new string[] { (attributes[0] as EnableEvent).FormTypeEx };
                }

            }
            else
                return new String[] { };

        }
        /// <summary>
        /// Adds each form type under the event key, creating the list on first use and skipping
        /// strings already present. Example: A, B, A for a new key gives the list A, B, because
        /// Contains rejects the second A.
        /// </summary>
        private static void UpdateFilter(String[] formtypes, BoEventTypes typeofEvent, ref Dictionary<BoEventTypes, List<string>> filter)
        {
            foreach (String item in formtypes)
            {
                if (filter.ContainsKey(typeofEvent))
                {
                    if (!filter[typeofEvent].Contains(item))
                    {
                        filter[typeofEvent].Add(item);
                    }
                }
                else
                {
                    List<String> list = new List<string>();
                    list.Add(item);
                    filter.Add(typeofEvent, list.Distinct().ToList());
                }
            }
        }
    }
}

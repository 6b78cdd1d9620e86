/*
 * Wraps the SAP Business One UI Conditions collection of a ChooseFromList and hands out wrappers
 * for its individual conditions. Each wrapper is registered as a child in ChildObjects. Item
 * caches wrappers keyed by the index as a string, while Add registers new conditions under a fresh
 * GUID key. Count and the XML methods go straight to the COM collection.
 */
using System;
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Form
{
    public class DisposableConditions : DisposableBase
    {
        /// <summary>
        /// Read from the COM collection on each call, so it includes conditions added through Add
        /// or loaded from XML.
        /// </summary>
        public int Count { get { return (OriginalComObject as SAPbouiCOM.Conditions).Count; } }

        public DisposableConditions(SAPbouiCOM.Conditions conditions, DisposableChooseFromList parentChooseFromList)
            : base(conditions, parentChooseFromList)
        { }

        public DisposableCondition Item(int index)
        {
            try
            {
                string childCode = index.ToString();

                // Keys are index strings; for example, Item(2) uses "2", so a second Item(2) call
                // returns the same wrapper without asking the COM collection again.
                if (ChildObjects.ContainsKey(childCode))
                    return ChildObjects[childCode] as DisposableCondition;
                else
                {
                    SAPbouiCOM.Condition condition = (OriginalComObject as SAPbouiCOM.Conditions).Item(index);
                    DisposableCondition childDisposableCondition = new DisposableCondition(condition, this);
                    AddChildObject(childCode, childDisposableCondition);
                    return childDisposableCondition;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public DisposableCondition Add()
        {
            try
            {
                SAPbouiCOM.Condition condition = (OriginalComObject as SAPbouiCOM.Conditions).Add();
                DisposableCondition childDisposableCondition = new DisposableCondition(condition, this);
                // A GUID key never equals a numeric index string, so this entry stays apart from
                // Item's cache, and a later Item call for the same position builds a separate
                // wrapper.
                string guid = System.Guid.NewGuid().ToString();
                AddChildObject(guid, childDisposableCondition);
                return childDisposableCondition;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string GetAsXML()
        {
            try
            {
                string result = (OriginalComObject as SAPbouiCOM.Conditions).GetAsXML();
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the collection's contents from XML, such as a string produced by GetAsXML;
        /// wrappers already cached by Item are left untouched.
        /// </summary>
        public void LoadFromXML(string XmlStr)
        {
            try
            {
                (OriginalComObject as SAPbouiCOM.Conditions).LoadFromXML(XmlStr);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}

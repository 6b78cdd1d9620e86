/*
 * Provides helpers for SAP Business One forms that move focus to an edit text item, rescale item
 * positions and sizes by the application font height, and choose in which form modes items are
 * editable. Each method works on COM objects from the form or the caller and releases them with
 * Marshal.ReleaseComObject after use, so a caller must not touch a released item afterwards.
 */
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {
        [Log]
        internal static void SetFocusOnEditTextItem(Form form, string itemIndex)
        {
            // If the item is not an EditText, edit is null and setting Active throws before any
            // object is released.
            Items items = form.Items;
            Item item = items.Item(itemIndex);
            var edit = item.Specific as EditText;
            edit.Active = true;
            Marshal.ReleaseComObject(edit);
            Marshal.ReleaseComObject(item);
            Marshal.ReleaseComObject(items);
        }

        [Log]
        internal static void SetFocusSafeOnEditTextItem(Form form, string itemIndex)
        {
            Items items = null;
            Item item = null;
            EditText edit = null;
            // Any exception, such as an unknown item ID, is swallowed. The finally block releases
            // only the objects actually obtained.
            try
            {
                items = form.Items;
                item = items.Item(itemIndex);
                edit = item.Specific as EditText;
                if (edit != null)
                    edit.Active = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (edit != null)
                    Marshal.ReleaseComObject(edit);
                if (item != null)
                    Marshal.ReleaseComObject(item);
                if (items != null)
                    Marshal.ReleaseComObject(items);
            }
        }

        [Log]
        internal static void UpdateFontSize(Item[] arrItems, Item orgItem, bool releaseComObjects = true, int baseFontSize = 10)
        {
            ConnectionHolder.Company.GetCompanyService();
            float customFontHeight = ConnectionHolder.Application.FontHeight;

            // The offset applies half the font zoom. For example, with FontHeight 12 and base 10,
            // zoomFactor is 1.2, the difference is 2 and the offset is 1.1, so Left 100 becomes
            // 100*1.1 + 100*1/20 = 115 and Width 50 becomes 55.
            float zoomFactor = (float)customFontHeight / (float)baseFontSize;
            float customFontHeightDiffrence = customFontHeight - baseFontSize;
            float zoomFactorOffset = (zoomFactor - 1) / 2 + 1;
            foreach (Item item in arrItems)
            {
                // Top and Height come from orgItem, so every item lines up in one row with the
                // reference item.
                item.Top = orgItem.Top;
                item.Left = (int)(item.Left * zoomFactorOffset + item.Left * (customFontHeightDiffrence - 1) / 20);
                item.Height = orgItem.Height;
                item.Width = (int)(item.Width * zoomFactorOffset);
                if (releaseComObjects)
                    Marshal.ReleaseComObject(item);
            }

            if (releaseComObjects)
                Marshal.ReleaseComObject(orgItem);
        }

        [Log]
        internal static void SetAutoManagedAttributeToAll(bool? afm_Ok, bool? afm_Add, bool? afm_Find, bool? afm_View, IEnumerable items)
        {
            // A mode set to true goes into active, where items are editable. A mode set to false
            // stays in negation, where items are read-only. A mode left null is cleared from both
            // masks, so its setting is not changed.
            int active = 0;
            if (afm_Ok == true)
            {
                active |= (int)BoAutoFormMode.afm_Ok;
            }
            if (afm_Add == true)
            {
                active |= (int)BoAutoFormMode.afm_Add;
            }
            if (afm_Find == true)
            {
                active |= (int)BoAutoFormMode.afm_Find;
            }

            if (afm_View == true)
            {
                active |= (int)BoAutoFormMode.afm_View;
            }

            // For example, Ok=true, Add=false and Find=View=null give active afm_Ok, and negation
            // holds afm_Add but neither Find nor View.
            int negation = ~(int)active;
            if (afm_Ok == null)
            {
                negation &= ~(int)BoAutoFormMode.afm_Ok;
            }

            if (afm_Add == null)
            {
                negation &= ~(int)BoAutoFormMode.afm_Add;
            }

            if (afm_Find == null)
            {
                negation &= ~(int)BoAutoFormMode.afm_Find;
            }

            if (afm_View == null)
            {
                negation &= ~(int)BoAutoFormMode.afm_View;
            }



            foreach (Item item in items)
            {
                // Folders and items "1" and "2" are skipped and are not released.
                if(item.Type != BoFormItemTypes.it_FOLDER && item.UniqueID !="1" && item.UniqueID !="2")
                {
                    item.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, active, SAPbouiCOM.BoModeVisualBehavior.mvb_True);
                    item.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, negation, SAPbouiCOM.BoModeVisualBehavior.mvb_False);

                    Marshal.ReleaseComObject(item);
                } 
            }
        }
    }
}

/*
 * Reads a form's default size and per-item resize data from an XML form definition, then moves and
 * resizes the live form's items to match its current size. Both constructors pass the scaled form
 * size to each item in a PositionInfo. One constructor loads caller-supplied items by matching
 * uid, and the other builds an ItemResizeInfo from every resizeInfo element. UpdateFromOnLoad
 * refreshes the defaults from the open form, using the "smarker" item's position as the form size.
 * Resize feeds that same marker position to each item.
 */
#pragma warning disable 1591,1587
using CylaLia.Core.UI.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Tools
{
    [Log(AttributeExclude = false)]
    public class FormResizeInfo
    {
        public int DefaultWidth { get; set; }
        public int DefaultHeight { get; set; }

        /// <summary>
        /// Resize applies the entries in list order.
        /// </summary>
        private List<IItemResizeInfo> ItemsList { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Each caller-supplied item loads from the first item element whose uid equals its
        /// UniqueId, or from null when none matches.
        /// </summary>
        public FormResizeInfo(string FileName, List<IItemResizeInfo> _lst)
        {
            ItemsList = _lst;
            using (StreamReader r = new StreamReader(FileName))
            {
                XDocument xml = XDocument.Load(r);
                // The first attributed form element supplies height and width, each passed through
                // FormTools.UpdateByFontSize with 10.
                var form = xml.Descendants().FirstOrDefault(p => p.Name == "form" && p.HasAttributes);
                DefaultHeight = FormTools.UpdateByFontSize(Convert.ToInt32(form.Attribute("height").Value), 10);
                DefaultWidth = FormTools.UpdateByFontSize(Convert.ToInt32(form.Attribute("width").Value), 10);
                PositionInfo _pi = new PositionInfo();
                _pi.Width = DefaultWidth;
                _pi.Height = DefaultHeight;
                foreach (IItemResizeInfo item in ItemsList)
                {
                    var el = xml.Descendants().FirstOrDefault(p => p.Name == "item" && p.Attribute("uid").Value == item.UniqueId);
                    item.Load(el, _pi);
                }
            }
        }
        /// <summary>
        /// Prefers client_height and client_width, falling back to height and width when they are
        /// absent.
        /// </summary>
        public FormResizeInfo(string FileName)
        {
            ItemsList = new List<IItemResizeInfo>();
            using (StreamReader r = new StreamReader(FileName))
            {
                XDocument _xDoc = XDocument.Load(r);
                var form = _xDoc.Descendants().FirstOrDefault(p => p.Name == "form" && p.HasAttributes);
                DefaultHeight = FormTools.UpdateByFontSize(Convert.ToInt32(form.Attribute("client_height") == null ? form.Attribute("height").Value : form.Attribute("client_height").Value), 10);
                DefaultWidth = FormTools.UpdateByFontSize(Convert.ToInt32(form.Attribute("client_width") == null ? form.Attribute("width").Value : form.Attribute("client_width").Value), 10);
                PositionInfo _pi = new PositionInfo();
                _pi.Width = DefaultWidth;
                _pi.Height = DefaultHeight;
                // Every resizeInfo element anywhere in the file becomes one ItemResizeInfo, in
                // document order.
                var xmlItems = _xDoc.Descendants("resizeInfo");
                foreach (var xmlItem in xmlItems)
                {
                    ItemsList.Add(new ItemResizeInfo(xmlItem, _pi));
                }
            }
        }
        /// <summary>
        /// Replaces the file-based defaults with the open form's real layout, which is taken from
        /// its XML and its marker item.
        /// </summary>
        public void UpdateFromOnLoad(Form frm)
        {
            try
            {
                // The marker's Top stands for form height and its Left for form width, here and in
                // Resize.
                SAPbouiCOM.Item dummyItem = frm.Items.Item("smarker");
                this.DefaultHeight = dummyItem.Top;
                this.DefaultWidth = dummyItem.Left;

                string formResizeInfo = frm.GetAsXML();
                XDocument xmlResizeInfo = XDocument.Parse(formResizeInfo);
                foreach (ItemResizeInfo item in ItemsList)
                {
                    var el = xmlResizeInfo.Descendants().FirstOrDefault(p => p.Name == "item" && p.Attribute("uid").Value == item.UniqueId);
                    // Items with no matching element keep their earlier defaults.
                    if (el != null)
                    {
                        item.DefaultLeft = Convert.ToInt32(el.Attribute("left").Value);
                        item.DefaultTop = Convert.ToInt32(el.Attribute("top").Value);
                        item.DefaultWidth = Convert.ToInt32(el.Attribute("width").Value);
                        item.DefaultHeight = Convert.ToInt32(el.Attribute("height").Value);
                        item.DefaultFormHeight = DefaultHeight;
                        item.DefaultFormWidth = DefaultWidth;

                        int itemType = Convert.ToInt32(el.Attribute("type").Value);

                        // For example, DefaultHeight 400 and DefaultTop 100 give a TopRatio of
                        // 4.0.
                        item.TopRatio = ((double)DefaultHeight / (double)item.DefaultTop);
                        item.WidthRatio = ((double)DefaultWidth / (double)item.DefaultWidth);
                        item.HeightRatio = ((double)DefaultHeight / (double)item.DefaultHeight);
                    }
                }

                // When the event wrapper for this form type has a restore helper, the helper
                // records the form's UniqueID as updated on load.
                var eventWrapper = UIInitializator.ItemEventRegister.GetProperEvent(frm.TypeEx);

                if ((eventWrapper as ApplicationItemEvent).formRestoreAdjHelper != null)
                    (eventWrapper as ApplicationItemEvent).formRestoreAdjHelper.AddFormUpdatedOnLoad(frm.UniqueID);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns false and sets MaxiForm to "true" when MaxGridUDS holds a non-empty value.
        /// Returns true otherwise, including when either data source lookup throws.
        /// </summary>
        private bool CheckAndAppluMaximalizeGridFunctionality(Form frm)
        {
            try
            {
                if (!string.IsNullOrEmpty(frm.DataSources.UserDataSources.Item("MaxGridUDS").Value))
                {
                    frm.DataSources.UserDataSources.Item("MaxiForm").Value = "true";

                    return false;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        public void Resize(ref Form frm)
        {
            try
            {
                // A false result skips all item moves for this call.
                if (!CheckAndAppluMaximalizeGridFunctionality(frm))
                    return;
                SAPbouiCOM.Item dummyItem = frm.Items.Item("smarker");
                PositionInfo dummy = new PositionInfo();
                dummy.Width = dummyItem.Left;
                dummy.Height = dummyItem.Top;
                foreach (IItemResizeInfo item in ItemsList)
                {
                    try
                    {
                        // The item computes its new position from the marker-based form size.
                        PositionInfo pn = item.Resize(dummy);
                        SAPbouiCOM.Item fItem = frm.Items.Item(item.UniqueId);
                        fItem.Width = pn.Width;
                        fItem.Height = pn.Height;
                        fItem.Left = pn.Left;
                        fItem.Top = pn.Top;
                    }
                    catch (Exception) { };
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
#pragma warning restore 1591,1587

/*
 * Builds a flat list of SapBoMenuData from the host application's menu XML. Each Type "2" Menu
 * nested anywhere under the Menu with UniqueID 43520 becomes one item, holding its id, its text
 * without ampersands, its count of direct children and a readable path. ProduceXPath walks from an
 * element up to the root to build an XPath-like string. ConvertToSapBoMenuPath strips that string
 * to a chain of unique ids under the translated modules label, and
 * GenerateSapBoDescriptionMenuPath then swaps each id for the matching item's description. That
 * last step needs the complete list, so it runs once after every item is added.
 */
using CylaLia.Core.Translations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.Core.UI.Menu.MenuConfigurator
{
    public class SapBoMenuExtractor
    {
        private List<SapBoMenuData> sapBoMenuItems;

        private string sapBoMenuXml;

        public SapBoMenuExtractor()
        {
            this.sapBoMenuItems = new List<SapBoMenuData>();
            this.sapBoMenuXml = String.Empty;
        }

        /// <summary>
        /// A null Menus argument gives an empty list. An empty XML string throws, and any error
        /// raised while parsing or collecting is wrapped.
        /// </summary>
        public SapBoMenuExtractor(SAPbouiCOM.Menus sapBoMenu)
        {
            if (sapBoMenu != null)
            {
                try
                {
                    sapBoMenuXml = sapBoMenu.GetAsXML();

                    if (!String.IsNullOrEmpty(sapBoMenuXml))
                    {
                        sapBoMenuItems = new List<SapBoMenuData>();
                        XDocument document = XDocument.Parse(sapBoMenuXml);
                        if (document != null)
                        {
                            // Descendants is taken below the 43520 element, so popups at any depth
                            // under it are collected, not just its direct children.
                            var popups = document.Descendants("Menu")
                            .Where(menu => menu.Attribute("UniqueID").Value == "43520")
                            .Descendants("Menu")
                            .Where(popup => popup.Attribute("Type").Value == "2");

                            if (popups.Count() != 0)
                            {
                                foreach (var popup in popups)
                                {
                                    // Direct children are found by the FatherUID attribute rather
                                    // than by XML nesting.
                                    var childs = popup.Descendants("Menu").Where(child => child.Attribute("FatherUID").Value == popup.Attribute("UniqueID").Value);

                                    String path = ProduceXPath(popup);
                                    path = this.ConvertToSapBoMenuPath(path);

                                    // The first element with a given UniqueID wins; later
                                    // duplicates are dropped.
                                    if (!this.sapBoMenuItems.Exists(child => child.UniqueId == popup.Attribute("UniqueID").Value))
                                    {
                                        // Ampersands are removed from the display text, so
                                        // "&Sales" is stored as "Sales".
                                        this.sapBoMenuItems.Add(new SapBoMenuData(popup.Attribute("UniqueID").Value, popup.Attribute("String").Value.Replace("&", String.Empty), path, childs.Count()));
                                    }
                                }
                            }
                            this.GenerateSapBoDescriptionMenuPath();
                        }
                    }
                    else
                    {
                        throw new Exception("It is not possible to retrieve the XML definition of SAP Business One's Modules menu collection.");
                    }
                }
                catch (Exception innerException)
                {
                    throw new Exception("An error occurred while the SapBoMenuExtractor object was initializing.", innerException);
                }
            }
            else
            {
                this.sapBoMenuItems = new List<SapBoMenuData>();
            }
        }
        private String ProduceXPath(XElement element)
        {
            String xpath = String.Empty;
            String parentPath = String.Empty;
            String attributes = String.Empty;
            if (element.Parent != null)
            {
                parentPath = ProduceXPath(element.Parent);
            }
            if (element.Attribute("UniqueID") != null)
            {
                // The literal marker "&quote;" stands in for quotes and is what the path
                // conversion searches for, so both must use the same spelling.
                attributes += "[@UniqueID=&quote;" + element.Attribute("UniqueID").Value + "&quote;]";
            }

            xpath = parentPath + "/" + element.Name?.ToString() + attributes;

            return xpath;
        }

        /// <summary>
        /// Rewrites each item's Path in place. It splits on '/', skips empty segments and the
        /// segment that starts with the modules label, and replaces each remaining id that belongs
        /// to an item in the list with that item's Description; ids not in the list stay unchanged.
        /// With label M, the path /M/A1/B2 becomes /M/Sales/Orders when A1 is described as Sales
        /// and B2 as Orders.
        /// </summary>
        private void GenerateSapBoDescriptionMenuPath()
        {
            String sapBoModulesMenuString = Translation.GetTranslatedMessage("CT_PF_SapBoModulesMenuString");

            foreach (SapBoMenuData popup in this.sapBoMenuItems)
            {
                string[] menuItemIds = popup.Path.Split('/');

                for (int i = 0; i < menuItemIds.Length; i++)
                {
                    if (String.IsNullOrEmpty(menuItemIds[i]) || menuItemIds[i].StartsWith(sapBoModulesMenuString))
                    {
                        continue;
                    }

                    List<SapBoMenuData> menus = sapBoMenuItems.Where(menu => menu.UniqueId == menuItemIds[i]).ToList<SapBoMenuData>();

                    if (menus.Count() > 0)
                    {
                        // Replace swaps every occurrence of this segment's text anywhere in the
                        // path, not only at position i.
                        popup.Path = popup.Path.Replace(menuItemIds[i], menus[0].Description);
                    }
                }
            }
        }

        private String ConvertToSapBoMenuPath(String path)
        {
            String sapBoModulesMenuString = Translation.GetTranslatedMessage("CT_PF_SapBoModulesMenuString");

            // The collapse to "/" plus the label happens only when the ancestors match this
            // literal prefix exactly.
            path = path.Replace("/Application/Menus/action/Menu[@UniqueID=&quote;43520&quote;]/Menus/action", "/" + sapBoModulesMenuString);

            while (path.Contains("Menu[@UniqueID=&quote;"))
            {
                path = path.Replace("Menu[@UniqueID=&quote;", String.Empty);
            }
            while (path.Contains("&quote;]/Menus/action[@type=&quote;add&quote;]"))
            {
                path = path.Replace("&quote;]/Menus/action[@type=&quote;add&quote;]", String.Empty);
            }
            // This removes the Menus/action levels between ids, which leaves each id followed by
            // its closing marker.
            while (path.Contains("/Menus/action"))
            {
                path = path.Replace("/Menus/action", String.Empty);
            }
            while (path.Contains("&quote;]"))
            {
                path = path.Replace("&quote;]", String.Empty);
            }

            return path;
        }

        /// <summary>
        /// The setter replaces the list wholesale, and paths are not regenerated for a list
        /// assigned here.
        /// </summary>
        public List<SapBoMenuData> MenuData
        {
            get { return this.sapBoMenuItems; }
            set { this.sapBoMenuItems = value; }
        }
    }
}

/*
 * Describes one workflow step for XmlSerializer: name, before, after and hiddenName attributes, a
 * Refresh element, and UIElements and UIGroups lists. Condition and ViewName carry no attribute,
 * so they are written as child elements. Clone yields a copy whose condition, items and groups can
 * be changed without touching the original.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.ApplicationDescription;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class Step : ICloneable
    {
        public Step()
        {
            Name = "";
            ViewName = "";
            BeforeStep = "";
            AfterStep = "";
            HiddenName = "";
        }

        private string _name;
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public Condition Condition { get; set; }

        public string ViewName { get; set; }

        [XmlAttribute("before")]
        public string BeforeStep { get; set; }

        [XmlAttribute("after")]
        public string AfterStep { get; set; }

        [XmlAttribute("hiddenName")]
        public string HiddenName { get; set; }

        [XmlElement("Refresh")]
        public RefreshData Refresh
        { get; set; }

        [XmlArray("UIElements")]
        [XmlArrayItem("Item")]
        public Item[] Items { get; set; }

        [XmlArray("UIGroups")]
        [XmlArrayItem("UIGroup")]
        public UIGroup[] UIGroups { get; set; }

        /// <summary>
        /// Flag (int/bool) value which indicate if the weighing process is enabled or not in this workflow step;
        /// </summary>
        [XmlAttribute("WeightEnabled")]
        public bool WeightEnabled { get; set; }

        /// <summary>
        /// The constructor doesn't set FocusedElement, so it starts null, and XmlSerializer then
        /// writes no attribute for it.
        /// </summary>
        [XmlAttribute("FocusedElement")]
        public string FocusedElement { get; set; }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies the strings and flags and the Refresh reference, so Refresh stays
        /// shared between original and copy. Condition and each element of Items and UIGroups are
        /// cloned separately. A null Condition, Items or UIGroups stays null.
        /// </summary>
        public object Clone()
        {
            Step step = this.MemberwiseClone() as Step;
            if (this.Condition != null)
                step.Condition = this.Condition.Clone() as Condition;
            if (Items != null)
                step.Items = Items.Select(p => p.Clone() as AppDescription.Item).ToArray();
            if (UIGroups != null)
                step.UIGroups = UIGroups.Select(p => p.Clone() as UIGroup).ToArray();
            return step;
        }

        #endregion ICloneable Members
    }
}

/*
 * Exposes the Object and LogInst entries of FieldDictionary as typed properties, and forwards
 * change-event subscriptions to delegate fields.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups, IUDOChildBean, IEnumerable<IItemDetailsGroups>
    {
        public event EventHandler ObjectChanged { add { afag += value; } remove { afag -= value; } }
        /// <summary>
        /// DefaultValue only records metadata; the getter still returns whatever FieldDictionary
        /// holds, cast to string.
        /// </summary>
        [DefaultValue("")]
        public string Object { get { return ((string)(FieldDictionary["Object"].Value)); } set { FieldDictionary["Object"].Value = value; } }
        public event EventHandler LogInstChanged { add { eventHandlerSlot04 += value; } remove { eventHandlerSlot04 -= value; } }
        /// <summary>
        /// Unboxing to Int32 needs the stored value to be a boxed int; null or another numeric type
        /// throws.
        /// </summary>
        [DefaultValue(0)]
        public Int32 LogInst { get { return ((Int32)(FieldDictionary["LogInst"].Value)); } set { FieldDictionary["LogInst"].Value = value; } }
        public event EventHandler U_GrpCodeChanged { add { afai += value; } remove { afai -= value; } }
    }
}

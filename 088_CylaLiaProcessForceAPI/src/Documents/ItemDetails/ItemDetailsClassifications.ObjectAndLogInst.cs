/*
 * Exposes a classification child row's Object and LogInst fields as properties, along with change
 * events. Each property reads and writes the Value of the FieldDictionary entry keyed by its own
 * name. Each event's add and remove accessors combine handlers into a private delegate field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications, IUDOChildBean, IEnumerable<IItemDetailsClassifications>, IEnumerable
    {
        /// <summary>
        /// Subscribing only stores the handler in objectChangedHandler; the Object setter does not
        /// invoke it.
        /// </summary>
        public event EventHandler ObjectChanged
        {
            add { objectChangedHandler += value; }
            remove { objectChangedHandler -= value; }
        }
        [DefaultValue("")]
        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }
        public event EventHandler LogInstChanged
        {
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }
        /// <summary>
        /// The declared default is 0, where Object's is an empty string.
        /// </summary>
        [DefaultValue(0)]
        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }
        /// <summary>
        /// Handlers are kept in uClsCodeChangedHandler, using the same add and remove pattern as
        /// the other events.
        /// </summary>
        public event EventHandler U_ClsCodeChanged
        {
            add { uClsCodeChangedHandler += value; }
            remove { uClsCodeChangedHandler -= value; }
        }
    }
}

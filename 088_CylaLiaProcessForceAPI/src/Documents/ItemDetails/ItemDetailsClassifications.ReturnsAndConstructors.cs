/*
 * Exposes two yes/no flags, U_Returns and U_Other, which read and write FieldDictionary entries,
 * and turns generic value changes into per-field change events. Each custom event accessor keeps
 * its subscribers in a private delegate field. InitChild subscribes handlers to the field events,
 * registers a row-number column and a string declaration, and subscribes to ValueChanged. The
 * ValueChanged handler then uses the property name to pick which delegate to invoke. Per-field
 * events therefore fire only after InitChild has run.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications
    {
        public event EventHandler U_ReturnsChanged
        {
            // Delegate.Combine returns the new handler unchanged when the field is null, so the
            // first subscription simply stores it.
            add => returnsChangedHandler = (EventHandler)System.Delegate.Combine(returnsChangedHandler, value);
            // Removing the last subscriber leaves the field null, which is why the dispatcher
            // below checks for null before invoking.
            remove => returnsChangedHandler = (EventHandler)System.Delegate.Remove(returnsChangedHandler, value);
        }
        /// <summary>
        /// DefaultValue is metadata only; the stored value comes from FieldDictionary, not from
        /// this attribute.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_Returns { get => FieldDictionary["U_Returns"].Value; set => FieldDictionary["U_Returns"].Value = value; }

        public event EventHandler U_OtherChanged
        {
            add => otherChangedHandler = (EventHandler)System.Delegate.Combine(otherChangedHandler, value);
            remove => otherChangedHandler = (EventHandler)System.Delegate.Remove(otherChangedHandler, value);
        }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_Other { get => FieldDictionary["U_Other"].Value; set => FieldDictionary["U_Other"].Value = value; }
        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans and add no state of
        /// their own.
        /// </summary>
        public ItemDetailsClassifications(ChildBeans childBeans) : base(childBeans)
        {
        }
        public ItemDetailsClassifications(bool master) : base(master)
        {
        }
        public ItemDetailsClassifications(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }
        /// <summary>
        /// Converts the zero-based CurrentPos to a one-based display string, for example CurrentPos
        /// 0 gives "1" and 4 gives "5".
        /// </summary>
        public string DS_RowNumber => (CurrentPos + 1).ToString();
        public override void InitChild()
        {
            // The class-code change gets its own handler, while every other field below shares
            // ItemDetailsClassificationsChanged.
            U_ClsCodeChanged += new EventHandler(ItemDetailsClassifications_U_ClsCodeChanged);
            U_MSDSChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_PickListsChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_ProdOrdersChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_PurOrdersChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_ShipDocChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_ReturnsChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_OtherChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_FromDateChanged += new EventHandler(ItemDetailsClassificationsChanged);
            U_ToDateChanged += new EventHandler(ItemDetailsClassificationsChanged);
            // Binds DS_RowNumber to the same column name that RowNumUDS is set to below, so both
            // refer to one row-number source.
            List_DynamicFields.Add("DS_RowNumber", "ClsRowNoDs");
            UDSDeclaration packageDeclaration = new UDSDeclaration("ClassificationName", "ClsNamDs", typeof(string));
            UDSDeclaration.Add(packageDeclaration);
            RowNumUDS = "ClsRowNoDs";
            // This subscription comes last, so field events are only dispatched once the handlers
            // above are attached.
            ValueChanged += ItemDetailsClassifications_ValueChanged;
        }
        private void ItemDetailsClassifications_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Each case fires only when its delegate has subscribers and RaiseEvents is true. When
            // RaiseEvents is false, changes still happen but no per-field event is raised.
            switch (eventArgs.PropertyName)
            {
                case "U_ClsCode":
                    if (uClsCodeChangedHandler != null && RaiseEvents)
                        uClsCodeChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_MSDS":
                    if (afeg != null && RaiseEvents)
                        afeg(this, EventArgs.Empty);
                    break;
                case "U_PickLists":
                    if (U_PickListsChanged != null && RaiseEvents)
                        U_PickListsChanged(this, EventArgs.Empty);
                    break;
                case "U_ProdOrders":
                    if (afed != null && RaiseEvents)
                        afed(this, EventArgs.Empty);
                    break;
                case "U_PurOrders":
                    if (purOrdersChangedHandler != null && RaiseEvents)
                        purOrdersChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_ShipDoc":
                    if (U_ShipDocChanged != null && RaiseEvents)
                        U_ShipDocChanged(this, EventArgs.Empty);
                    break;
                case "U_Returns":
                    if (returnsChangedHandler != null && RaiseEvents)
                        returnsChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_Other":
                    if (otherChangedHandler != null && RaiseEvents)
                        otherChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_FromDate":
                    if (fromDateChangedHandler != null && RaiseEvents)
                        fromDateChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_ToDate":
                    if (toDateChangedHandler != null && RaiseEvents)
                        toDateChangedHandler(this, EventArgs.Empty);
                    break;
                // Property names not listed above, for example a change to an unlisted field,
                // raise no event here.
                default:
                    break;
            }
        }
    }
}

/*
 * Wraps an SAP Business One UI item so that each property and method forwards to the underlying
 * COM Item, which the base class holds as OriginalComObject. The object returned by Specific is
 * wrapped once, stored among the base class's child objects and returned from that store on later
 * reads. Every forwarding member casts OriginalComObject with "as", so a non-Item object there
 * turns each access into a NullReferenceException.
 */
using System;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Form
{
    /// <summary>
    /// Adds no fields of its own: all state lives in the COM item and in the ChildObjects store it
    /// inherits.
    /// </summary>
    public class DisposableItem : DisposableBase
    {
        #region constructors

        /// <summary>
        /// Passes the COM item and its owning DisposableItems collection straight to
        /// DisposableBase; nothing else is set up here.
        /// </summary>
        public DisposableItem(SAPbouiCOM.Item item, DisposableItems items) : base(item, items)
        {
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Lazily creates and caches the type-specific wrapper, so repeated reads return the same
        /// wrapper instance instead of asking the COM item again.
        /// </summary>
        public object Specific
        {
            get
            {
                // Rectangles are rejected before any cache lookup, so reading Specific on a
                // rectangle throws on every call.
                if ((this.OriginalComObject as SAPbouiCOM.Item).Type == SAPbouiCOM.BoFormItemTypes.it_RECTANGLE)
                {
                    throw new SpecificObjectIsNoAvailableForRectangleException();
                }
                // The fixed key string is the cache slot for the specific wrapper; it must match
                // the key passed to AddChildObject below or the cache never hits.
                if (ChildObjects.ContainsKey("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D"))
                {
                    return ChildObjects["6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D"];
                }
                else
                {
                    var specificObject = (OriginalComObject as SAPbouiCOM.Item).Specific;

                    // GetDisposableSpecific gets the raw COM specific object, the item's type and
                    // this wrapper as parent, so the returned wrapper is chosen by item type
                    // rather than by the runtime class of the COM object.
                    var specificObjectDisposableItem = GetDisposableSpecific(specificObject, (OriginalComObject as SAPbouiCOM.Item).Type,this);
                    // Storing the wrapper here is what lets the ContainsKey check above succeed on
                    // the next read.
                    this.AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", specificObjectDisposableItem);
                    return specificObjectDisposableItem;
                }
            }
        }

        public bool AffectsFormMode
        {
            get => (OriginalComObject as SAPbouiCOM.Item).AffectsFormMode;
            set => (OriginalComObject as SAPbouiCOM.Item).AffectsFormMode = value;
        }

        public int BackColor
        {
            get => (OriginalComObject as SAPbouiCOM.Item).BackColor;
            set => (OriginalComObject as SAPbouiCOM.Item).BackColor = value;
        }

        public string Description
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Description;
            set => (OriginalComObject as SAPbouiCOM.Item).Description = value;
        }

        public bool DisplayDesc
        {
            get => (OriginalComObject as SAPbouiCOM.Item).DisplayDesc;
            set => (OriginalComObject as SAPbouiCOM.Item).DisplayDesc = value;
        }

        public bool Enabled
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Enabled;
            set => (OriginalComObject as SAPbouiCOM.Item).Enabled = value;
        }

        public int FontSize
        {
            set => (OriginalComObject as SAPbouiCOM.Item).FontSize = value;
            get => (OriginalComObject as SAPbouiCOM.Item).FontSize;
        }

        public int ForeColor
        {
            get => (OriginalComObject as SAPbouiCOM.Item).ForeColor;
            set => (OriginalComObject as SAPbouiCOM.Item).ForeColor = value;
        }

        public int FromPane
        {
            set => (OriginalComObject as SAPbouiCOM.Item).FromPane = value;
            get => (OriginalComObject as SAPbouiCOM.Item).FromPane;
        }

        public int Height
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Height;
            set => (OriginalComObject as SAPbouiCOM.Item).Height = value;
        }

        public int Left
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Left;
            set => (OriginalComObject as SAPbouiCOM.Item).Left = value;
        }

        public string LinkTo
        {
            set => (OriginalComObject as SAPbouiCOM.Item).LinkTo = value;
            get => (OriginalComObject as SAPbouiCOM.Item).LinkTo;
        }

        public bool RightJustified
        {
            set => (OriginalComObject as SAPbouiCOM.Item).RightJustified = value;
            get => (OriginalComObject as SAPbouiCOM.Item).RightJustified;
        }

        public int TextStyle
        {
            set => (OriginalComObject as SAPbouiCOM.Item).TextStyle = value;
            get => (OriginalComObject as SAPbouiCOM.Item).TextStyle;
        }

        public int Top
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Top;
            set => (OriginalComObject as SAPbouiCOM.Item).Top = value;
        }

        public int ToPane
        {
            set => (OriginalComObject as SAPbouiCOM.Item).ToPane = value;
            get => (OriginalComObject as SAPbouiCOM.Item).ToPane;
        }

        /// <summary>
        /// Read-only; Specific uses the same COM value to pick its wrapper and to reject
        /// rectangles.
        /// </summary>
        public SAPbouiCOM.BoFormItemTypes Type
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Type;
        }

        /// <summary>
        /// Read-only, since the identifier is fixed once the COM item exists.
        /// </summary>
        public string UniqueID
        {
            get => (OriginalComObject as SAPbouiCOM.Item).UniqueID;
        }

        public bool Visible
        {
            set => (OriginalComObject as SAPbouiCOM.Item).Visible = value;
            get => (OriginalComObject as SAPbouiCOM.Item).Visible;
        }

        public int Width
        {
            get => (OriginalComObject as SAPbouiCOM.Item).Width;
            set => (OriginalComObject as SAPbouiCOM.Item).Width = value;
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Each public method carries the PostSharp Log attribute with the same profile name, so
        /// every call goes through that logging aspect before reaching the COM item. With no
        /// argument this performs a regular click.
        /// </summary>
        [Log("extreeme")]
        public void Click(SAPbouiCOM.BoCellClickType ClickType = SAPbouiCOM.BoCellClickType.ct_Regular)
        {
            (OriginalComObject as SAPbouiCOM.Item).Click(ClickType);
        }

        /// <summary>
        /// Keeps the COM call's result in a local before returning it and adds no change of its
        /// own.
        /// </summary>
        [Log("extreeme")]
        public SAPbouiCOM.BoModeVisualBehavior GetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr AttrType, SAPbouiCOM.BoAutoFormMode Mode)
        {
            var result = (OriginalComObject as SAPbouiCOM.Item).GetAutoManagedAttribute(AttrType, Mode);

            return result;
        }

        [Log("extreeme")]
        public void Refresh()
        {
            (OriginalComObject as SAPbouiCOM.Item).Refresh();
        }

        /// <summary>
        /// ModeMask is an int rather than a single BoAutoFormMode, so callers can pass several
        /// modes combined into one value in a single call.
        /// </summary>
        [Log("extreeme")]
        public void SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr AttrType, int ModeMask, SAPbouiCOM.BoModeVisualBehavior Behavior)
        {
            (OriginalComObject as SAPbouiCOM.Item).SetAutoManagedAttribute(AttrType, ModeMask, Behavior);
        }

        /// <summary>
        /// Forwards to the COM item's Update, a separate call from Refresh above; each one only
        /// passes the call through.
        /// </summary>
        [Log("extreeme")]
        public void Update()
        {
            (OriginalComObject as SAPbouiCOM.Item).Update();
        }

        #endregion methods
    }
}

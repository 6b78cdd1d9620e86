/*
 * Wraps an SAP Business One UI API grid column COM object so that it joins the parent-child tree
 * kept by DisposableBase. The constructor wraps the column's title right away and registers it as
 * a child under a fixed key. Specific builds a type-specific column wrapper the first time it is
 * read and registers it under a second fixed key, so later reads return that same instance. The
 * other properties and Click forward to the COM object on each call, casting OriginalComObject
 * with `as`, so this class caches none of their values.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableGridColumn : CylaLia.Core.UI.Disposable.Base.DisposableBase
    {
        public DisposableColumnTitle TitleObject
        {
            get
            {
                return _columnTitle;
            }
        }
        /// <summary>
        /// Looks in ChildObjects for a wrapper built earlier and calls DetermineSpecific only when
        /// none is registered. Because DetermineSpecific registers what it builds, the second and
        /// later reads return the first object instead of creating another.
        /// </summary>
        public object Specific
        {
            get
            {
                if (ChildObjects.ContainsKey("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D"))
                {
                    return ChildObjects["6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D"];
                }
                else
                {
                    return DetermineSpecific();
                }
            }
        }
        /// <summary>
        /// Assigned only in the constructor and also held in ChildObjects, so TitleObject returns
        /// the same wrapper for the life of this column.
        /// </summary>
        private DisposableColumnTitle _columnTitle;
        public DisposableGridColumn(SAPbouiCOM.GridColumn originalComObject, DisposableGridColumns parent)
            : base(originalComObject, parent)
        {
            // OriginalComObject is read back from the base class after base(...) has received the
            // COM column. The title is wrapped and registered at construction, so each column
            // wrapper holds one title wrapper from the start.
            SAPbouiCOM.ColumnTitle columnTitle = (OriginalComObject as SAPbouiCOM.GridColumn).TitleObject;
            _columnTitle = new DisposableColumnTitle(columnTitle, this);
            AddChildObject("0D0003A4-3418-4C84-A78A-5CE9B87C522A", _columnTitle);
        }
        public bool AffectsFormMode
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).AffectsFormMode;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).AffectsFormMode = value;
            }
        }

        public int BackColor
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).BackColor;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).BackColor = value;
            }
        }

        public string Description
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).Description;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).Description = value;
            }
        }
        public bool Editable
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).Editable;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).Editable = value;
            }
        }

        public int FontSize
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).FontSize;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).FontSize = value;
            }
        }

        public int ForeColor
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).ForeColor;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).ForeColor = value;
            }
        }
        public bool RightJustified
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).RightJustified;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).RightJustified = value;
            }
        }

        public int TextStyle
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).TextStyle;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).TextStyle = value;
            }
        }
        /// <summary>
        /// DetermineSpecific reads this value to choose which wrapper Specific returns.
        /// </summary>
        public SAPbouiCOM.BoGridColumnType Type
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).Type;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).Type = value;
            }
        }
        /// <summary>
        /// Read-only here, because there is no setter to forward.
        /// </summary>
        public string UniqueID
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).UniqueID;
            }
        }
        public bool Visible
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).Visible;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).Visible = value;
            }
        }
        public int Width
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumn).Width;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).Width = value;
            }
        }

        /// <summary>
        /// Compares the live column Type against four supported kinds and casts the same COM object
        /// to the matching column interface. For example, a column whose Type is gct_ComboBox
        /// yields a DisposableComboBoxColumn, which is added under the Specific key and then
        /// returned. Any type not listed here throws UnknownControlTypeException and registers
        /// nothing.
        /// </summary>
        private object DetermineSpecific()
        {
            if ((OriginalComObject as SAPbouiCOM.GridColumn).Type == SAPbouiCOM.BoGridColumnType.gct_EditText)
            {
                SAPbouiCOM.EditTextColumn column = OriginalComObject as SAPbouiCOM.EditTextColumn;
                DisposableEditTextColumn disposableColumn = new DisposableEditTextColumn(column, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableColumn);
                return disposableColumn;
            }
            else if ((OriginalComObject as SAPbouiCOM.GridColumn).Type == SAPbouiCOM.BoGridColumnType.gct_ComboBox)
            {
                SAPbouiCOM.ComboBoxColumn column = OriginalComObject as SAPbouiCOM.ComboBoxColumn;
                DisposableComboBoxColumn disposableColumn = new DisposableComboBoxColumn(column, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableColumn);
                return disposableColumn;
            }
            else if ((OriginalComObject as SAPbouiCOM.GridColumn).Type == SAPbouiCOM.BoGridColumnType.gct_CheckBox)
            {
                SAPbouiCOM.CheckBoxColumn column = OriginalComObject as SAPbouiCOM.CheckBoxColumn;
                DisposableCheckBoxColumn disposableColumn = new DisposableCheckBoxColumn(column, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableColumn);
                return disposableColumn;
            }
            else if ((OriginalComObject as SAPbouiCOM.GridColumn).Type == SAPbouiCOM.BoGridColumnType.gct_Picture)
            {
                SAPbouiCOM.PictureColumn column = OriginalComObject as SAPbouiCOM.PictureColumn;
                DisposablePictureColumn disposableColumn = new DisposablePictureColumn(column, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableColumn);
                return disposableColumn;
            }
            else
            {
                throw new CylaLia.Core.UI.Disposable.Exceptions.UnknownControlTypeException();
            }
        }
		
        /// <summary>
        /// Forwards the click to the COM column. It is a single click unless doubleClick is true,
        /// and the mask passed is 0 unless the caller supplies one. `throw;` rethrows the original
        /// exception with its stack trace intact.
        /// </summary>
        public void Click(int rowIndex, bool doubleClick=false, int ModifiersMask=0)
        {
            try
            {
                (OriginalComObject as SAPbouiCOM.GridColumn).Click(rowIndex, doubleClick, ModifiersMask);
            }
            catch
            {
                throw;
            }
        }
    }
}

/*
 * Wraps an SAP Business One grid picture column, holding its title and column settings as child
 * wrappers registered under fixed GUID keys in the constructor. Every property casts
 * OriginalComObject to PictureColumn and reads or writes the COM value on each access, so nothing
 * is cached here. The per-row methods Click, GetPath and SetPath pass the row index to the COM
 * column unchanged.
 */
using System;
using CylaLia.Core.UI.Disposable.Base;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposablePictureColumn : DisposableBase
    {
        #region Fields
        /// <summary>
        /// Wrapper for the COM TitleObject, built once in the constructor with this column as its
        /// parent.
        /// </summary>
        private DisposableColumnTitle _columnTitle;
        /// <summary>
        /// Wrapper for the COM ColumnSetting, built alongside the title wrapper.
        /// </summary>
        private DisposableColumnSettings _settings;
        #endregion

        #region Properties
        public DisposableColumnTitle TitleObject { get { return _columnTitle; } }
        public DisposableColumnSettings ColumnSetting { get { return _settings; } }

        /// <summary>
        /// Like every property below, this casts with "as" on each access. If OriginalComObject is
        /// not a PictureColumn, the cast yields null and the access throws NullReferenceException.
        /// </summary>
        public bool AffectsFormMode
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).AffectsFormMode;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).AffectsFormMode = value;
            }
        }

        /// <summary>
        /// Colours are plain int values passed to the COM column without conversion.
        /// </summary>
        public int BackColor
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).BackColor;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).BackColor = value;
            }
        }

        public string Description
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).Description;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).Description = value;
            }
        }

        public bool Editable
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).Editable;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).Editable = value;
            }
        }

        public int FontSize
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).FontSize;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).FontSize = value;
            }
        }

        public int ForeColor
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).ForeColor;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).ForeColor = value;
            }
        }

        public bool RightJustified
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).RightJustified;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).RightJustified = value;
            }
        }

        public int TextStyle
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).TextStyle;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).TextStyle = value;
            }
        }

        /// <summary>
        /// Setting Type writes the column type straight to the COM grid column. The wrapper itself
        /// stays a DisposablePictureColumn whatever value is set.
        /// </summary>
        public SAPbouiCOM.BoGridColumnType Type
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).Type;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).Type = value;
            }
        }

        /// <summary>
        /// There is no setter, so the column's ID can only be read through this wrapper.
        /// </summary>
        public string UniqueID
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).UniqueID;
            }
        }

        public bool Visible
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).Visible;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).Visible = value;
            }
        }

        public int Width
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.PictureColumn).Width;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.PictureColumn).Width = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The parent must be a DisposableGridColumn, unlike the IDisposableBase parents taken by
        /// the combo box and static text wrappers. Both COM sub-objects are read and both wrappers
        /// are created before either is registered, each under its own GUID key.
        /// </summary>
        public DisposablePictureColumn(SAPbouiCOM.PictureColumn originalComObject, DisposableGridColumn parentColumn)
            : base(originalComObject, parentColumn)
        {
            var columnTitle = (OriginalComObject as SAPbouiCOM.PictureColumn).TitleObject;
            var settings = (OriginalComObject as SAPbouiCOM.PictureColumn).ColumnSetting;
            _columnTitle = new DisposableColumnTitle(columnTitle, this);
            _settings = new DisposableColumnSettings(settings, this);
            this.AddChildObject("880459C3-6173-4DBD-9A1D-83DBDAE08D80", _columnTitle);
            this.AddChildObject("26731E3D-0F7E-467B-9568-FF2AE016A085", _settings);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clicks the given row. doubleClick defaults to false and ModifiersMask to 0, so a plain
        /// call is a single click with no modifiers. The call goes through the IPictureColumn
        /// interface rather than the class.
        /// </summary>
        [Log]
        public void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = 0)
        {
            ((SAPbouiCOM.IPictureColumn)(OriginalComObject as SAPbouiCOM.PictureColumn)).Click(rowIndex, doubleClick, ModifiersMask);
        }

        /// <summary>
        /// Returns the picture path the COM column holds for rowIndex. No range check is done here,
        /// so an out-of-range row is left to the COM object.
        /// </summary>
        [Log]
        public string GetPath(int rowIndex)
        {
            return (OriginalComObject as SAPbouiCOM.PictureColumn).GetPath(rowIndex);
        }

        /// <summary>
        /// Writes newVal as the picture path for rowIndex, passing both straight to the COM column.
        /// </summary>
        [Log]
        public void SetPath(int rowIndex, string newVal)
        {
            (OriginalComObject as SAPbouiCOM.PictureColumn).SetPath(rowIndex, newVal);
        }
        #endregion
    }
}

/*
 * Wraps one matrix cell and works out, on the first read of Specific, which control wrapper fits
 * the object inside the cell. DetermineSpecific tries each wrapper constructor in a fixed order
 * and keeps the first one that does not throw. It stores that wrapper under a fixed child key, so
 * later reads of Specific return the cached wrapper without probing again. Click passes straight
 * through to the COM cell.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using SAPbouiCOM;
using System;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableMatrixCell : DisposableBase
    {
        #region Properties

        /// <summary>
        /// <see cref="DisposableEditText"/>,
        /// <see cref="DisposableComboBox"/>,
        /// <see cref="DisposableCheckBox"/>,
        /// <see cref="DisposableLinkedButton"/>,
        /// <see cref="DisposableActiveX"/>,
        /// <see cref="DisposablePictureBox"/>
        /// </summary>    
        public object Specific
        {
            get
            {
                // Only the first read does the type probing; after a wrapper is registered under
                // this key, every later read returns it from ChildObjects.
                if (ChildObjects.ContainsKey("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D"))
                    return ChildObjects["6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D"];
                else
                    return DetermineSpecific();
            }
        }

        #endregion

        #region Constructors
        public DisposableMatrixCell(SAPbouiCOM.Cell cell, DisposableMatrixCells parentCells) : base(cell, parentCells) { }
        #endregion
        private object DetermineSpecific()
        {
            // Declaring the value dynamic lets the same COM object go to every constructor below.
            // A type that does not fit fails as an exception at run time rather than at compile
            // time, and the empty catch blocks swallow it so the next type is tried.
            dynamic a = (OriginalComObject as SAPbouiCOM.Cell).Specific;
            try
            {
                // Order decides the result: edit text is tried first, then combo box, check box,
                // linked button, ActiveX and picture box, and the first success wins.
                var disposableEdt = new DisposableEditText(a, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableEdt);
                return disposableEdt;
            }
            catch { }
            try
            {
                var disposableComboBox = new DisposableComboBox(a, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableComboBox);
                return disposableComboBox;
            }
            catch { }
            try
            {
                var disposableCheckBox = new DisposableCheckBox(a, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableCheckBox);
                return disposableCheckBox;
            }
            catch { }
            try
            {
                var disposableLinkedButton = new DisposableLinkedButton(a, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableLinkedButton);
                return disposableLinkedButton;
            }
            catch { }
            try
            {
                var disposableActiveX = new DisposableActiveX(a, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposableActiveX);
                return disposableActiveX;
            }
            catch { }
            try
            {
                var disposablePictureBox = new DisposablePictureBox(a, this);
                AddChildObject("6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D", disposablePictureBox);
                return disposablePictureBox;
            }
            catch
            {
                // When even the last candidate fails, this exception replaces the caught one, so
                // the reason for the final failure is not carried along.
                throw new UnknownControlTypeException();
            }

        }

        /// <summary>
        /// With no arguments this performs a regular click with no modifier mask; any exception
        /// from the COM call is rethrown with its stack trace intact.
        /// </summary>
        public void Click(BoCellClickType ClickType = BoCellClickType.ct_Regular, int ModifiersMask = 0)
        {
 
            try
            {
                (OriginalComObject as SAPbouiCOM.Cell).Click(ClickType, ModifiersMask);
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}

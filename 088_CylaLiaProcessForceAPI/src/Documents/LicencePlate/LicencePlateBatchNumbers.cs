/*
 * Holds one batch-number line of a licence plate, as a child bean under a master whose parent
 * document supplies the plate code. Each property setter does nothing when the value is unchanged.
 * Otherwise it stores the value and, only while RaiseEvents is true, sets NeedUpdate and raises
 * the matching Changed event. InitChild must run to wire the rule that a new batch distribution
 * number gives the row the next line code. That code is one above the highest code among all
 * children of MasterBean.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal class LicencePlateBatchNumbers : ChildBeans, ILicencePlateBatchNumbers
    {
        /// <summary>
        /// Starts as an empty string rather than null, so setting the property to an empty string
        /// on a new row is treated as no change and raises nothing.
        /// </summary>
        protected string _u_BnDistNumber = string.Empty;

        #region Properites

        /// <summary>
        /// The same setter pattern holds for every change-tracked property here. With RaiseEvents
        /// false, as when values are loaded, the field still changes but the row is not marked
        /// dirty and no event fires.
        /// </summary>
        public string Code
        {
            set
            {
                if (_code != value)
                {
                    _code = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (CodeChanged != null && RaiseEvents == true)
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _code;
            }
        }
        protected string _code;

        public event EventHandler CodeChanged;

        public int LineId
        {
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (LineIdChanged != null && RaiseEvents == true)
                    {
                        LineIdChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _lineId;
            }
        }
        protected int _lineId;

        public event EventHandler LineIdChanged;

        public string Object
        {
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (ObjectChanged != null && RaiseEvents == true)
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _object;
            }
        }
        protected string _object;

        public event EventHandler ObjectChanged;

        public int LogInst
        {
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (LogInstChanged != null && RaiseEvents == true)
                    {
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _logInst;
            }
        }
        protected int _logInst;

        public event EventHandler LogInstChanged;

        #region LinesChange
        /// <summary>
        /// Read-only and not stored on this row. It is read through BaseUdo as ILicencePlate, so it
        /// follows the parent document's plate code.
        /// </summary>
        public string U_LplCode
        {
            get { return (BaseUdo as ILicencePlate).U_LplCode; }
        }

        /// <summary>
        /// Item line code; IsRowFilled treats zero as unset.
        /// </summary>
        public int U_LplItmsCode
        {
            set
            {
                if (_u_LplItmsCode != value)
                {
                    _u_LplItmsCode = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }
                    
                    if (U_LplItmsCodeChanged != null && RaiseEvents == true)
                    {
                        U_LplItmsCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _u_LplItmsCode;
            }
        }
        protected int _u_LplItmsCode;

        public event EventHandler U_LplItmsCodeChanged;

        /// <summary>
        /// Batch line code, normally assigned by the U_BnDistNumber change handler rather than set
        /// directly. Zero means unset for IsRowFilled.
        /// </summary>
        public int U_LplBatchNumCode
        {
            set
            {
                if (_u_LplBatchNumCode != value)
                {
                    _u_LplBatchNumCode = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (U_LplBatchNumCodeChanged != null && RaiseEvents == true)
                    {
                        U_LplBatchNumCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _u_LplBatchNumCode;
            }
        }
        protected int _u_LplBatchNumCode;

        public event EventHandler U_LplBatchNumCodeChanged;

        public event EventHandler U_BnDistNumberChanged;

        /// <summary>
        /// A real change here, with RaiseEvents true and InitChild already run, also reassigns
        /// U_LplBatchNumCode. That in turn marks the row dirty and raises U_LplBatchNumCodeChanged.
        /// </summary>
        public string U_BnDistNumber
        {
            set
            {
                if (_u_BnDistNumber != value)
                {
                    _u_BnDistNumber = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (U_BnDistNumberChanged != null && RaiseEvents == true)
                    {
                        U_BnDistNumberChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _u_BnDistNumber;
            }
        }

        public double U_Qty
        {
            set
            {
                if (_u_Qty != value)
                {
                    _u_Qty = value;
                    if (RaiseEvents == true)
                    {
                        NeedUpdate = true;
                    }

                    if (U_QtyChanged != null && RaiseEvents == true)
                    {
                        U_QtyChanged(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return _u_Qty;
            }
        }
        protected double _u_Qty;
        /// <summary>
        /// Plain auto-properties, unlike U_Qty: changing them neither sets NeedUpdate nor raises an
        /// event.
        /// </summary>
        public double QtySelected { get; set; }
        public double XQty { get; set; }

        public event EventHandler U_QtyChanged;

        #endregion LinesChange

        #endregion Properites


        #region Constructors

        public LicencePlateBatchNumbers(bool master)
            : base(master)
        {
        }

        public LicencePlateBatchNumbers(bool master, IUDOBean udo)
            : base(master, udo)
        {
        }

        public LicencePlateBatchNumbers(ChildBeans child)
            : base(child)
        {
        }

        #endregion Constructors

        #region FunctionalObject

        /// <summary>
        /// Base initialisation runs before the handler is attached. Each call adds the handler once
        /// more, so repeated calls would make one distribution-number change renumber the row
        /// several times.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            U_BnDistNumberChanged += LicensePlateBatchNumbers_U_BatchNumChanged;

        }

        #endregion FunctionalObject

        #region EventHandlers
        /// <summary>
        /// Assigns max + 1 over every sibling row, this row included. For example, rows coded 1, 2
        /// and 0 give 3. If this row already holds the top code 3, a later distribution-number
        /// change moves it to 4.
        /// </summary>
        void LicensePlateBatchNumbers_U_BatchNumChanged(object sender, EventArgs e)
        {
            U_LplBatchNumCode = GetMaxLplBatchNumCode() + 1;
        }

        /// <summary>
        /// Returns 0 when MasterBean has no children, so the first assigned code is 1. Every child
        /// is cast to ILicencePlateBatchNumbers. A child of another type would give null and throw
        /// on the property read.
        /// </summary>
        private int GetMaxLplBatchNumCode()
        {
            var lisOfNumbers = new List<int>();
            var itmsCode = (BaseUdo as ILicencePlate).Items.U_LplItmsCode;
            foreach (var current in MasterBean.Childs)
            {
                lisOfNumbers.Add((current as ILicencePlateBatchNumbers).U_LplBatchNumCode);
            }
            if (lisOfNumbers.Count == 0) return 0;
            return lisOfNumbers.Max();
        }

        #endregion EventHandlers

        #region Other

        /// <summary>
        /// One-based display row number taken from the zero-based CurrentPos; position 0 gives "1".
        /// </summary>
        public string DsRowNum
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// The row counts as filled only when all four hold: a non-empty plate code from the
        /// parent, non-zero item and batch line codes, and a non-empty distribution number.
        /// Quantity is not checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_LplCode) && _u_LplItmsCode != 0 && _u_LplBatchNumCode != 0 && !string.IsNullOrEmpty(U_BnDistNumber)) return true;
            return false;
        }

        #endregion Other

        #region GetEnumerator

        /// <summary>
        /// Enumeration is delegated to ChildBeansEnum built over this bean. The non-generic
        /// overload below returns the same enumerator.
        /// </summary>
        public IEnumerator<ILicencePlateBatchNumbers> GetEnumerator()
        {
            return new ChildBeansEnum<ILicencePlateBatchNumbers>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion GetEnumerator
    }
}

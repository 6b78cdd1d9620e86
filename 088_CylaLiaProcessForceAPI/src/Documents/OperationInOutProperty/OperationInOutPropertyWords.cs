using System;
using System.Collections.Generic;
using System.Collections;

namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{

    internal class OperationInOutPropertyWords : CylaLia.ProcessForce.API.Core.ChildBeans, IOperationInOutPropertyWords, CylaLia.ProcessForce.API.Core.IUDOChildBean
        , System.Collections.Generic.IEnumerable<IOperationInOutPropertyWords>
        , System.Collections.IEnumerable
    {
        /// <summary>
        /// CodeChanged - An event which is being raised when Code property has been changed 
        /// </summary>
        public event EventHandler CodeChanged;



        /// <summary>
        /// Code - Property description: (System) Code of an object
        /// </summary>
        private string _code = string.Empty;
        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                // Assigning the same value is a no-op, so reloading unchanged data neither flags
                // the row for update nor raises CodeChanged.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents off, the value is stored but the row is not marked for
                    // update and no event fires, so loads done with events disabled leave the row
                    // clean.
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((CodeChanged != null) && (RaiseEvents))
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }





        /// <summary>
        /// LineIdChanged - An event which is being raised when LineId property has been changed 
        /// </summary>
        public event EventHandler LineIdChanged;




        private int _lineId;

        public int LineId
        {
            get
            {
                return _lineId;
            }

            set
            {
                // Same rule as Code: only a real change, made while RaiseEvents is on, sets
                // NeedUpdate and raises LineIdChanged.
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((LineIdChanged != null) && (RaiseEvents))
                    {
                        LineIdChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// ObjectChanged - An event which is being raised when Object property has been changed 
        /// </summary>
        public event EventHandler ObjectChanged;



        /// <summary>
        /// Object - Property description: Object the property reffers to
        /// </summary>
        private string _object = string.Empty;

        public string Object
        {
            get
            {
                return _object;
            }

            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((ObjectChanged != null) && (RaiseEvents))
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// LogInstChanged - An event which is being raised when LogInst property has been changed 
        /// </summary>
        public event EventHandler LogInstChanged;



        /// <summary>
        /// LogInst - Property description: -1
        /// </summary>
        private int _logInst;

        public int LogInst
        {
            get
            {
                return _logInst;
            }

            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((LogInstChanged != null) && (RaiseEvents))
                    {
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// U_WordCodeChanged - An event which is being raised when U_WordCode property has been changed 
        /// </summary>
        public event EventHandler U_WordCodeChanged;



        /// <summary>
        /// U_WordCode - Property description: Word Code/Kod slowa
        /// </summary>
        private string _u_WordCode = string.Empty;

        public string U_WordCode
        {
            get
            {
                return _u_WordCode;
            }

            set
            {
                // The word code drives DS_WordName, DS_WordRemarks and IsRowFilled, so changing it
                // also changes what those return.
                if (_u_WordCode != value)
                {
                    _u_WordCode = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((U_WordCodeChanged != null) && (RaiseEvents))
                    {
                        U_WordCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }




        /// <summary>
        /// Returns an enument that can be used to iterate through a collection of OperationInOutPropertyWords.
        /// </summary>
        public IEnumerator<IOperationInOutPropertyWords> GetEnumerator()
        {
            // Enumerates the rows of this child collection through ChildBeansEnum, typed as
            // IOperationInOutPropertyWords.
            return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<IOperationInOutPropertyWords>(this);
        }

        /// <summary>
        /// Returns an enument that can be used to iterate through a collection of OperationInOutPropertyWords.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator delegates to the generic one so both walk the same rows.
            return GetEnumerator();
        }







        /// <summary>
        /// One-based display number: CurrentPos 0 shows as "1", CurrentPos 4 as "5".
        /// </summary>
        public string DS_RowNumber { get { return (CurrentPos + 1).ToString(); } }

        public string DS_WordName
        {
            get
            {
                // An empty or null word code returns an empty name without calling the lookup, so
                // blank rows never query item details.
                if (string.IsNullOrEmpty(U_WordCode))
                    return string.Empty;
                else
                    return Tools.ItemUtils.ItemDetails.GetItemDetailWordName(Token, U_WordCode);
            }
        }

        public string DS_WordRemarks
        {
            get
            {
                // Same guard as DS_WordName: no lookup is made for a blank word code.
                if (string.IsNullOrEmpty(U_WordCode))
                    return string.Empty;
                else
                    return Tools.ItemUtils.ItemDetails.GetItemDetailWordRemarks(Token, U_WordCode);
            }
        }


        public OperationInOutPropertyWords(CylaLia.ProcessForce.API.Core.ChildBeans childBeans)
            : base(childBeans)
        {
        }
        public OperationInOutPropertyWords(bool master)
            : base(master)
        {
        }
        public OperationInOutPropertyWords(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean)
            : base(master, masterbean)
        {
        }
        /// <summary>
        /// Maps each computed DS_ property to its column name; adding the same key twice here would
        /// throw, so InitChild must run once per instance.
        /// </summary>
        override public void InitChild()
        {
            //DS_  - sufix Description - used to filer columns with injected values
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            List_DynamicFields.Add("DS_WordName", "WrdNameDs");
            List_DynamicFields.Add("DS_WordRemarks", "WrdRmkDs");

            // The dynamic fields are registered before the base initialisation runs, so
            // base.InitChild already sees all three entries.
            base.InitChild();
        }


        /// <summary>
        /// A row counts as filled only once a word code is entered; Code, LineId, Object and
        /// LogInst values alone do not make it filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_WordCode);
        }
    }
}

/*
 * Holds the item-code rows of a draft document authorization, building on ChildBeans for row
 * position and change tracking. Each of the five fields is exposed through a property whose setter
 * acts only on a real change: it stores the value, sets NeedUpdate and raises that field's event,
 * the last two only while RaiseEvents is true. IsRowFilled bases its answer on U_ItemCode alone.
 * Enumeration is handed to a ChildBeansEnum wrapping this same instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization
{
    class DraftDocumentAuthorizationItemCodes : ChildBeans, IDraftDocumentAuthorizationItemCodes, IUDOChildBean, IEnumerable<IDraftDocumentAuthorizationItemCodes>, IEnumerable
    {
        private int _lineId;
        private int _logInst;
        /// <summary>
        /// String fields start as empty strings, so their getters return "" rather than null until
        /// a value is assigned.
        /// </summary>
        private string _code = string.Empty;
        private string _object = string.Empty;
        private string _u_ItemCode = string.Empty;

        public string DS_RowNumber
        {
            get
            {
                // Adds one to CurrentPos, so a CurrentPos of 0 shows as "1" and 4 shows as "5".
                return (CurrentPos + 1).ToString();
            }
        }

        public DraftDocumentAuthorizationItemCodes(ChildBeans childBeans) : base(childBeans)
        {
        }

        public DraftDocumentAuthorizationItemCodes(bool master) : base(master)
        {
        }

        public DraftDocumentAuthorizationItemCodes(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// A row counts as filled only when U_ItemCode is neither null nor empty; Code, Object,
        /// LineId and LogInst are ignored, so a row with only a Code set still returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            var ret = false;
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                ret = true;
            }
            return ret;
        }

        public IEnumerator<IDraftDocumentAuthorizationItemCodes> GetEnumerator()
        {
            return new ChildBeansEnum<IDraftDocumentAuthorizationItemCodes>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both kinds of foreach get the
        /// same ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event EventHandler CodeChanged;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Assigning the current value does nothing: no NeedUpdate change and no event.
                if (_code != value)
                {
                    _code = value;
                    // While RaiseEvents is false the field still changes, but NeedUpdate is left
                    // as it was and no event fires.
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    // The null check skips raising the event when nothing has subscribed.
                    if (CodeChanged != null && RaiseEvents)
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LineIdChanged;

        public int LineId
        {
            get
            {
                return _lineId;
            }
            set
            {
                // Same pattern for the integer field: setting LineId from 3 to 3 is ignored, while
                // 3 to 4 sets NeedUpdate and raises LineIdChanged if RaiseEvents is true.
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (LineIdChanged != null && RaiseEvents)
                    {
                        LineIdChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler ObjectChanged;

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
                    if (ObjectChanged != null && RaiseEvents)
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LogInstChanged;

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
                    if (LogInstChanged != null && RaiseEvents)
                    {
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_ItemCodeChanged;

        public string U_ItemCode
        {
            get
            {
                return _u_ItemCode;
            }
            set
            {
                if (_u_ItemCode != value)
                {
                    // A change here can flip IsRowFilled, for example from false to true when the
                    // first non-empty item code is assigned.
                    _u_ItemCode = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_ItemCodeChanged != null && RaiseEvents)
                    {
                        U_ItemCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

using System;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.QueueMembers))]
    class QueueMembersSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.QueueMembers
    {
        SAPbobsCOM.QueueMembers queuemembers;
        /// <summary>
        /// OriginalSapObject and queuemembers are the same storage, so clearing one through the
        /// private setter also clears the other.
        /// </summary>
        public SAPbobsCOM.QueueMembers OriginalSapObject { get => queuemembers; private set => queuemembers = value; }

        public QueueMembersSap(SAPbobsCOM.QueueMembers __queuemembers)
        {
            queuemembers = __queuemembers;
        }
        #region Properties
        /// <summary>
        /// Token is held only in this wrapper and is never passed to the wrapped SAP object.
        /// </summary>
        string pqr;
        public string Token
        {
            get
            {
                return pqr;
            }

            set
            {
                pqr = value;
            }
        }

        public string QueueID
        {
            get
            {
                return queuemembers.QueueID;
            }

            set
            {
                queuemembers.QueueID = value;
            }
        }

        public int MemberUserID
        {
            get
            {
                return queuemembers.MemberUserID;
            }

            set
            {
                queuemembers.MemberUserID = value;
            }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// The wrapper is created on first read and cached, so later reads return the same
        /// instance.
        /// </summary>
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields==null)
                {
                    userfields = (Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(queuemembers.UserFields, this));
                    // Records the wrapper with a lambda that reads queuemembers.UserFields again,
                    // so the descriptor can reach the current SAP value even after
                    // SetOriginalSapObject swaps the object.
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => queuemembers.UserFields,
                        NameProperty = nameof(queuemembers.UserFields)
                    });
                }
                return userfields;
            }
        }

        public int Count
        {
            get
            {
                return queuemembers.Count;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The cursor is moved on the SAP object first and only then is the call passed to Execute
        /// by name.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            queuemembers.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            queuemembers.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }

        /// <summary>
        /// After this runs queuemembers is null, so any later property or method call throws
        /// NullReferenceException; the cached userfields wrapper is left as it was.
        /// </summary>
        public override void DisposeImp()
        {
            SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() { return queuemembers; }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at run time, so an object that is not a
            // SAPbobsCOM.QueueMembers fails here rather than at compile time.
            queuemembers = (dynamic)newObject;
        }

        #endregion
    }
}

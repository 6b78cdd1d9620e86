/*
 * Wraps a SAP VatGroups_Lines COM object behind the BaseLayer.DI.VatGroups_Lines interface, so
 * callers never touch the COM type directly. Properties read and write straight through to the
 * held COM object. The two methods call the COM method first and then pass the method name to the
 * base class's Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.VatGroups_Lines))]
    class VatGroups_LinesSap : BaseCOMBridge, BaseLayer.DI.VatGroups_Lines
    {
        /// <summary>
        /// The one COM object every member forwards to; SetOriginalSapObject replaces it and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.VatGroups_Lines vatgroups_lines;

        public SAPbobsCOM.VatGroups_Lines OriginalSapObject

        {
            get => vatgroups_lines;
            private set => vatgroups_lines = value;
        }

        public VatGroups_LinesSap(SAPbobsCOM.VatGroups_Lines __vatgroups_lines)
        {
            vatgroups_lines = __vatgroups_lines;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string sos;
        public string Token
        {
            get => (sos);

            set
            {
                sos = value;
            }
        }

        BaseLayer.DI.UserFields userfields;
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Built on first access and cached, so later reads return the same wrapper.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(vatgroups_lines.UserFields, this);
                    // The entry keeps a delegate that re-reads the COM UserFields, along with the
                    // property name.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => vatgroups_lines.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }

        public int Count => vatgroups_lines.Count;

        public DateTime Effectivefrom { get => vatgroups_lines.Effectivefrom;
            set {
                vatgroups_lines.Effectivefrom = value;
            }
        }

        public double Rate { get => vatgroups_lines.Rate;
            set {
                vatgroups_lines.Rate = value;
            }
        }

        public double EqualizationTax { get => vatgroups_lines.EqualizationTax ;
            set {
                vatgroups_lines.EqualizationTax = value;
            }
        }

        public int DatevCode { get => vatgroups_lines.DatevCode;
            set {
                vatgroups_lines.DatevCode = value;
            }
        }

        public void SetCurrentLine( Int32 LineNum)
        {
            vatgroups_lines.SetCurrentLine( LineNum);

           Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            vatgroups_lines.Add();

           Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // After release the reference is null, so no forwarding member may be called again.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return vatgroups_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The cast throws InvalidCastException for any other type, and a cached userfields
            // wrapper is left as it is.
            vatgroups_lines = (SAPbobsCOM.VatGroups_Lines)newObject;
        }
    }
}

/*
 * Exposes address, flag and parent-object fields of the wrapped activity through the BaseLayer
 * Activity interface by forwarding each property to the activity field. Strings pass straight
 * through, while yes/no flags are converted between the BaseLayer and SAPbobsCOM BoYesNoEnum types
 * with Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ActivitySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Activity
    {
        public string City
        {
            get
            {
                return activity.City;
            }

            set
            {
                activity.City = value;
            }
        }

        public BoYesNoEnum Personalflag
        {
            get
            {
                // The interface's BoYesNoEnum is a different type from SAPbobsCOM.BoYesNoEnum, so
                // every read converts the stored value and the setter below converts back.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Personalflag);
            }

            set
            {
                activity.Personalflag = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string Street
        {
            get
            {
                return activity.Street;
            }

            set
            {
                activity.Street = value;
            }
        }

        /// <summary>
        /// Has no setter, so interface callers can read the parent values here but cannot change
        /// them through this wrapper.
        /// </summary>
        public int ParentobjectId
        {
            get
            {
                return activity.ParentobjectId;
            }

        }

        public string Parentobjecttype
        {
            get
            {
                return activity.Parentobjecttype;
            }

        }

        public string Room
        {
            get
            {
                return activity.Room;
            }

            set
            {
                activity.Room = value;
            }
        }

        public BoYesNoEnum Inactiveflag
        {
            get
            {
                // Uses the same two-way conversion as Personalflag.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Inactiveflag);
            }

            set
            {
                activity.Inactiveflag = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string State
        {
            get
            {
                return activity.State;
            }

            // Stored unchanged, with no validation in this wrapper.
            set
            {
                activity.State = value;
            }
        }
    }
}

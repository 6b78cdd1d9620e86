/*
 * Exposes a service call's type, problem type, assignee, description, technician and resolution as
 * read-write properties, each forwarding directly to the matching member of the servicecalls
 * object with no local state, conversion or checks. Every get reflects that object's current value
 * and every set lands on it at once, so this layer adds no validation or saving of its own.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ServiceCallsSap : BaseCOMBridge, BaseLayer.DI.ServiceCalls
    {
        /// <summary>
        /// Codes are plain ints passed through unchanged and aren't checked against any list here.
        /// </summary>
        public int CallType
        {
            get
            {
               
                return servicecalls.CallType;
            }

            set
            {

                servicecalls.CallType = value;
            }
        }

        public int ProblemType
        {
            get
            {
                
                return servicecalls.ProblemType;
            }

            set
            {
                
                servicecalls.ProblemType = value;
            }
        }

        /// <summary>
        /// AssigneeCode and TechnicianCode write to separate members, so setting one leaves the
        /// other as it was.
        /// </summary>
        public int AssigneeCode
        {
            get
            {

                return servicecalls.AssigneeCode;
            }

            set
            {
                
                servicecalls.AssigneeCode = value;
            }
        }

        /// <summary>
        /// Null or empty text is passed on as given, with no trimming.
        /// </summary>
        public string Description
        {
            get
            {
                
                return servicecalls.Description;
            }

            set
            {
                
                servicecalls.Description = value;
            }
        }

        public int TechnicianCode
        {
            get
            {
                
                return servicecalls.TechnicianCode;
            }

            set
            {
                
                servicecalls.TechnicianCode = value;
            }
        }

        public string Resolution
        {
            get
            {
                
                return servicecalls.Resolution;
            }

            set
            {
                
                servicecalls.Resolution = value;
            }
        }
    }
}

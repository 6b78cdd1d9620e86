using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.ChangeOver
{
    internal class StandardChangeOverResolver : IStandardChangeOverResolver
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(ChangeOver.StandardChangeOverResolver));

        /// <summary>
        /// Code
        /// </summary>
        public string Code => "STD";

        /// <summary>
        /// Resets the assignments to an empty list, so until assignments are added every
        /// change-over time is zero; the resource code is not used.
        /// </summary>
        public void InitializeRezolver(string ReourceCode)
        {
            _assignements = new List<IChangeOverAssignment>();
            
        }

        public TimeSpan GetChangeOverTime(ITaskInformations lastOp, ITaskInformations currentOp)
        {
            // GetChangeOverTime throws if InitializeRezolver has not run, because the list is null
            // until then.
            if (_assignements.Count == 0)
                return new TimeSpan(0);

            IChangeOverStateResult stateFrom = null;
            IChangeOverStateResult stateTo = null;

            // Only the first assignment is used; states are worked out outside the try, so errors
            // there are not caught.
            stateFrom = _assignements[0].State.CalculateState(lastOp);
            stateTo = _assignements[0].State.CalculateState(currentOp);

            try
            {
                return _assignements[0].Matrix.GetChangeOverTime(stateFrom, stateTo);
            }
            catch (Exception exc)
            {
                if(stateFrom!=null)
                    System.Diagnostics.Trace.WriteLine(string.Format("Error for From{0}, as moved before {1}", 
                        lastOp!=null? (lastOp.OperationInformations!=null? lastOp.OperationInformations.OperationCode :"NoOp" ) : "NoLastOp" ,
                        currentOp != null ? (currentOp.OperationInformations != null ? currentOp.OperationInformations.OperationCode : "NoOp") : "NoCurrentOp"
                    ));


                System.Diagnostics.Trace.WriteLine(exc.Message);
                extreemeSource.LogError(exc);

                // A matrix error is logged and counted as no change-over time.
                return new TimeSpan(0);
            }

        }

        public void DestroyResolver() { }

        public List<IChangeOverAssignment> Assignents => _assignements;

        public IChangeOverManager Manager => _manager;


        private List<IChangeOverAssignment> _assignements = null;
        private IChangeOverManager _manager = null;
    }


}

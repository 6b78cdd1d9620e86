/*
 * Computes the changeover time between two tasks by adding up one time per assignment in
 * Assignents. Each assignment turns the previous task and the current task into states, and its
 * matrix gives the time between those two states. If there are no assignments, the result is zero.
 */
using CylaLia.ProcessForce.Scheduling.Informations;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.ChangeOver
{
    [Log("extreeme")]
    partial class StandardChangeOverResolver : IStandardChangeOverResolver
    {
        #region IChangeoverResolver
        public IChangeOverManager Manager
        {
            get; set;
        }
        public string Code
        {
            get
            {
                return "PF_Standard_Resolver";
            }

        }
        public List<IChangeOverAssignment> Assignents { get; set; }
        public void DestroyResolver()
        {

        }
        public TimeSpan GetChangeOverTime(ITaskInformations previousetask, ITaskInformations currentTask)
        {

            // A null list and an empty list both give zero, so there is no need to set Assignents
            // before asking for a time.
            if (Assignents == null || !Assignents.Any())
                return new TimeSpan(0);

            TimeSpan result = new TimeSpan(0);
            foreach (var assignment in Assignents)
            {
                // Both tasks use the same assignment's state calculation, so the matrix is read
                // with states from one scheme.
                var previousState = assignment.State.CalculateState(previousetask);
                var currentState = assignment.State.CalculateState(currentTask);

                var timte = assignment.Matrix.GetChangeOverTime(previousState, currentState);

                // For example, 10 minutes from one assignment and 5 from another give 15.
                result += timte;

            }

            return result;
        }


        #endregion IChangeoverResolver



        public void InitializeRezolver(string ResourceCode)
        {
           
        }
    }
}

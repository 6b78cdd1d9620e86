using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.Scheduling.ChangeOver;
using CylaLia.ProcessForce.Scheduling.Informations;
using Xunit;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    public class ChangeOverTests
    {
        [Fact]
        public void ChangeOverTimeAddsUpOverTheResourceAssignments()
        {
            // One matrix switches colours (10 min), the other item groups (5 min).
            var resolver = new StandardChangeOverResolver
            {
                Assignents = new List<IChangeOverAssignment>
                {
                    new Assignment(i => i.ItemCode, TimeSpan.FromMinutes(10)),
                    new Assignment(i => i.ItemGroup, TimeSpan.FromMinutes(5)),
                },
            };

            // Both item and group differ: 10 + 5 = 15 minutes.
            Assert.Equal(TimeSpan.FromMinutes(15), resolver.GetChangeOverTime(Info("RED", "PAINT"), Info("BLUE", "PLASTIC")));
            // Only the item differs, so only the 10-minute matrix applies.
            Assert.Equal(TimeSpan.FromMinutes(10), resolver.GetChangeOverTime(Info("RED", "PAINT"), Info("BLUE", "PAINT")));
            // With no assignments the change-over time is zero.
            Assert.Equal(TimeSpan.Zero, new StandardChangeOverResolver().GetChangeOverTime(Info("RED", "PAINT"), Info("BLUE", "PAINT")));
        }

        /// <summary>
        /// Only item details are filled in. Operation and resource information stay null, so the
        /// resolver must not need them.
        /// </summary>
        private static ITaskInformations Info(string item, string group) => new TaskInfo { ItemDetails = new Item { ItemCode = item, ItemGroup = group } };

        /// <summary>
        /// One object acts as the assignment, its state and its matrix by returning itself.
        /// </summary>
        private class Assignment : IChangeOverAssignment, IChangeOverState, IChangeOverMatrix
        {
            private readonly Func<IItemDetailInformations, string> state;
            private readonly TimeSpan change;

            public Assignment(Func<IItemDetailInformations, string> state, TimeSpan change) { this.state = state; this.change = change; }

            public IChangeOverMatrix Matrix => this;
            public IChangeOverState State => this;
            public string Code => "T";
            public IList<IChangeOverRule> Rules => null;
            public IChangeOverStateResult CalculateState(ITaskInformations taskInfo) => new StateResult { Result = state(taskInfo.ItemDetails) };
            /// <summary>
            /// A switch costs nothing when both states match and costs the fixed time otherwise.
            /// </summary>
            public TimeSpan GetChangeOverTime(IChangeOverStateResult statefrom, IChangeOverStateResult stateTo) => statefrom.Result == stateTo.Result ? TimeSpan.Zero : change;
        }

        private class StateResult : IChangeOverStateResult
        {
            public string StateCode { get; set; }
            public string Result { get; set; }
        }

        private class TaskInfo : ITaskInformations
        {
            public IItemDetailInformations ItemDetails { get; set; }
            public IOperationInformations OperationInformations => null;
            public IResourceInformations IResourceInformations => null;
        }

        private class Item : IItemDetailInformations
        {
            public string ItemCode { get; set; }
            public string ItemName => ItemCode;
            public string ItemGroup { get; set; }
            public string RevisionCode => null;
            public IList<IProperty> properties { get; set; }
        }
    }
}

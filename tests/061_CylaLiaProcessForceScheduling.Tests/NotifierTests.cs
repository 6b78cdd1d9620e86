using System.Collections.Generic;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Notifier;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using Xunit;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    public class NotifierTests
    {
        [Fact]
        public void ResolversCanRewriteOrRefuseAChange()
        {
            var relation = new Relation();
            var changed = new List<string>();
            relation.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            relation.Resolvers.Add(new Resolver());

            relation.Quantity = -5;      // rewritten to 0
            relation.Quantity = 7;
            relation.TypeOfRelation = RelationType.Overload;   // refused

            Assert.Equal(7, relation.Quantity);
            Assert.Equal(RelationType.Standard, relation.TypeOfRelation);
            // The refused change raises no notification, and the rewritten one still raises one.
            Assert.Equal(new[] { "Quantity", "Quantity" }, changed);
        }

        private class Resolver : INotifyChangeResolver
        {
            /// <summary>
            /// Any RelationType value is refused, whatever the property.
            /// </summary>
            public bool Validate(string propertyName, object CurrentValue, object NeValue, IBaseEntity _object) => !(NeValue is RelationType);
            /// <summary>
            /// Only negative doubles are rewritten. Everything else passes through unchanged.
            /// </summary>
            public object Normalize(string propertyName, object CurrentValue, object NeValue, IBaseEntity _object) => NeValue is double d && d < 0 ? 0.0 : NeValue;
            public void Changed(string propertyName, object CurrentValue, object NeValue, IBaseEntity _object) { }
        }
    }
}

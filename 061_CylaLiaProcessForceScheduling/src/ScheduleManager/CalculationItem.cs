/*
 * Keeps one entity's calculation record: its times before calculation, the options used and the
 * resulting times. Undo copies the saved Before times back onto the entity.
 */
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    internal class CalculationItem : ICalculationItem
    {
        public CalculationItem(Scheduling.Task.IBaseEntity entity)
        {
            Entity = entity;
        }

        public Task.ITimes Before
        {
            get;set;
        }

        public Task.IBaseEntity Entity
        {
            get; set;
        }

        public ICalcualtionOptions Options
        {
            get; set;
        }

        public Task.ITimes Resulst
        {
            get; set;
        }

        /// <summary>
        /// Puts the times held before the calculation back on the entity.
        /// </summary>
        public void Undo()
        {
            // Undo works only when the entity implements ITimes; any other entity is left
            // unchanged. Before must be set before Undo is called.
            var times = Entity as Task.ITimes;
            if (times != null)
                Task.BaseTimes.CopyTimes(Before, ref times);
        }
    }
}

namespace CylaLia.ProcessForce.API.Scheduling.Gantt
{
    /// <summary>
    /// One planning-information entry of a resource task: its name, the expression it comes from
    /// (Field) and the evaluated value.
    /// </summary>
    public class AdditionalTaskDataElem
    {
        public string Name { get; set; }
        public string Field { get; set; }
        public object Value { get; set; }
    }
}

using System.Runtime.CompilerServices;

// The ProcessForce API builds on the engine's internal classes (BaseTimes, BaseCallendar, PathRetriver,
// StandardPFCalculationRule).
[assembly: InternalsVisibleTo("CylaLia.ProcessForce.API")]
[assembly: InternalsVisibleTo("CylaLia.ProcessForce.Scheduling.Tests")]

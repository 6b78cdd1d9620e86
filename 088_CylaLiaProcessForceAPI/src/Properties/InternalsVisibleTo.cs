using System.Runtime.CompilerServices;

// BulkChange's field-dictionary facade (part 094) reads the beans' internal UDOBean/ChildBeans field dictionaries.
[assembly: InternalsVisibleTo("CylaLia.AppEngine.BulkChangePlugin.Helper")]

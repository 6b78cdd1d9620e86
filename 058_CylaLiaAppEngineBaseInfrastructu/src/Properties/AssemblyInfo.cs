using System.Runtime.CompilerServices;

// The host (hosts/AppEngineHost) wires the internal services (plug-in store, sign-in, serializers, configuration).
[assembly: InternalsVisibleTo("CylaLia.AppEngine.Host")]

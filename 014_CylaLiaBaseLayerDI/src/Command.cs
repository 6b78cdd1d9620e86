/*
 * Command contract with a settable Name, a get-only Parameters collection and a no-argument
 * Execute.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Command : IDisposable, IBaseSap
    {

        String Name { get; set; }
        CommandParams Parameters { get; }
        void Execute();
    }
}

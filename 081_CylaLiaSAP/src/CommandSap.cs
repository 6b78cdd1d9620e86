/*
 * Adapts an SAPbobsCOM Command to the Command interface, forwarding Name reads and writes straight
 * to the held COM object. Parameters are wrapped on first access and cached, and a dispose
 * descriptor is recorded for them. Disposal releases the underlying COM object, and the
 * original-object accessors let base-class code read or swap it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log(LogLevel.Debug)]
    [Wraps(WrapperType = typeof(SAPbobsCOM.Command))]
    internal class CommandSap : BaseCOMBridge, Command
    {
        private SAPbobsCOM.Command command;

        public SAPbobsCOM.Command OriginalSapObject
        {
            get
            {
                return this.command;
            }
            private set
            {
                this.command = value;
            }
        }

        public CommandSap(SAPbobsCOM.Command __command)
        {
            this.command = __command;
        }

        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public string Name
        {
            get
            {
                return this.command.Name;
            }
            set
            {
                this.command.Name = value;
            }
        }

        private CommandParams parameters;

        public CommandParams Parameters
        {
            get
            {
                {
                    // The wrapper is built once; later calls return the cached instance, so only
                    // one descriptor is added.
                    if (this.parameters is null)
                    {
                        this.parameters = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CommandParams>(this.command.Parameters, this);
                        // The lambda re-reads command.Parameters each time it is invoked, so it
                        // follows whatever object SetOriginalSapObject has since stored.
                        this.disposables.Add(new DisposeDecriptor
                        {
                            BaseObject = this.parameters,
                            GetOriginSAPValueMethod = () => this.command.Parameters,
                            NameProperty = "Parameters"
                        });
                    }

                    return this.parameters;
                }
            }
        }

        public void Execute()
        {
            this.command.Execute();
            // Runs after the COM Execute returns, and is skipped if that call throws.
            this.Execute(this.OriginalSapObject, nameof(this.Execute));
        }
        public override void DisposeImp()
        {

            // The field is nulled after release, so Name, Parameters and Execute must not be used
            // after disposal.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.command;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Any non-Command object throws InvalidCastException; null is accepted. The cached
            // parameters wrapper is not replaced here.
            this.command = (SAPbobsCOM.Command)(newObject);
        }
    }
}

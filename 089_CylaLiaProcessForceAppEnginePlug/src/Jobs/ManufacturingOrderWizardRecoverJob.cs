/*
 * Background job that resets manufacturing order wizards left mid-run so they reach a settled
 * state. It selects the codes of wizards whose U_Status is 'X' or 'R', loads each one through
 * GetWizard, and changes it according to its status object. A wizard in Generating becomes
 * GenerationFailure. A wizard in Running has its running orders failed, and the wizard status is
 * then recomputed from its orders. A wizard matching neither branch is loaded but left unchanged.
 * Each wizard has its own try block, so one failure is logged and the loop goes on. Errors outside
 * the loop are logged and rethrown.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Enumerators;
using NLog;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs
{
    [BackgroundJob(JobId = "ManufacturingOrderWizardRecoverJob", Description = "Manufacturing Order Wizard Recover interuppted jobs")]
    public class ManufacturingOrderWizardRecoverJob : CylaLia.AppEngine.Base.Infrastructure.Jobs.SecureJob
    {
        /// <summary>
        /// Static, so every instance of the job shares one logger.
        /// </summary>
        private static Logger _loger = LogManager.GetCurrentClassLogger();

        private string Token
        {
            get
            {
                return Session.Token;
            }
        }

        /// <summary>
        /// Calls Session.GetCompany on every access, so each GetWizard call fetches the company
        /// again.
        /// </summary>
        private IProcessForceCompany pfCompany
        {
            get
            {
                return Session.GetCompany<IProcessForceCompany>();
            }
        }

        public ManufacturingOrderWizardRecoverJob(Session session, IContainer container) : base(session, container)
        {
        }

        public override void Call()
        {
            try
            {
                _loger.Trace("Job :ManufacturingOrderWizardRecoverJob Started");
                // All codes are read into a list and the result set is closed before any wizard is
                // loaded or updated.
                List<string> entries = FindAllUnfinisheJobsCodes(Session.Token);
                // The same text is stored on failed wizards and on failed orders.
                string err = "Tree generation was interupted";

                foreach (string c in entries)
                {
                    try
                    {
                        IManufacturingOrderWizard wizard = GetWizard(c);

                        if (wizard.U_Status == MORWizardStatus.Generating)
                        {
                            // U_IntGenReady is set to Yes together with the failure status and
                            // message, and all three are saved by one Update.
                            wizard.U_Status = MORWizardStatus.GenerationFailure;
                            wizard.U_LastErrorMsg = err;
                            wizard.U_IntGenReady = YesNoType.Yes;
                            wizard.Update();
                        }
                        else if (wizard.U_Status == MORWizardStatus.Running)
                        {
                            // ToList copies the matching orders first, so changing their status
                            // during ForEach does not disturb the Where filter.
                            wizard.Orders.Where(o => o.U_Status == MORWizardOrderStatus.Running).ToList().ForEach(o =>
                            {
                                o.U_Status = MORWizardOrderStatus.Failure;
                                o.U_LastErrorMsg = err;
                            });

                            // The status is chosen after running orders are marked failed. For
                            // Created, Created, Running, the third becomes Failure, so not all are
                            // Created but some are, giving PartiallyCompleted. With no Created
                            // order the result is Generated. A wizard with no orders at all counts
                            // as Completed, because All is true on an empty set.
                            if (wizard.Orders.All(o => o.U_Status == MORWizardOrderStatus.Created))
                            {
                                wizard.U_Status = MORWizardStatus.Completed;
                            }
                            else
                            {
                                wizard.U_Status = wizard.Orders.Any(o => o.U_Status == MORWizardOrderStatus.Created) ? MORWizardStatus.PartiallyCompleted : MORWizardStatus.Generated;
                            }
                            // The order changes above were made only in memory; this Update is the
                            // single save in the Running branch.
                            wizard.Update();
                        }


                    }
                    catch (Exception ex)
                    {
                        // The wizard code goes into the message, so a failed wizard can be found;
                        // the loop then moves to the next code.
                        _loger.Error(ex, "Job :ManufacturingOrderWizardRecoverJob Exception while restoring wizard with code: " + c);
                    };
                }
                _loger.Trace("Job :ManufacturingOrderWizardRecoverJob finished sucessfully.");
            }
            catch (Exception e)
            {
                _loger.Error(e, "Job :ManufacturingOrderWizardRecoverJob fail:" + e.Message);
                // Rethrown after logging, so the failure still reaches the code that runs the job.
                throw;
            }
        }

        /// <summary>
        /// The Token parameter hides the Token property of the same name; the caller passes
        /// Session.Token.
        /// </summary>
        private List<string> FindAllUnfinisheJobsCodes(string Token)
        {
            List<string> result = new List<string>();
            QueryManager qm = new QueryManager();

            qm.CommandText = @"SELECT ""Code"" FROM ""@CT_PF_OMOW"" WHERE ""U_Status"" IN ('X','R')";

            using (var rs = qm.Execute(Token))
            {
                while (!rs.EoF)
                {
                    result.Add(rs.Fields.Item("Code").Value);
                    rs.MoveNext();
                }
            }
                        
            return result;
        }

        private IManufacturingOrderWizard GetWizard(string Code)
        {
            IManufacturingOrderWizard wizard = (IManufacturingOrderWizard)pfCompany.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);

            // Any non-zero return from GetByKey is treated as a load failure. It becomes an
            // AppEngineException, which the per-wizard catch in Call logs.
            if (wizard.GetByKey(Code) != 0)
            {
                throw new AppEngineException($"Wizard job with code {Code} couldn't be loaded.");
            }
            return wizard;
        }

    }
}

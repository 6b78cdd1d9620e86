/*
 * Exposes five yes/no restriction flags of the wrapped admininfo object through this library's own
 * BoYesNoEnum type. Each getter reads the wrapped property and converts it with ConvertEnum. Each
 * setter converts the other way to SAPbobsCOM.BoYesNoEnum and writes straight through. No value is
 * held here, so every read shows the underlying object's current state.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	internal partial class AdminInfoSap:BaseCOMBridge,AdminInfo , IBaseSap
	{
        /// <summary>
        /// All five properties follow this same pattern and differ only in the wrapped property
        /// name, so a change to the conversion belongs in all of them.
        /// </summary>
        public BoYesNoEnum CommitmentRestriction
        {
            get => this.admininfo.CommitmentRestriction.ConvertEnum<BoYesNoEnum>();
            set
            {
                try
                {
                    // The conversion runs before the assignment, so if ConvertEnum throws, the
                    // wrapped object keeps its previous value.
                    this.admininfo.CommitmentRestriction = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
                }
                catch (Exception e)
                {
                    // A bare throw rethrows the original exception with its stack trace intact, so
                    // callers see the failure from the conversion or the wrapped property itself.
                    throw;
                }
                finally
                {

                }
            }
        }

        public BoYesNoEnum CreditRestriction
        {
            get => this.admininfo.CreditRestriction.ConvertEnum<BoYesNoEnum>();
            set
            {
                try
                {
                    this.admininfo.CreditRestriction = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
                }
                catch (Exception e)
                {
                    throw;
                }
                finally
                {

                }
            }
        }

        public BoYesNoEnum RestrictSales
        {
            get => this.admininfo.RestrictSales.ConvertEnum<BoYesNoEnum>();
            set
            {
                try
                {
                    this.admininfo.RestrictSales = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
                }
                catch (Exception e)
                {
                    throw;
                }
                finally
                {

                }
            }
        }

        public BoYesNoEnum RestrictDelNotesPO
        {
            get => this.admininfo.RestrictDelNotesPO.ConvertEnum<BoYesNoEnum>();
            set
            {
                try
                {
                    this.admininfo.RestrictDelNotesPO = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
                }
                catch (Exception e)
                {
                    throw;
                }
                finally
                {

                }
            }
        }

        public BoYesNoEnum RestrictOrders
        {
            get => this.admininfo.RestrictOrders.ConvertEnum<BoYesNoEnum>();
            set
            {
                try
                {
                    this.admininfo.RestrictOrders = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
                }
                catch (Exception e)
                {
                    throw;
                }
                finally
                {

                }
            }
        }
    }
}

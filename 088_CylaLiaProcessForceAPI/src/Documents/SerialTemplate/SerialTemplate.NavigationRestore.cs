/*
 * Attaches RestoreForm to the click chain of the form's First, Previous, Next and Last navigation
 * buttons. When one of them is clicked, RestoreForm gives that click's action a successor
 * delegate. The delegate calls RestoreFormSettings on the UDO form.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        public override void BeforeLoadToForm(SAPbouiCOM.Form frm)
        {
            // Base setup runs first. The as-cast to IBaseForm yields null for other forms, and the
            // following NavigationBar access then throws.
            base.BeforeLoadToForm(frm);
            (frm as SBO_Extensions.Interfaces.IBaseForm).NavigationBar
                         .GetNavigationButton(SBO_Extensions.Navigation.NavigationButtonType.First).OnClickChain
                         += RestoreForm;

            (frm as SBO_Extensions.Interfaces.IBaseForm).NavigationBar
                         .GetNavigationButton(SBO_Extensions.Navigation.NavigationButtonType.Previous).OnClickChain
                         += RestoreForm;

            (frm as SBO_Extensions.Interfaces.IBaseForm).NavigationBar
                         .GetNavigationButton(SBO_Extensions.Navigation.NavigationButtonType.Next).OnClickChain
                         += RestoreForm;

            (frm as SBO_Extensions.Interfaces.IBaseForm).NavigationBar
                         .GetNavigationButton(SBO_Extensions.Navigation.NavigationButtonType.Last).OnClickChain
                         += RestoreForm;
        }

        private void RestoreForm(SBO_Extensions.Action.ChainAction parameter)
        {
            try
            {
                (parameter.Action as NavigationClickAction).Successor = () =>
              {
                  // The lambda captures this, so settings are restored only when the action later
                  // invokes its Successor, not here.
                  this.UdoForm.RestoreFormSettings();
              };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Rejects an update when the team code or chargehand id is missing, then copies the header team
 * code onto every member line before deferring to the base check.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal partial class Team : UDOBean, ITeam
    {
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(this.U_TeamCode))
                throw new UDOException("Please fill the U_TeamCode field.", "Team");
            if (this.U_TeamChargehandId <= 0)
                throw new UDOException("Please fill the U_TeamChargehandId field.", "Team");

            // SetCurrentLine moves the Members cursor, so each assignment writes into that line;
            // with no members the loop is skipped.
            for (int linenumber = 0; linenumber < this.Members.Count; linenumber++)
            {
                this.Members.SetCurrentLine(linenumber);
                this.Members.U_TeamCode = this.U_TeamCode;
            }

            return base.BeforeUpdate();
        }
    }
}

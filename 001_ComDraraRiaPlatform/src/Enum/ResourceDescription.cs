/*
 * Resource group codes: OperationalGroup is set to 0 and the rest count on implicitly to General
 * at 5. The regions only label lines, so inserting a member renumbers everything after it.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ResourceDescription
    {
        #region Operational Group Code

        OperationalGroup = 0,

        #endregion

        #region Deposit Group Code

        DepositGroup,

        #endregion

        #region Loan Group Code

        LoanGroup,

        #endregion

        #region Card Group Code

        CardGroup,

        #endregion

        #region Payroll Group Code

        PayrollGroup,

        #endregion

        #region General Service Code

        General

        #endregion        
    }
}

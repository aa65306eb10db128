/*
 * Kinds of request an application refers to, from time-deposit operations through corporate users,
 * authorisation rules, virtual accounts, charge codes, fees and connection changes. The type
 * carries the Flags attribute, and its members are plain consecutive numbers from 0 to 49 plus
 * None at 99, with OpenTimeDeposit at 0 and so the default value.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum ApplicationReferenceType
    {
        OpenTimeDeposit = 0,
        ReplenishTimeDeposit = 1,
        WithdrawTimeDeposit = 2,
        MaturityTimeDeposit = 3,
        /// <summary>
        /// No member has the value 4; the numbering resumes here at 5.
        /// </summary>
        IssueNewCreditCard = 5,
        FinancialTransaction = 6,
        InstructionWareHouse = 7,
        MaintainPersonalDetail = 8,
        OpenCurrentAccount = 9,
        CreditCardReissue = 10,
        IssueAdditionalCreditCard = 11,
        CloseCurrentAccount = 12,
        DCRegistration = 13,
        MAINTAIN_CORPORATE_USER = 14,
        SUBSCRIBE = 15,
        EDIT_SUBSCRIBE = 16,
        CREATE_CORPORATE_USER = 17,
        CREATE_AUTHORIZATION_RULE = 18,
        UPDATE_AUTHORIZATION_RULE_EXISTING_LIMIT = 19,
        REMOVE_ACTOR = 20,
        UPDATE_AUTHORIZATION_RULE_NEW_LIMIT = 21,
        DELETE_AUTHORIZATION_RULE = 22,
        UNSUBSCRIBE_CORPORATE_CUSTOMER = 23,
        SUSPEND_CORPORATE_CUSTOMER = 24,
        ASSIGN_UNASSIGN_TOKEN = 25,
        CREATE_CHILD_CORPORATE_USER = 26,
        MAINTAIN_CHILD_CORPORATE_USER = 27,
        REMOVE_CHILD_ACTOR = 28,
        SUBSCRIBE_EASI_BANKING = 29,
        MAINTAIN_EASI_BANKING = 30,
        BULK_PROFILE_UPLOAD = 31,
        MAINTAIN_SERVICE_DAILY_MAX_LIMIT = 32,
        /// <summary>
        /// None (99) sits in the middle of the list; numeric value, not declaration position,
        /// decides any ordering.
        /// </summary>
        None = 99,
        CREATE_VIRTUAL_ACCOUNT = 33,
        EDIT_VIRTUAL_ACCOUNT = 34,
        CREATE_MULTIPLE_VIRTUAL_ACCOUNT = 35,
        SET_STATUS_VIRTUAL_ACCOUNT = 36,
        CLOSE_VIRTUAL_ACCOUNT = 37,
        CREATE_CHARGE_CODE = 38,
        EDIT_CHARGE_CODE = 39,
        UNSUBSCRIBE_VIRTUAL_ACCOUNT = 40,
        CREATE_CUSTOMER_FEE_SETUP = 41,
        EDIT_CUSTOMER_FEE_SETUP = 42,
        DEACTIVATE_CUSTOMER_FEE_CHARGE = 43,
        REVOLVING_SHORT_TERM_LOAN = 44,
        TRUST_RECEIPT = 45,
        BULK_BENEFICIARY_UPLOAD=46,
        ADD_PASI_CONNECTION = 47,
        DELETE_PASI_CONNECTION = 48,
        EDIT_PASI_CONNECTION = 49
    }

}

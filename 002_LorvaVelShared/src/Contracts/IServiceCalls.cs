/*
 * Declares the service-call entry points for accounts, transfers, rates, schedules,
 * authorisations, templates, terms and beneficiaries. Most methods return void, so the caller gets
 * back neither a result nor a completion signal. GetFixedDepositRate, GetExchangeRate and
 * GetAllFixedDepositProductType return Task and can be awaited.
 */
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;
namespace LorvaVel.Shared.Contracts
{
    public interface IServiceCalls
    {
        void CallAccountService(IList<BFDictionary<string, string>> AccountServiceResponse = null,bool maskingRequired=true);
     
        void CallAccountServiceMore(IList<BFDictionary<string, string>> AccountServiceResponse = null, bool maskingRequired = true);
        void AccountCallAccountService();
        void goBackPopUp();
        
        void goBackPopUpNew();
        void CallTransferOrderService();

        void GetPromotionalBannerDetails();
        Task GetFixedDepositRate();
        Task GetExchangeRate();
        void GetScheduleList();
        void RetreiveAuthorizationList(string instructionStatus=null,string instructionType=null);
        void RetreivePaymentTemplate();
        Task GetAllFixedDepositProductType();
        /// <summary>
        /// userMode defaults to false and parsedResponse to null; GetSubTermsAndConditionsDetails
        /// takes the same parameters.
        /// </summary>
        void GetTermsAndConditionsDetails(ContentPage ParentPage,string productType,string serviceName, string fromScreen,bool userMode=false, IList<BFDictionary<string, string>> parsedResponse = null);
        void GetSubTermsAndConditionsDetails(ContentPage ParentPage, string productType, string serviceName, string fromScreen, bool userMode = false, IList<BFDictionary<string, string>> parsedResponse = null);

        /// <summary>
        /// Type defaults to "ALL" when omitted.
        /// </summary>
        void GetBeneficiaryList(string Type = "ALL");

        void GetCorporateUserList();
    }
}

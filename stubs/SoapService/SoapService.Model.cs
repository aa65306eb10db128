// Stand-in for the bank's back end (see SoapService.cs): the seed file's shape and the bank's state.
using System.Collections.Generic;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    sealed class Seed
    {
        public string BankName { get; set; }
        public string BankCode { get; set; }
        public string SwiftBic { get; set; }
        public string FinancialInstitutionId { get; set; }
        public string BaseCurrency { get; set; }
        public int OtpLifetimeSeconds { get; set; }
        public decimal DailyLimit { get; set; }
        public Customer Customer { get; set; }
        public List<User> Users { get; set; }
        public List<Account> Accounts { get; set; }
        public List<Account> OtherBankAccounts { get; set; }
        public List<SeedHistory> History { get; set; }
        public List<SeedHistory> Holds { get; set; } = new();
        public List<Beneficiary> Beneficiaries { get; set; }
        public List<Bank> DomesticBanks { get; set; }
        public List<Country> Countries { get; set; }
        public List<OverseasBank> OverseasBanks { get; set; }
        public List<Rate> ExchangeRates { get; set; }
        public Dictionary<string, decimal> Fees { get; set; }
        public List<Named> BillerCategories { get; set; }
        public string TopUpCategory { get; set; }
        public string DirectInvoiceCategory { get; set; }
        public List<Biller> Billers { get; set; }
        public List<Invoice> Invoices { get; set; }
        public List<Biller> Wallets { get; set; }
        public List<WalletCustomer> WalletCustomers { get; set; }
        public List<DepositProduct> DepositProducts { get; set; }
        public decimal WithholdingTaxPercent { get; set; }
        public List<PromoCode> PromoCodes { get; set; }
        public LoanSeed Loan { get; set; }
        public List<LoanProduct> LoanProducts { get; set; }
        public List<Notice> Notifications { get; set; }
        public List<Promotion> Promotions { get; set; }
        public List<Branch> Branches { get; set; }
        public Helpline Helpline { get; set; }
        public Dictionary<string, string> Greeting { get; set; } = new();
        public List<Faq> Faq { get; set; }
        public string MicroSiteUrl { get; set; }
        public List<Terms> Terms { get; set; }
        public List<Remittance> Remittances { get; set; } = new();
        public List<ServiceRequest> ServiceRequests { get; set; } = new();
    }

    sealed class Customer { public string CustomerId { get; set; } public string CorporateId { get; set; } public string CompanyId { get; set; } public string Name { get; set; } public string Phone { get; set; } public string Address { get; set; } public string Branch { get; set; } }

    sealed class User
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Pin { get; set; }
        public string ActorId { get; set; }
        public string PersonId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public bool CanAuthorise { get; set; }
        /// <summary>Registered biometric hashes by mechanism (1332 fingerprint, 1651 face, 1652 biometric).</summary>
        public Dictionary<string, string> Biometrics { get; } = new();
        public string AutoLogout { get; set; } = "5";
        public string Dashboard { get; set; } = "";
        public string LogonKey(Customer c) => UserName + "_" + c.CorporateId;
    }

    sealed class Account
    {
        public string Number { get; set; }
        public string Currency { get; set; }
        public decimal Balance { get; set; }
        public string Name { get; set; }
        public string Nickname { get; set; }
        public string ProductType { get; set; } = "Operational";
        public string Type { get; set; } = "Current";
        public string ProductName { get; set; }
        public string ProductId { get; set; }
        public string NumericCurrency { get; set; }
        public string Branch { get; set; } = "001";
        public bool Main { get; set; }
        public bool Hidden { get; set; }
        public bool Muted { get; set; }
        public bool Own { get; set; }
        // Deposits only.
        public int Term { get; set; }
        public decimal Rate { get; set; }
        public decimal Principal { get; set; }
        public System.DateTime Opened { get; set; }
        public string Rollover { get; set; } = "";
        // Overdraft facility (none when the limit is 0).
        public decimal OverdraftLimit { get; set; }
        public decimal OverdraftRate { get; set; }
        public string OverdraftExpiry { get; set; } = "";
        /// <summary>Seed deposits: opened this many months before today.</summary>
        public int OpenedMonthsAgo { get; set; }
    }

    sealed class SeedHistory { public string Account { get; set; } public int DaysAgo { get; set; } public decimal Amount { get; set; } public bool Debit { get; set; } public string Description { get; set; } public string Contra { get; set; } public string ContraName { get; set; } }
    sealed class ServiceRequest { public string Id { get; set; } public string Company { get; set; } public string Type { get; set; } public string Account { get; set; } public string Detail { get; set; } public string Status { get; set; } public int DaysAgo { get; set; } }
    sealed class Beneficiary { public string Id { get; set; } public string Type { get; set; } public string Account { get; set; } public string Name { get; set; } public string Currency { get; set; } public string BankName { get; set; } public string BankCode { get; set; } public string Swift { get; set; } public string Country { get; set; } public string Address { get; set; } }
    sealed class Bank { public string Code { get; set; } public string Name { get; set; } public string Branch { get; set; } public string Swift { get; set; } }
    sealed class Country { public string Code { get; set; } public string Name { get; set; } }
    sealed class OverseasBank { public string Country { get; set; } public string Swift { get; set; } public string Name { get; set; } }
    sealed class Rate { public string Currency { get; set; } public decimal Buy { get; set; } public decimal Sell { get; set; } }
    sealed class Named { public string Id { get; set; } public string Name { get; set; } }
    sealed class Biller { public string Id { get; set; } public string Code { get; set; } public string Name { get; set; } public string Category { get; set; } public string Account { get; set; } public string Currency { get; set; } public string Prefix { get; set; } public decimal Min { get; set; } public decimal Max { get; set; } }
    sealed class Invoice { public string Biller { get; set; } public string Number { get; set; } public decimal Amount { get; set; } public string Currency { get; set; } public string CustomerName { get; set; } public bool Paid { get; set; } }
    sealed class WalletCustomer { public string Wallet { get; set; } public string Id { get; set; } public string Name { get; set; } }
    sealed class DepositProduct { public string Id { get; set; } public string Code { get; set; } public string Name { get; set; } public string Kind { get; set; } public List<string> Currencies { get; set; } public List<TermRate> Rates { get; set; } public decimal MinUsd { get; set; } public decimal MaxUsd { get; set; } }
    sealed class TermRate { public int Term { get; set; } public decimal Rate { get; set; } }
    sealed class PromoCode { public string Code { get; set; } public string Product { get; set; } public decimal Bonus { get; set; } }
    sealed class LoanSeed { public string Number { get; set; } public string Currency { get; set; } public decimal Principal { get; set; } public decimal Rate { get; set; } public int Months { get; set; } public int StartMonthsAgo { get; set; } public string Name { get; set; } public string ProductId { get; set; } }
    sealed class LoanProduct { public string Id { get; set; } public string Code { get; set; } public string Name { get; set; } public string Currency { get; set; } public decimal Min { get; set; } public decimal Max { get; set; } public int MinMonths { get; set; } public int MaxMonths { get; set; } public decimal MinRate { get; set; } public decimal MaxRate { get; set; } }
    sealed class Notice { public string Id { get; set; } public string Type { get; set; } public string Title { get; set; } public string Text { get; set; } public int DaysAgo { get; set; } public bool Seen { get; set; } }
    sealed class Promotion { public string Id { get; set; } public string Name { get; set; } public string Details { get; set; } public string Url { get; set; } public int DaysLeft { get; set; } }
    sealed class Branch { public string Kind { get; set; } public string Code { get; set; } public string Name { get; set; } public string Address { get; set; } public string Lat { get; set; } public string Lon { get; set; } }
    sealed class Helpline { public string Hotline { get; set; } public string Whatsapp { get; set; } }
    sealed class Faq { public string Q { get; set; } public string A { get; set; } }
    sealed class Terms { public string Id { get; set; } public string Service { get; set; } public string Product { get; set; } public string Text { get; set; } }

    /// <summary>One booked entry on an account.</summary>
    sealed class Posting
    {
        public string Id { get; set; }
        public string Account { get; set; }
        public System.DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public bool Debit { get; set; }
        public string Description { get; set; }
        public string Contra { get; set; }
        public string ContraName { get; set; }
        public string InstructionId { get; set; }
        public string Type { get; set; } = "";
        public decimal BalanceAfter { get; set; }
    }

    /// <summary>A created instruction: a payment, a beneficiary set-up or an account opening.</summary>
    sealed class Instruction
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public User Maker { get; set; }
        public System.DateTime Created { get; set; }
        public Dictionary<string, string> Map { get; set; }
        public string Source { get; set; }
        public string SourceCurrency { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string Destination { get; set; }
        public string DestinationName { get; set; }
        public string DestinationCurrency { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal Fee { get; set; }
        public string Reason { get; set; } = "";
        public string Result { get; set; } = "";
        public List<(System.DateTime When, string Status, string User, string Reason)> History { get; } = new();
    }

    sealed class Otp { public string Id; public string Code; public User User; public System.DateTime Issued; public bool Used; public bool Verified; public string Purpose; }

    sealed class Template { public string Id; public string Name; public string Type; public Dictionary<string, string> Map; }
}

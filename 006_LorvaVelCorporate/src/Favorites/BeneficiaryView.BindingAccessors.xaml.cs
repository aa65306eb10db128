/*
 * Exposes BeneficiaryViewViewModel properties to BeneficiaryView through sets of three private
 * static members per property: a getter, a setter and a source method. Each getter tests the view
 * model for null and returns the property value paired with a Marker flag that is true only when a
 * view model was passed. On null it returns the tuple's default, so (null, false) or (false,
 * false). Each setter assigns the property only through a non-null view model and otherwise does
 * nothing. Each source method returns its view model argument typed as object, and nothing here
 * keeps state beyond the instance passed in.
 */
using LorvaVel.Corporate.ViewModel.Favourite;

namespace LorvaVel.Corporate.Favorites;

public partial class BeneficiaryView : ContentPage, IQueryAttributable
{
    /// <summary>
    /// With a view model it returns (value, true); with null, default gives (false, false). A
    /// caller can tell a missing view model from a real false only by Marker: a view model whose
    /// IsLocalTypeSelected is false yields (false, true).
    /// </summary>
    private static (bool IsLocalTypeSelected, bool Marker) GetIsLocalTypeSelected(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsLocalTypeSelected, true) : default;

    /// <summary>
    /// Null input is ignored without an exception and without any write, so a setter call made
    /// before a view model exists has no effect.
    /// </summary>
    private static void SetIsLocalTypeSelected(BeneficiaryViewViewModel? @this, bool IsLocalTypeSelected)
    {
        // The pattern `is { } nnThis` tests for null and binds a non-nullable local in one step,
        // so the assignment needs no null-forgiving operator.
        if (@this is { } nnThis) nnThis.IsLocalTypeSelected = IsLocalTypeSelected;
    }

    /// <summary>
    /// Unlike the getter and setter, this takes a non-nullable view model, and it returns that same
    /// instance rather than the IsLocalTypeSelected value.
    /// </summary>
    private static object IsLocalTypeSelectedSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// For string properties the null case returns (null, false), while a view model whose
    /// BeneficiaryName is null returns (null, true); only Marker separates the two.
    /// </summary>
    private static (string? BeneficiaryName, bool Marker) GetBeneficiaryName(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.BeneficiaryName, true) : default;

    /// <summary>
    /// Passing null as the value is allowed and stores null in the view model, unlike a null view
    /// model, which skips the write.
    /// </summary>
    private static void SetBeneficiaryName(BeneficiaryViewViewModel? @this, string? BeneficiaryName)
    {
        if (@this is { } nnThis) nnThis.BeneficiaryName = BeneficiaryName;
    }

    private static object BeneficiaryNameSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// The 1 suffix marks the first of two members reading BeneficiaryBankName;
    /// GetBeneficiaryBankName2 further down reads the same property, so both return equal results
    /// for one view model.
    /// </summary>
    private static (string? BeneficiaryBankName, bool Marker) GetBeneficiaryBankName1(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.BeneficiaryBankName, true) : default;

    private static void SetBeneficiaryBankName1(BeneficiaryViewViewModel? @this, string? BeneficiaryBankName)
    {
        if (@this is { } nnThis) nnThis.BeneficiaryBankName = BeneficiaryBankName;
    }

    private static object BeneficiaryBankName1Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// BeneficiaryAccountNumber is read as a string, so any formatting or masking comes from the
    /// view model, not from this getter.
    /// </summary>
    private static (string? BeneficiaryAccountNumber, bool Marker) GetBeneficiaryAccountNumber(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.BeneficiaryAccountNumber, true) : default;

    private static void SetBeneficiaryAccountNumber(BeneficiaryViewViewModel? @this, string? BeneficiaryAccountNumber)
    {
        if (@this is { } nnThis) nnThis.BeneficiaryAccountNumber = BeneficiaryAccountNumber;
    }

    private static object BeneficiaryAccountNumberSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// IsReferenceNotEmpty has four numbered sets, 1 to 4, over one property. None keeps its own
    /// copy, so a write through SetIsReferenceNotEmpty1 is what every Get variant reads next.
    /// </summary>
    private static (bool IsReferenceNotEmpty, bool Marker) GetIsReferenceNotEmpty1(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsReferenceNotEmpty, true) : default;

    private static void SetIsReferenceNotEmpty1(BeneficiaryViewViewModel? @this, bool IsReferenceNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsReferenceNotEmpty = IsReferenceNotEmpty;
    }

    private static object IsReferenceNotEmpty1Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// Same body as the 1 variant; the number only keeps the member names distinct.
    /// </summary>
    private static (bool IsReferenceNotEmpty, bool Marker) GetIsReferenceNotEmpty2(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsReferenceNotEmpty, true) : default;

    private static void SetIsReferenceNotEmpty2(BeneficiaryViewViewModel? @this, bool IsReferenceNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsReferenceNotEmpty = IsReferenceNotEmpty;
    }

    private static object IsReferenceNotEmpty2Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// ForReference has two sets, 1 and 2, both reading and writing the same view model property.
    /// </summary>
    private static (string? ForReference, bool Marker) GetForReference1(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.ForReference, true) : default;

    private static void SetForReference1(BeneficiaryViewViewModel? @this, string? ForReference)
    {
        if (@this is { } nnThis) nnThis.ForReference = ForReference;
    }

    private static object ForReference1Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// IsEmailNotEmpty has three sets, 1 to 3, over one property. The flag is read as stored and
    /// not derived here from EmailAddress, so the two can disagree if the view model lets them.
    /// </summary>
    private static (bool IsEmailNotEmpty, bool Marker) GetIsEmailNotEmpty1(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsEmailNotEmpty, true) : default;

    private static void SetIsEmailNotEmpty1(BeneficiaryViewViewModel? @this, bool IsEmailNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsEmailNotEmpty = IsEmailNotEmpty;
    }

    private static object IsEmailNotEmpty1Source(BeneficiaryViewViewModel @this) => @this;

    private static (bool IsEmailNotEmpty, bool Marker) GetIsEmailNotEmpty2(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsEmailNotEmpty, true) : default;

    private static void SetIsEmailNotEmpty2(BeneficiaryViewViewModel? @this, bool IsEmailNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsEmailNotEmpty = IsEmailNotEmpty;
    }

    private static object IsEmailNotEmpty2Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// EmailAddress has a single set; null from the view model comes back as (null, true).
    /// </summary>
    private static (string? EmailAddress, bool Marker) GetEmailAddress(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.EmailAddress, true) : default;

    private static void SetEmailAddress(BeneficiaryViewViewModel? @this, string? EmailAddress)
    {
        if (@this is { } nnThis) nnThis.EmailAddress = EmailAddress;
    }

    private static object EmailAddressSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// TransactionStatusDisplay is passed through as text, with no mapping of status values in this
    /// member.
    /// </summary>
    private static (string? TransactionStatusDisplay, bool Marker) GetTransactionStatusDisplay(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.TransactionStatusDisplay, true) : default;

    private static void SetTransactionStatusDisplay(BeneficiaryViewViewModel? @this, string? TransactionStatusDisplay)
    {
        if (@this is { } nnThis) nnThis.TransactionStatusDisplay = TransactionStatusDisplay;
    }

    private static object TransactionStatusDisplaySource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// InstructionStatusColor is typed string here, so the getter returns whatever text the view
    /// model holds, including null, without converting it to a colour.
    /// </summary>
    private static (string? InstructionStatusColor, bool Marker) GetInstructionStatusColor(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.InstructionStatusColor, true) : default;

    private static void SetInstructionStatusColor(BeneficiaryViewViewModel? @this, string? InstructionStatusColor)
    {
        if (@this is { } nnThis) nnThis.InstructionStatusColor = InstructionStatusColor;
    }

    private static object InstructionStatusColorSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// InstructionProcessingStatus follows the same null rule: with no view model the result is
    /// (null, false).
    /// </summary>
    private static (string? InstructionProcessingStatus, bool Marker) GetInstructionProcessingStatus(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.InstructionProcessingStatus, true) : default;

    private static void SetInstructionProcessingStatus(BeneficiaryViewViewModel? @this, string? InstructionProcessingStatus)
    {
        if (@this is { } nnThis) nnThis.InstructionProcessingStatus = InstructionProcessingStatus;
    }

    private static object InstructionProcessingStatusSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// TransactionSStatusColor is used exactly as the view model names it, and like
    /// InstructionStatusColor it is a string.
    /// </summary>
    private static (string? TransactionSStatusColor, bool Marker) GetTransactionSStatusColor(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.TransactionSStatusColor, true) : default;

    private static void SetTransactionSStatusColor(BeneficiaryViewViewModel? @this, string? TransactionSStatusColor)
    {
        if (@this is { } nnThis) nnThis.TransactionSStatusColor = TransactionSStatusColor;
    }

    private static object TransactionSStatusColorSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// IsOverseasTypeSelected is a separate bool from IsLocalTypeSelected. Nothing in these setters
    /// keeps the two exclusive, so setting one leaves the other unchanged.
    /// </summary>
    private static (bool IsOverseasTypeSelected, bool Marker) GetIsOverseasTypeSelected(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsOverseasTypeSelected, true) : default;

    private static void SetIsOverseasTypeSelected(BeneficiaryViewViewModel? @this, bool IsOverseasTypeSelected)
    {
        if (@this is { } nnThis) nnThis.IsOverseasTypeSelected = IsOverseasTypeSelected;
    }

    private static object IsOverseasTypeSelectedSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// OverseasBeneficiaryName is a separate property from BeneficiaryName, so writes to one never
    /// affect the other here.
    /// </summary>
    private static (string? OverseasBeneficiaryName, bool Marker) GetOverseasBeneficiaryName(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.OverseasBeneficiaryName, true) : default;

    private static void SetOverseasBeneficiaryName(BeneficiaryViewViewModel? @this, string? OverseasBeneficiaryName)
    {
        if (@this is { } nnThis) nnThis.OverseasBeneficiaryName = OverseasBeneficiaryName;
    }

    private static object OverseasBeneficiaryNameSource(BeneficiaryViewViewModel @this) => @this;

    private static (string? OverseasAddress, bool Marker) GetOverseasAddress(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.OverseasAddress, true) : default;

    private static void SetOverseasAddress(BeneficiaryViewViewModel? @this, string? OverseasAddress)
    {
        if (@this is { } nnThis) nnThis.OverseasAddress = OverseasAddress;
    }

    private static object OverseasAddressSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// Country is read and written as plain text, with no validation in this member.
    /// </summary>
    private static (string? Country, bool Marker) GetCountry(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.Country, true) : default;

    private static void SetCountry(BeneficiaryViewViewModel? @this, string? Country)
    {
        if (@this is { } nnThis) nnThis.Country = Country;
    }

    private static object CountrySource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// BankSwift and IntermediaryBankswift are distinct properties with their own sets.
    /// </summary>
    private static (string? BankSwift, bool Marker) GetBankSwift(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.BankSwift, true) : default;

    private static void SetBankSwift(BeneficiaryViewViewModel? @this, string? BankSwift)
    {
        if (@this is { } nnThis) nnThis.BankSwift = BankSwift;
    }

    private static object BankSwiftSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// Second set over BeneficiaryBankName, reading the same member as GetBeneficiaryBankName1. A
    /// write through either setter changes both getters' results.
    /// </summary>
    private static (string? BeneficiaryBankName, bool Marker) GetBeneficiaryBankName2(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.BeneficiaryBankName, true) : default;

    private static void SetBeneficiaryBankName2(BeneficiaryViewViewModel? @this, string? BeneficiaryBankName)
    {
        if (@this is { } nnThis) nnThis.BeneficiaryBankName = BeneficiaryBankName;
    }

    private static object BeneficiaryBankName2Source(BeneficiaryViewViewModel @this) => @this;

    private static (string? BeneficiaryBankAddress, bool Marker) GetBeneficiaryBankAddress(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.BeneficiaryBankAddress, true) : default;

    private static void SetBeneficiaryBankAddress(BeneficiaryViewViewModel? @this, string? BeneficiaryBankAddress)
    {
        if (@this is { } nnThis) nnThis.BeneficiaryBankAddress = BeneficiaryBankAddress;
    }

    private static object BeneficiaryBankAddressSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// IbanNumber is returned unvalidated; an empty or null value still gives Marker true when the
    /// view model exists.
    /// </summary>
    private static (string? IbanNumber, bool Marker) GetIbanNumber(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IbanNumber, true) : default;

    private static void SetIbanNumber(BeneficiaryViewViewModel? @this, string? IbanNumber)
    {
        if (@this is { } nnThis) nnThis.IbanNumber = IbanNumber;
    }

    private static object IbanNumberSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// IsIntermediaryNotEmpty has two sets, 1 and 2, over the same property.
    /// </summary>
    private static (bool IsIntermediaryNotEmpty, bool Marker) GetIsIntermediaryNotEmpty1(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsIntermediaryNotEmpty, true) : default;

    private static void SetIsIntermediaryNotEmpty1(BeneficiaryViewViewModel? @this, bool IsIntermediaryNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsIntermediaryNotEmpty = IsIntermediaryNotEmpty;
    }

    private static object IsIntermediaryNotEmpty1Source(BeneficiaryViewViewModel @this) => @this;

    private static (bool IsIntermediaryNotEmpty, bool Marker) GetIsIntermediaryNotEmpty2(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsIntermediaryNotEmpty, true) : default;

    private static void SetIsIntermediaryNotEmpty2(BeneficiaryViewViewModel? @this, bool IsIntermediaryNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsIntermediaryNotEmpty = IsIntermediaryNotEmpty;
    }

    private static object IsIntermediaryNotEmpty2Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// With a null view model this yields (null, false) like every other string getter in the
    /// class.
    /// </summary>
    private static (string? IntermediaryBankswift, bool Marker) GetIntermediaryBankswift(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IntermediaryBankswift, true) : default;

    private static void SetIntermediaryBankswift(BeneficiaryViewViewModel? @this, string? IntermediaryBankswift)
    {
        if (@this is { } nnThis) nnThis.IntermediaryBankswift = IntermediaryBankswift;
    }

    private static object IntermediaryBankswiftSource(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// Third of four sets over IsReferenceNotEmpty; for the same view model it returns the same
    /// tuple as variants 1, 2 and 4.
    /// </summary>
    private static (bool IsReferenceNotEmpty, bool Marker) GetIsReferenceNotEmpty3(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsReferenceNotEmpty, true) : default;

    private static void SetIsReferenceNotEmpty3(BeneficiaryViewViewModel? @this, bool IsReferenceNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsReferenceNotEmpty = IsReferenceNotEmpty;
    }

    private static object IsReferenceNotEmpty3Source(BeneficiaryViewViewModel @this) => @this;

    private static (bool IsReferenceNotEmpty, bool Marker) GetIsReferenceNotEmpty4(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsReferenceNotEmpty, true) : default;

    private static void SetIsReferenceNotEmpty4(BeneficiaryViewViewModel? @this, bool IsReferenceNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsReferenceNotEmpty = IsReferenceNotEmpty;
    }

    private static object IsReferenceNotEmpty4Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// Second ForReference set, identical in behaviour to GetForReference1.
    /// </summary>
    private static (string? ForReference, bool Marker) GetForReference2(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.ForReference, true) : default;

    private static void SetForReference2(BeneficiaryViewViewModel? @this, string? ForReference)
    {
        if (@this is { } nnThis) nnThis.ForReference = ForReference;
    }

    private static object ForReference2Source(BeneficiaryViewViewModel @this) => @this;

    /// <summary>
    /// Third and last set over IsEmailNotEmpty; with null input it returns (false, false), matching
    /// variants 1 and 2.
    /// </summary>
    private static (bool IsEmailNotEmpty, bool Marker) GetIsEmailNotEmpty3(BeneficiaryViewViewModel? @this) =>
        @this is { } nnThis ? (nnThis.IsEmailNotEmpty, true) : default;

    private static void SetIsEmailNotEmpty3(BeneficiaryViewViewModel? @this, bool IsEmailNotEmpty)
    {
        if (@this is { } nnThis) nnThis.IsEmailNotEmpty = IsEmailNotEmpty;
    }

    /// <summary>
    /// Returns the view model itself, as every source method in the class does, whichever property
    /// the set covers.
    /// </summary>
    private static object IsEmailNotEmpty3Source(BeneficiaryViewViewModel @this) => @this;
}

/*
 * Rebuilds a page's favorites list from parsed server records, each a string-keyed dictionary of
 * string values, and styles the transfer and payment tab buttons. When the stat flag is set,
 * PopulateList replaces the view model's FavoriteListDataSource with a new collection. It keeps
 * only records whose "1017" value is "50" and turns each into a FavoriteListModel, taking its
 * fields from record keys chosen by the record's "1444" service type. View-model flags set before
 * the call decide which service types are kept: with none of the five IsFrom flags set, the mode
 * argument separates payment records from the rest, and otherwise the first set flag limits the
 * list to one type. The new collection is then bound to the FavoriteList control on the main
 * thread, while the tab colors, set on every call, follow the page's Mode property and the add-new
 * button is made visible.
 */
namespace LorvaVel.Corporate.Views.Favorites {
    using System;
    using LorvaVel.Shared.Resources;
    using LorvaVel.Shared;
    using LorvaVel.Shared.Models;
    using Microsoft.Maui.Layouts;
    using System.Linq;
    using Microsoft.Maui.Controls.Shapes;
    
    
    public partial class FavoritesList : global::Microsoft.Maui.Controls.ContentPage, global::Microsoft.Maui.Controls.IQueryAttributable {
        
        /// <summary>
        /// mode only matters on the path where no IsFrom flag is set, and ParsedResponse is read
        /// only when stat is true, so a call with stat false can leave it at its null default and
        /// still restyle the tabs and show the add button. Several fields below are read through
        /// ContainsKey and fall back to an empty string when the key is absent; the others index
        /// the record directly.
        /// </summary>
        private void PopulateList(string mode, global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> ParsedResponse = null, bool stat = false) {
            // With stat false the rebuild is skipped entirely, so FavoriteListDataSource and the
            // bound ItemsSource keep whatever the last rebuilding call left in them.
            if ((stat == true)) {
                // A new collection replaces the old one rather than clearing it, so items from an
                // earlier call never mix in; because it is a new instance, ItemsSource has to be
                // pointed at it again, which is done after all records are mapped.
                this.vm.FavoriteListDataSource = new System.Collections.ObjectModel.ObservableCollection<FavoriteListModel>();
                // tagType is shared by every branch and every loop pass; each case that reads it
                // assigns it first, so a label from one record does not carry into the next
                // record's TagType.
                string tagType = string.Empty;
                // When no record has "50" under "1017", every branch below is skipped and an empty
                // collection is still bound, so the list shows nothing instead of stale items.
                // Each filter below repeats the same "1017" test, so only those records are ever
                // mapped.
                if (ParsedResponse.Any(( x ) => "50".Equals(x["1017"]))) {
                    // Only when all five flags are false does the mode-driven list run, mixing
                    // many service types. Otherwise the else chain tests IsFromCAB,
                    // IsFromDomestic, IsFromOverSeas, IsFromEWallet and IsFromTopUp in that order
                    // and the first true flag wins, so a view model with two flags set shows only
                    // the earlier flag's records.
                    if (((this.vm.IsFromOverSeas == false) 
                                && ((this.vm.IsFromDomestic == false) 
                                && ((this.vm.IsFromCAB == false) 
                                && ((this.vm.IsFromEWallet == false) && (this.vm.IsFromTopUp == false)))))) {
                        // The tab shown picks the records: the payment tab keeps those whose
                        // "1444" value is "PAYMENT", the transfer tab all the others.
                        var recordsPayment = ParsedResponse.Where(( x ) => ("50".Equals(x["1017"]) 
                                        && "PAYMENT".Equals(x["1444"]) == (mode != "TRANSFER")));
                        // The filter is lazy, so its predicate runs as the loop walks
                        // ParsedResponse. Any mode other than "TRANSFER", null included, counts as
                        // the payment tab: mode "TRANSFER" with a "1444" value of "PAYMENT" gives
                        // true == false, so that record is dropped.
                        foreach (var response in recordsPayment) {
                            // serviceType is read once for the switch, while each initializer
                            // below looks "1444" up again when it picks TagColor.
                            string serviceType = response["1444"];
                            // A record whose "1444" value matches no case label runs no case and
                            // adds nothing, so any other service type is left out of the list.
                            switch (serviceType) {
                                case "INTER_ACCOUNT_TRANSFER":
                                    // Name falls back to "TestTemplate" and Tag to "T" when "1436"
                                    // is empty; otherwise Tag is its first character, so a
                                    // template named "Rent" gets "R". In this case "1444" is never
                                    // "TRANSFER_TO_SAME_BANK", so TagColor always ends up
                                    // "#7d0b9f". The accounts go to SourceAccountNumber and
                                    // BaneficiaryAccountNumber, not to the TransferFrom and
                                    // TransferTo pair the other transfer cases fill.
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = BankFlexResx.Tag_name_template_IAT, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                        ? "#23eed4"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            SourceAccountNumber = response["1078"], 
                                            BaneficiaryAccountNumber = response["1058"], 
                                            DestinationCurrency = response["1064"], 
                                            Notes = response["1067"], 
                                            AMOUNT = response["1036"]});
                                    // break leaves only the switch; the foreach goes on with the
                                    // next record.
                                    break;
                                // These three labels share one item shape and differ only in
                                // tagType, which the if chain below picks from the same "1444"
                                // value the switch matched.
                                case "INTERNATIONAL_PAYMENTS":
                                case "TRANSFER_TO_SAME_BANK":
                                case "DOMESTIC_PAYMENT_SINGLE":
                                    // Because the switch already narrowed "1444" to these three
                                    // values, exactly one branch of this chain runs, so tagType is
                                    // always set for the record being mapped.
                                    if ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK")) {
                                        // This label is fetched by resource key through
                                        // AppUtility.GetResouceValueForChannel, while the other
                                        // two are read directly from BankFlexResx properties.
                                        tagType = AppUtility.GetResouceValueForChannel("Tag_name_template_dalnevan");
                                    }
                                    else if ((Convert.ToString(response["1444"]) == "DOMESTIC_PAYMENT_SINGLE")) {
                                        tagType = BankFlexResx.label_to_dom_bank;
                                    }
                                    else if ((Convert.ToString(response["1444"]) == "INTERNATIONAL_PAYMENTS")) {
                                        tagType = BankFlexResx.Tag_name_template_Overseas;
                                    }
                                    // This shape copies TransferCurrency from "1731", TransferTo
                                    // from "1058" and BaneficiaryAccountNumber from "1929". The
                                    // last five fields go through ContainsKey, so a record lacking
                                    // those keys still maps, with empty strings, and Country and
                                    // CountryCode both come from "1360". TagColor is "#23eed4" for
                                    // TRANSFER_TO_SAME_BANK records and "#7d0b9f" for the other
                                    // two labels.
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                        ? "#23eed4"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = response["1078"], 
                                            TransferTo = response["1058"], 
                                            TransferToName = response["1051"], 
                                            TransferAmount = response["1036"], 
                                            TransferRemark = response["1067"], 
                                            TransferPromoCode = response["PROMO_CODE"], 
                                            TransferCurrency = response["1731"], 
                                            DestinationBankCode = response["1059"], 
                                            BeneficiaryAccountName = response["1055"], 
                                            BaneficiaryAccountNumber = response["1929"], 
                                            PurposeForTransfer = response["1912"], 
                                            BeneficiaryBankBSB = response["1804"], 
                                            RelWithReceiver = response["1803"], 
                                            BeneficiaryBankSwift = response["1460"], 
                                            BeneficiaryAddress = response["1386"], 
                                            BeneficiaryBankAddress = response["1363"], 
                                            Country = response["1360"], 
                                            Notes = response["NOTE"], 
                                            ChargePayer = (response.ContainsKey("1555") ? response["1555"] : string.Empty), 
                                            TransferPurpose = (response.ContainsKey("2202") ? response["2202"] : string.Empty), 
                                            DestinationAddress = (response.ContainsKey("1563") ? response["1563"] : string.Empty), 
                                            DestinationBankName = (response.ContainsKey("1459") ? response["1459"] : string.Empty), 
                                            CountryCode = (response.ContainsKey("1360") ? response["1360"] : string.Empty)});
                                    break;
                                // Payment records take their tag label from "1125", the same value
                                // later stored as MERCHANT_NAME, so each item's tag shows that
                                // name rather than a fixed resource label.
                                case "PAYMENT":
                                    tagType = response["1125"];
                                    // A record is skipped when its "1578" value is non-empty and
                                    // also appears in billerCategoriesNotRequireTemplate; an empty
                                    // value or a null list keeps it. The match is an exact string
                                    // Equals, so values differing only in case or spacing are
                                    // kept.
                                    if (((string.IsNullOrEmpty(response["1578"]) == false) 
                                                && ((this.billerCategoriesNotRequireTemplate != null) 
                                                && this.billerCategoriesNotRequireTemplate.Any(( x ) => x.Equals(Convert.ToString(response["1578"])))))) {
                                        // This break exits the switch before the item is built, so
                                        // nothing is added for this record and the loop moves on
                                        // to the next one.
                                        break;
                                    }
                                    
                                    // MERCHANT_CODE takes "1579" when "1581" (also stored as
                                    // MERCHANT_PREFIX) is non-empty, otherwise "1991", which also
                                    // fills billNumber; so "1581" = "AB" gives the "1579" value,
                                    // and "1581" = "" gives the "1991" value. TransferRemark and
                                    // PAYMENT_PURPOSE both hold "1556", and TagColor is always
                                    // "#7d0b9f" because "1444" is "PAYMENT" here.
                                    FavoriteListModel item = new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                        ? "#23eed4"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferRemark = response["1556"], 
                                            SOURCE_BANK_SWIFT_BIC = response["1446"], 
                                            SOURCE_BANK_NAME = response["1447"], 
                                            SOURCE_BRANCH_CODE = response["1448"], 
                                            SOURCE_ACCOUNT_NUMBER = response["1078"], 
                                            SOURCE_CARD_NUMBER_EXPIRY_DATE = response["1451"], 
                                            SOURCE_PRODUCT_TYPE = response["1083"], 
                                            SOURCE_ACCOUNT_TYPE = response["1450"], 
                                            SOURCE_CURRENCY = response["1064"], 
                                            MERCHANT_CATEGORY = response["1578"], 
                                            MERCHANT_ID = response["1126"], 
                                            MERCHANT_CODE = ((string.IsNullOrEmpty(response["1581"]) == false) 
                                                        ? response["1579"]
                                                        : response["1991"]), 
                                            MERCHANT_NAME = response["1125"], 
                                            MERCHANT_ACCOUNT_NUMBER = response["1580"], 
                                            MERCHANT_PREFIX = response["1581"], 
                                            PAYMENT_PURPOSE = response["1556"], 
                                            IS_PAYGO = response["1577"], 
                                            AMOUNT = response["1036"], 
                                            TRANSACTION_AMOUNT = response["1171"], 
                                            TRANSACTION_CURRENCY = response["1216"], 
                                            billNumber = response["1991"]};
                                    this.vm.FavoriteListDataSource.Add(item);
                                    break;
                                // Wallet records label their tag in the device language: the
                                // culture's two-letter code picks one of four keys, and "en" and
                                // any unlisted language both read "1125".
                                case "TRANSFER_LOCAL_WALLET":
                                    // TwoLetterISOLanguageName gives only the language part of the
                                    // culture, so, for example, "zh-Hans" and "zh-Hant" devices
                                    // both take the "zh" branch.
                                    string cultureName = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                                    switch (cultureName) {
                                        case "en":
                                            tagType = response["1125"];
                                            break;
                                        case "km":
                                            tagType = response["2046"];
                                            break;
                                        case "zh":
                                            tagType = response["2047"];
                                            break;
                                        case "fr":
                                            tagType = response["2530"];
                                            break;
                                        default:
                                            tagType = response["1125"];
                                            break;
                                    }
                                    // An empty language-specific value falls back to "1125", then
                                    // to a fixed BankFlexResx resource string. For example culture
                                    // "km" with "2046" empty and "1125" = "W" gives the tag "W";
                                    // for "en" the first read was already "1125", so an empty
                                    // value goes straight to the resource string.
                                    if (string.IsNullOrEmpty(tagType)) {
                                        tagType = ((!string.IsNullOrEmpty(response["1125"])) ? response["1125"] : BankFlexResx.to_bakong_ewallet);
                                    }
                                    
                                    // Wallet items take TransferFrom from "1930" instead of
                                    // "1078", carry ewalletid from "1975" and serviceType from
                                    // "1444", and use the language-based tagType chosen above as
                                    // their tag label.
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                        ? "#23eed4"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = response["1930"], 
                                            TransferAmount = response["1036"], 
                                            TransferRemark = response["1067"], 
                                            TransferCurrency = response["1043"], 
                                            ewalletid = response["1975"], 
                                            serviceType = response["1444"]});
                                    break;
                                // Both top-up labels map to the same item, with a fixed phone
                                // top-up label and the phone number from "1598". In this list
                                // own-number and other-number records look alike, while the
                                // IsFromTopUp branch further down keeps only TOPUP_OTHER_NUMBER.
                                case "TOPUP_OWN_MOBILE_PHONE":
                                case "TOPUP_OTHER_NUMBER":
                                    tagType = BankFlexResx.label_phone_top_up;
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                        ? "#23eed4"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = response["1078"], 
                                            TransferAmount = response["1036"], 
                                            TransferRemark = response["1067"], 
                                            TransferCurrency = response["1043"], 
                                            phoneNumber = response["1598"]});
                                    break;
                                // Every field here is read through ContainsKey, so a record
                                // missing any of these keys still produces an item, with empty
                                // strings in those fields. The TagColor test compares against this
                                // case's own label, so these items always get "#06bbd8".
                                case "SEND_MONEY_TO_WESTERN_UNION":
                                    tagType = BankFlexResx.label_SendMoneyToWesternUnion;
                                    // TransferFrom and SourceAccountNumber both copy "1078", and
                                    // TransferAmount and AMOUNT both copy "1036", so code reading
                                    // either name of each pair gets the same value.
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "SEND_MONEY_TO_WESTERN_UNION") 
                                                        ? "#06bbd8"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = (response.ContainsKey("1078") ? response["1078"] : string.Empty), 
                                            TransferAmount = (response.ContainsKey("1036") ? response["1036"] : string.Empty), 
                                            TransferRemark = (response.ContainsKey("1067") ? response["1067"] : string.Empty), 
                                            ReceiverFirstName = (response.ContainsKey("2237") ? response["2237"] : string.Empty), 
                                            ReceiverMiddleName = (response.ContainsKey("2280") ? response["2280"] : string.Empty), 
                                            ReceiverLastName = (response.ContainsKey("2238") ? response["2238"] : string.Empty), 
                                            SenderFirstName = (response.ContainsKey("2281") ? response["2281"] : string.Empty), 
                                            SenderMiddleName = (response.ContainsKey("2282") ? response["2282"] : string.Empty), 
                                            SenderLastName = (response.ContainsKey("2283") ? response["2283"] : string.Empty), 
                                            SourceAccountNumber = (response.ContainsKey("1078") ? response["1078"] : string.Empty), 
                                            SourceAccountCurrency = (response.ContainsKey("1754") ? response["1754"] : string.Empty), 
                                            SourceOfFund = (response.ContainsKey("2284") ? response["2284"] : string.Empty), 
                                            ReceiverRelationship = (response.ContainsKey("2203") ? response["2203"] : string.Empty), 
                                            TransferPurpose = (response.ContainsKey("2202") ? response["2202"] : string.Empty), 
                                            ReceiverOccupation = (response.ContainsKey("1889") ? response["1889"] : string.Empty), 
                                            SenderOccupation = (response.ContainsKey("1889") ? response["1889"] : string.Empty), 
                                            AMOUNT = (response.ContainsKey("1036") ? response["1036"] : string.Empty), 
                                            DestinationCurrencyCode = (response.ContainsKey("2285") ? response["2285"] : string.Empty), 
                                            SenderCurrency = (response.ContainsKey("2286") ? response["2286"] : string.Empty), 
                                            ReceiverCountryName = (response.ContainsKey("1735") ? response["1735"] : string.Empty), 
                                            DestinationStateName = (response.ContainsKey("2287") ? response["2287"] : string.Empty), 
                                            DestinationCityName = (response.ContainsKey("2288") ? response["2288"] : string.Empty), 
                                            MTCN = (response.ContainsKey("2230") ? response["2230"] : string.Empty), 
                                            DestinationCountryCode = (response.ContainsKey("2211") ? response["2211"] : string.Empty), 
                                            DestinationCountry = (response.ContainsKey("2245") ? response["2245"] : string.Empty), 
                                            ReceiverCountryCode = (response.ContainsKey("2243") ? response["2243"] : string.Empty), 
                                            OriginationCountryCode = (response.ContainsKey("2289") ? response["2289"] : string.Empty), 
                                            OriginationCurrencyCode = (response.ContainsKey("2290") ? response["2290"] : string.Empty), 
                                            DestinationStateCode = (response.ContainsKey("2212") ? response["2212"] : string.Empty)});
                                    break;
                                // Built like the send case above with the same key-to-field map,
                                // except that SenderOccupation is not set; the TagColor test
                                // matches this label, so these items always get "#f7ca18".
                                case "RECEIVE_MONEY_FROM_WESTERN_UNION":
                                    tagType = BankFlexResx.label_ReceiveMoneyWesternUnion;
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "RECEIVE_MONEY_FROM_WESTERN_UNION") 
                                                        ? "#f7ca18"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = (response.ContainsKey("1078") ? response["1078"] : string.Empty), 
                                            TransferAmount = (response.ContainsKey("1036") ? response["1036"] : string.Empty), 
                                            TransferRemark = (response.ContainsKey("1067") ? response["1067"] : string.Empty), 
                                            ReceiverFirstName = (response.ContainsKey("2237") ? response["2237"] : string.Empty), 
                                            ReceiverMiddleName = (response.ContainsKey("2280") ? response["2280"] : string.Empty), 
                                            ReceiverLastName = (response.ContainsKey("2238") ? response["2238"] : string.Empty), 
                                            SenderFirstName = (response.ContainsKey("2281") ? response["2281"] : string.Empty), 
                                            SenderMiddleName = (response.ContainsKey("2282") ? response["2282"] : string.Empty), 
                                            SenderLastName = (response.ContainsKey("2283") ? response["2283"] : string.Empty), 
                                            SourceAccountNumber = (response.ContainsKey("1078") ? response["1078"] : string.Empty), 
                                            SourceAccountCurrency = (response.ContainsKey("1754") ? response["1754"] : string.Empty), 
                                            SourceOfFund = (response.ContainsKey("2284") ? response["2284"] : string.Empty), 
                                            ReceiverRelationship = (response.ContainsKey("2203") ? response["2203"] : string.Empty), 
                                            TransferPurpose = (response.ContainsKey("2202") ? response["2202"] : string.Empty), 
                                            ReceiverOccupation = (response.ContainsKey("1889") ? response["1889"] : string.Empty), 
                                            AMOUNT = (response.ContainsKey("1036") ? response["1036"] : string.Empty), 
                                            DestinationCurrencyCode = (response.ContainsKey("2285") ? response["2285"] : string.Empty), 
                                            SenderCurrency = (response.ContainsKey("2286") ? response["2286"] : string.Empty), 
                                            ReceiverCountryName = (response.ContainsKey("1735") ? response["1735"] : string.Empty), 
                                            DestinationStateName = (response.ContainsKey("2287") ? response["2287"] : string.Empty), 
                                            DestinationCityName = (response.ContainsKey("2288") ? response["2288"] : string.Empty), 
                                            MTCN = (response.ContainsKey("2230") ? response["2230"] : string.Empty), 
                                            DestinationCountryCode = (response.ContainsKey("2211") ? response["2211"] : string.Empty), 
                                            DestinationCountry = (response.ContainsKey("2245") ? response["2245"] : string.Empty), 
                                            ReceiverCountryCode = (response.ContainsKey("2243") ? response["2243"] : string.Empty), 
                                            OriginationCountryCode = (response.ContainsKey("2289") ? response["2289"] : string.Empty), 
                                            OriginationCurrencyCode = (response.ContainsKey("2290") ? response["2290"] : string.Empty), 
                                            DestinationStateCode = (response.ContainsKey("2212") ? response["2212"] : string.Empty)});
                                    break;
                                // All fields are ContainsKey-guarded, so partial records still
                                // map, and TagColor is always "#f9690e" because the test matches
                                // this case's own label.
                                case "PHILLIPINES_TRANSFER":
                                    tagType = BankFlexResx.label_PhillipinesTransfer;
                                    // "1078" fills both TransferFrom and SOURCE_ACCOUNT_NUMBER,
                                    // and "1436" and "1440" also land in TemplateName and
                                    // AdhocInstructionId next to Name and ToTransferType. Unlike
                                    // Name, TemplateName keeps an empty "1436" as empty instead of
                                    // "TestTemplate".
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = tagType, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "PHILLIPINES_TRANSFER") 
                                                        ? "#f9690e"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = (response.ContainsKey("1078") ? response["1078"] : string.Empty), 
                                            TransferAmount = (response.ContainsKey("1036") ? response["1036"] : string.Empty), 
                                            TransferRemark = (response.ContainsKey("1067") ? response["1067"] : string.Empty), 
                                            BENEFICIARY_ACCOUNT_NUMBER = (response.ContainsKey("2273") ? response["2273"] : string.Empty), 
                                            ADDRESS = (response.ContainsKey("1283") ? response["1283"] : string.Empty), 
                                            BENEFICIARY_CITY = (response.ContainsKey("2272") ? response["2272"] : string.Empty), 
                                            BENEFICIARY_FIRST_NAME = (response.ContainsKey("1489") ? response["1489"] : string.Empty), 
                                            BENEFICIARY_LAST_NAME = (response.ContainsKey("1490") ? response["1490"] : string.Empty), 
                                            BENEFICIARY_MIDDLE_NAME = (response.ContainsKey("1905") ? response["1905"] : string.Empty), 
                                            BENEFICIARY_NATIONALITY = (response.ContainsKey("1671") ? response["1671"] : string.Empty), 
                                            BENEFICIARY_ZIP_CODE = (response.ContainsKey("2050") ? response["2050"] : string.Empty), 
                                            TRANSFER_CURRENCY = (response.ContainsKey("1992") ? response["1992"] : string.Empty), 
                                            AMOUNT = (response.ContainsKey("1036") ? response["1036"] : string.Empty), 
                                            SETTLEMENT_MODE = (response.ContainsKey("1067") ? response["1067"] : string.Empty), 
                                            SOURCE_ACCOUNT_NUMBER = (response.ContainsKey("1078") ? response["1078"] : string.Empty), 
                                            REMARKS = (response.ContainsKey("1067") ? response["1067"] : string.Empty), 
                                            AdhocInstructionId = (response.ContainsKey("1440") ? response["1440"] : string.Empty), 
                                            TemplateName = (response.ContainsKey("1436") ? response["1436"] : string.Empty), 
                                            TemplateType = (response.ContainsKey("1437") ? response["1437"] : string.Empty), 
                                            ReceiverCurrency = (response.ContainsKey("2189") ? response["2189"] : string.Empty), 
                                            TransferPurpose = (response.ContainsKey("2202") ? response["2202"] : string.Empty), 
                                            BankName = (response.ContainsKey("1316") ? response["1316"] : string.Empty)});
                                    break;
                            }
                        }
                    }
                    else {
                        // From here on the mode argument plays no part: each flag keeps a single
                        // service type whichever tab is shown, and records are mapped directly,
                        // without the switch.
                        if (this.vm.IsFromCAB) {
                            tagType = AppUtility.GetResouceValueForChannel("Tag_name_template_dalnevan");
                            // Only TRANSFER_TO_SAME_BANK records are kept, so the TagColor test
                            // below always yields "#23eed4".
                            var recordsPayment = ParsedResponse.Where(( x ) => ("50".Equals(x["1017"]) 
                                            && x["1444"].Equals("TRANSFER_TO_SAME_BANK")));
                            foreach (var response in recordsPayment) {
                                // The item matches the general list's shape for this type, except
                                // that TransferCurrency and the five ContainsKey-guarded fields
                                // (ChargePayer, TransferPurpose, DestinationAddress,
                                // DestinationBankName, CountryCode) are not filled.
                                this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                        Name = ((Convert.ToString(response["1436"]) == "") 
                                                    ? "TestTemplate"
                                                    : response["1436"]), 
                                        ToTransferType = response["1440"], 
                                        TagType = AppUtility.GetResouceValueForChannel("Tag_name_template_dalnevan"), 
                                        Tag = ((Convert.ToString(response["1436"]) == "") 
                                                    ? "T"
                                                    : response["1436"].ToString().Substring(0, 1)), 
                                        TagText = true, 
                                        TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                    ? "#23eed4"
                                                    : "#7d0b9f"), 
                                        TagImage = true, 
                                        TransferFrom = response["1078"], 
                                        TransferTo = response["1058"], 
                                        TransferToName = response["1051"], 
                                        TransferAmount = response["1036"], 
                                        TransferRemark = response["1067"], 
                                        TransferPromoCode = response["PROMO_CODE"], 
                                        DestinationBankCode = response["1059"], 
                                        BeneficiaryAccountName = response["1055"], 
                                        BaneficiaryAccountNumber = response["1929"], 
                                        PurposeForTransfer = response["1912"], 
                                        BeneficiaryBankBSB = response["1804"], 
                                        RelWithReceiver = response["1803"], 
                                        BeneficiaryBankSwift = response["1460"], 
                                        BeneficiaryAddress = response["1386"], 
                                        BeneficiaryBankAddress = response["1363"], 
                                        Country = response["1360"], 
                                        Notes = response["NOTE"]});
                            }
                        }
                        else {
                            // Domestic records are the only ones given a Logo, and their TagType
                            // comes from BankFlexResx.Tag_name_template_Domestic, a different
                            // resource from the label_to_dom_bank text the general list uses for
                            // the same type.
                            if (this.vm.IsFromDomestic) {
                                tagType = BankFlexResx.label_to_dom_bank;
                                // Only DOMESTIC_PAYMENT_SINGLE records are kept, so TagColor
                                // always resolves to "#7d0b9f".
                                var recordsPayment = ParsedResponse.Where(( x ) => ("50".Equals(x["1017"]) 
                                                && x["1444"].Equals("DOMESTIC_PAYMENT_SINGLE")));
                                foreach (var response in recordsPayment) {
                                    // Logo is the "1059" bank code lowercased with ".png" appended
                                    // when AppUtility.AppImpl.ImageExists reports that image, else
                                    // the shared "banklogo_blank.png"; for example "1059" = "ABC"
                                    // looks for "abc.png". ToLower uses the current culture's
                                    // casing rules.
                                    this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                            Name = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "TestTemplate"
                                                        : response["1436"]), 
                                            ToTransferType = response["1440"], 
                                            TagType = BankFlexResx.Tag_name_template_Domestic, 
                                            Tag = ((Convert.ToString(response["1436"]) == "") 
                                                        ? "T"
                                                        : response["1436"].ToString().Substring(0, 1)), 
                                            TagText = true, 
                                            TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                        ? "#23eed4"
                                                        : "#7d0b9f"), 
                                            TagImage = true, 
                                            TransferFrom = response["1078"], 
                                            TransferTo = response["1058"], 
                                            TransferToName = response["1051"], 
                                            TransferAmount = response["1036"], 
                                            TransferCurrency = response["1731"], 
                                            TransferRemark = response["1067"], 
                                            TransferPromoCode = response["PROMO_CODE"], 
                                            DestinationBankCode = response["1059"], 
                                            BeneficiaryAccountName = response["1055"], 
                                            BaneficiaryAccountNumber = response["1929"], 
                                            PurposeForTransfer = response["1912"], 
                                            BeneficiaryBankBSB = response["1804"], 
                                            RelWithReceiver = response["1803"], 
                                            BeneficiaryBankSwift = response["1460"], 
                                            BeneficiaryAddress = response["1386"], 
                                            BeneficiaryBankAddress = response["1363"], 
                                            Country = response["1360"], 
                                            Notes = response["NOTE"], 
                                            Logo = (AppUtility.AppImpl.ImageExists((response["1059"].ToLower() + ".png")) ? (response["1059"].ToLower() + ".png") : "banklogo_blank.png")});
                                }
                            }
                            else {
                                // Overseas records keep INTERNATIONAL_PAYMENTS only and map to the
                                // same shape as the IsFromCAB branch, so TransferCurrency and the
                                // guarded extra fields the general list fills are left unset, and
                                // TagColor is always "#7d0b9f".
                                if (this.vm.IsFromOverSeas) {
                                    tagType = BankFlexResx.Tag_name_template_Overseas;
                                    var recordsPayment = ParsedResponse.Where(( x ) => ("50".Equals(x["1017"]) 
                                                    && x["1444"].Equals("INTERNATIONAL_PAYMENTS")));
                                    foreach (var response in recordsPayment) {
                                        this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                                Name = ((Convert.ToString(response["1436"]) == "") 
                                                            ? "TestTemplate"
                                                            : response["1436"]), 
                                                ToTransferType = response["1440"], 
                                                TagType = BankFlexResx.Tag_name_template_Overseas, 
                                                Tag = ((Convert.ToString(response["1436"]) == "") 
                                                            ? "T"
                                                            : response["1436"].ToString().Substring(0, 1)), 
                                                TagText = true, 
                                                TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                            ? "#23eed4"
                                                            : "#7d0b9f"), 
                                                TagImage = true, 
                                                TransferFrom = response["1078"], 
                                                TransferTo = response["1058"], 
                                                TransferToName = response["1051"], 
                                                TransferAmount = response["1036"], 
                                                TransferRemark = response["1067"], 
                                                TransferPromoCode = response["PROMO_CODE"], 
                                                DestinationBankCode = response["1059"], 
                                                BeneficiaryAccountName = response["1055"], 
                                                BaneficiaryAccountNumber = response["1929"], 
                                                PurposeForTransfer = response["1912"], 
                                                BeneficiaryBankBSB = response["1804"], 
                                                RelWithReceiver = response["1803"], 
                                                BeneficiaryBankSwift = response["1460"], 
                                                BeneficiaryAddress = response["1386"], 
                                                BeneficiaryBankAddress = response["1363"], 
                                                Country = response["1360"], 
                                                Notes = response["NOTE"]});
                                    }
                                }
                                else {
                                    if (this.vm.IsFromEWallet) {
                                        // Only TRANSFER_LOCAL_WALLET records are kept, and each
                                        // gets the same language-based label as the general list's
                                        // wallet case.
                                        var recordsPayment = ParsedResponse.Where(( x ) => ("50".Equals(x["1017"]) 
                                                        && x["1444"].Equals("TRANSFER_LOCAL_WALLET")));
                                        foreach (var response in recordsPayment) {
                                            tagType = BankFlexResx.to_bakong_ewallet;
                                            if ("TRANSFER_LOCAL_WALLET".Equals(response["1444"])) {
                                                // The two-letter language picks "1125", "2046",
                                                // "2047" or "2530", just as in the general list,
                                                // with "en" and any other language sharing "1125".
                                                string cultureName = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                                                switch (cultureName) {
                                                    case "en":
                                                        tagType = response["1125"];
                                                        break;
                                                    case "km":
                                                        tagType = response["2046"];
                                                        break;
                                                    case "zh":
                                                        tagType = response["2047"];
                                                        break;
                                                    case "fr":
                                                        tagType = response["2530"];
                                                        break;
                                                    default:
                                                        tagType = response["1125"];
                                                        break;
                                                }
                                                // The fallback order is "1125", then the fixed
                                                // resource string; for example culture "fr" with
                                                // "2530" empty and "1125" = "Y" yields the tag "Y".
                                                if (string.IsNullOrEmpty(tagType)) {
                                                    tagType = ((!string.IsNullOrEmpty(response["1125"])) ? response["1125"] : BankFlexResx.to_bakong_ewallet);
                                                }
                                                
                                                // The fields match the general wallet item,
                                                // including TransferFrom from "1930", so a wallet
                                                // template shows the same data in either list.
                                                this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                                        Name = ((Convert.ToString(response["1436"]) == "") 
                                                                    ? "TestTemplate"
                                                                    : response["1436"]), 
                                                        ToTransferType = response["1440"], 
                                                        TagType = tagType, 
                                                        Tag = ((Convert.ToString(response["1436"]) == "") 
                                                                    ? "T"
                                                                    : response["1436"].ToString().Substring(0, 1)), 
                                                        TagText = true, 
                                                        TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                                    ? "#23eed4"
                                                                    : "#7d0b9f"), 
                                                        TagImage = true, 
                                                        TransferFrom = response["1930"], 
                                                        TransferAmount = response["1036"], 
                                                        TransferRemark = response["1067"], 
                                                        TransferCurrency = response["1043"], 
                                                        ewalletid = response["1975"], 
                                                        serviceType = response["1444"]});
                                            }
                                        }
                                    }
                                    else {
                                        // This branch keeps only TOPUP_OTHER_NUMBER records, so
                                        // TOPUP_OWN_MOBILE_PHONE templates, which the general list
                                        // shows, do not appear here.
                                        if (this.vm.IsFromTopUp) {
                                            var recordsPayment = ParsedResponse.Where(( x ) => ("50".Equals(x["1017"]) 
                                                            && x["1444"].Equals("TOPUP_OTHER_NUMBER")));
                                            foreach (var response in recordsPayment) {
                                                tagType = BankFlexResx.label_phone_top_up;
                                                // Same shape as the general top-up item: fixed phone
                                                // top-up label, TransferFrom from "1078", phone
                                                // number from "1598", and TagColor always "#7d0b9f".
                                                this.vm.FavoriteListDataSource.Add(new FavoriteListModel {
                                                        Name = ((Convert.ToString(response["1436"]) == "") 
                                                                    ? "TestTemplate"
                                                                    : response["1436"]), 
                                                        ToTransferType = response["1440"], 
                                                        TagType = tagType, 
                                                        Tag = ((Convert.ToString(response["1436"]) == "") 
                                                                    ? "T"
                                                                    : response["1436"].ToString().Substring(0, 1)), 
                                                        TagText = true, 
                                                        TagColor = ((Convert.ToString(response["1444"]) == "TRANSFER_TO_SAME_BANK") 
                                                                    ? "#23eed4"
                                                                    : "#7d0b9f"), 
                                                        TagImage = true, 
                                                        TransferFrom = response["1078"], 
                                                        TransferAmount = response["1036"], 
                                                        TransferRemark = response["1067"], 
                                                        TransferCurrency = response["1043"], 
                                                        phoneNumber = response["1598"]});
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // MainThread.BeginInvokeOnMainThread queues the binding onto the UI thread, so it
                // may run after PopulateList returns. The lambda reads vm.FavoriteListDataSource
                // when it runs, so it binds whichever collection the property holds at that
                // moment.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => {
                    this.FavoriteList.ItemsSource = this.vm.FavoriteListDataSource;
                });
            }
            // Tab styling reads the page's Mode property, not the mode argument used for
            // filtering, and it runs on the calling thread whether or not stat was set. The active
            // tab gets the "orangeyRed" color on both its text and its frame stroke, and the other
            // tab gets black text and a transparent stroke.
            if ((this.Mode == "TRANSFER")) {
                // The lookup in the "Colors" merged dictionary is cast to Color, so the entry
                // under "orangeyRed" has to be a Color or the cast throws.
                this.bttnTransfer.TextColor = ((Microsoft.Maui.Graphics.Color)(AppUtility.MergedDictionaries["Colors"]["orangeyRed"]));
                this.frameTransfer.Stroke = ((Microsoft.Maui.Graphics.Color)(AppUtility.MergedDictionaries["Colors"]["orangeyRed"]));
                this.bttnPayment.TextColor = Microsoft.Maui.Graphics.Colors.Black;
                this.framePayment.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
            }
            else {
                // Any Mode other than "TRANSFER", null included, highlights the payment tab,
                // matching how the mode argument is treated by the general filter.
                this.bttnTransfer.TextColor = Microsoft.Maui.Graphics.Colors.Black;
                this.frameTransfer.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                this.bttnPayment.TextColor = ((Microsoft.Maui.Graphics.Color)(AppUtility.MergedDictionaries["Colors"]["orangeyRed"]));
                this.framePayment.Stroke = ((Microsoft.Maui.Graphics.Color)(AppUtility.MergedDictionaries["Colors"]["orangeyRed"]));
            }
            // The add-new button is made visible on every call, including calls with stat false
            // that skip the rebuild.
            this.vm.IsAddNewButtonVisible = true;
        }
    }
}

/*
 * Defines string constants used as keys for values passed between screens, such as the parent
 * page, parsed responses, amounts, flags and data bundles. The class holds no state or logic. Each
 * member is a const string, so the compiler copies its value into every place that references it.
 * Four keys use their own name as their value. The rest use decimal numbers from "1" to "213", and
 * no value appears twice, so any two members can be told apart by value alone.
 */
namespace Com.DraraRia.Platform.Common
{
    /// <summary>
    /// Every member is const, so a changed value only reaches assemblies that are rebuilt against
    /// this class. Code compiled earlier keeps the old string, and a sender and receiver built at
    /// different times would then disagree on the key.
    /// </summary>
    public class NavigationParamConstants
    {
        /// <summary>
        /// Unlike the numeric keys below, these four hold their own name as their value. For
        /// example, TransferList equals "TransferList", so a key seen at run time still shows which
        /// member produced it.
        /// </summary>
        public const string TransferList = "TransferList";
        public const string AccountSummary = "AccountSummary";
        public const string CONSTRUCTOR_TYPE_1 = "CONSTRUCTOR_TYPE_1";
        public const string CONSTRUCTOR_TYPE_2 = "CONSTRUCTOR_TYPE_2";

        /// <summary>
        /// The numeric keys start here at "1" and rise by one per member up to CalledFrom at "90".
        /// The number is the whole key, so to any comparison by value, ParentPage and a literal "1"
        /// are the same key.
        /// </summary>
        public const string ParentPage = "1";
        public const string ParsedResponse = "2";
        public const string FromScreen = "3";
        public const string ProductList = "4";

        public const string Data = "5";
        /// <summary>
        /// ConstructorType is the numeric key "6". It does not share a value with
        /// CONSTRUCTOR_TYPE_1 or CONSTRUCTOR_TYPE_2, whose values are their own names.
        /// </summary>
        public const string ConstructorType = "6";
        public const string MethodToCall = "7";
        public const string Flavour = "8";

        public const string PinCode = "9";
        public const string PinIconToShow = "10";
        public const string BiometricType = "11";
        public const string StoredLogonResponse = "12";
        public const string AccountServiceResponse = "13";
        public const string IsHomeTapped = "14";
        /// <summary>
        /// IsAccountBalanceAlreadyCalled ("15") and IsAccountBalanceCalled ("66") are separate
        /// keys. A value stored under one cannot be found by looking up the other.
        /// </summary>
        public const string IsAccountBalanceAlreadyCalled = "15";
        public const string Mode = "16";
        public const string FromPaymnet = "17";
        public const string Stats = "18";

        public const string TransResponse = "19";
        public const string FavList = "20";
        public const string FavType = "21";
        public const string AccountBundle = "22";
        public const string TemplateName = "23";
        public const string QrBeneficiaryAccount = "24";
        public const string QrBeneficiaryAccountCurrency = "25";
        public const string QrBeneficiaryAccountName = "26";
        public const string DomesticPaymentDestModelList = "27";

        public const string BillPaymentListModelSelectedMerchant = "28";
        /// <summary>
        /// QuickPayParsedResponse ("29") and QuickPayparsedResponse ("47") differ only in the case
        /// of one letter, but they are different keys. Both sides of a hand-off must use the same
        /// member.
        /// </summary>
        public const string QuickPayParsedResponse = "29";
        public const string IsFromFav = "30";
        public const string IsStandingOrder = "31";
        public const string Amount = "32";
        public const string InstructionType = "33";
        public const string InstructionData = "34";
        public const string FromPage = "35";
        public const string FromOverSeas = "36";
        public const string Type = "37";
        public const string Status = "38";
        public const string IsGuestMode = "39";
        public const string IsLoader = "40";
        /// <summary>
        /// The member named value holds "41". In C#, value is only a contextual keyword inside
        /// property and indexer setters, so here it compiles as an ordinary field name.
        /// </summary>
        public const string value = "41";
        public const string ServiceName = "42";
        public const string MenuSettings = "43";
        public const string ListView = "44";
        /// <summary>
        /// From ("45"), FromPage ("35"), FromScreen ("3"), CalledFrom ("90") and RedirectFrom
        /// ("194") are five distinct keys, and nothing in this class links them. A value put under
        /// one is only found through that same member.
        /// </summary>
        public const string From = "45";
        public const string IsRedirected = "46";
        public const string QuickPayparsedResponse = "47";
        public const string SelectedMerchant = "48";
        public const string SelectedCategory = "49";
        public const string PaymentBundles = "50";
        public const string IsFromCache = "51";
        public const string PhoneNumber = "52";
        public const string TabularData = "53";
        public const string OtherData = "54";
        public const string HeaderImage = "55";
        public const string IsLinkNotVisible = "56";
        /// <summary>
        /// isToVisible ("57") and IsToVisible ("64") differ only in the case of the first letter.
        /// C# identifiers are case-sensitive, so both members exist side by side with different
        /// values.
        /// </summary>
        public const string isToVisible = "57";
        public const string HeaderText = "58";
        public const string AmountText = "59";
        public const string DisplayAmount = "60";
        public const string BeneficiaryName = "61";
        public const string PaymentConfirmationModel = "62";
        public const string ReviewDataModel = "63";
        public const string IsToVisible = "64";
        public const string IsBlankValuesToBeShown = "65";
        public const string IsAccountBalanceCalled = "66";
        public const string ModalTabularData = "67";
        public const string TModal = "68";
        public const string FromTemplate = "69";
        public const string ModalHeaderText = "70";
        public const string ModalHeaderDateTime = "71";
        public const string ModalAmount = "72";
        public const string ModalStatus = "73";
        public const string ModalHeaderImageName = "74";
        public const string CongMsg = "75";
        public const string StatusBarColor = "76";
        public const string BGColor = "77";
        public const string ImgBAr = "78";
        public const string BlurImage = "79";
        public const string IsSuccess = "80";
        public const string IsStarImage = "81";
        public const string IsReturnRepeat = "82";
        public const string IsUploadImageInButton = "83";
        public const string InvokeAccountBalanceRetrieval = "84";
        public const string FileList = "85";
        public const string OverseasSupportingDocs = "86";
        public const string Page01Properties = "87";
        public const string SourceFundList = "88";
        public const string FavouriteName = "89";
        public const string CalledFrom = "90";
        /// <summary>
        /// The numbering jumps here from "90" to "100", and no member in this class uses "91"
        /// through "99". From this line on, values again rise by one per member until "213".
        /// </summary>
        public const string MappedData = "100";
        public const string GuestData = "101";
        public const string AmountColor = "102";
        public const string FileHandler = "103";
        public const string IsFeeVisible = "104";
        public const string Fee = "105";
        public const string IsCrossCurrency = "106";
        public const string EquiAmount = "107";
        public const string Notes = "108";
        public const string DestinationAccountNumber = "109";
        public const string MerchantDetailDict = "110";
        public const string IsInvoiceWithAmountCurrency = "111";
        public const string MerchantImage = "112";
        public const string ServiceLimitDB = "113";
        public const string DailyLimitDB = "114";
        public const string CachedAccountAndLimits = "115";
        public const string ModelDict = "116";
        public const string ModalHeaderImage = "117";
        public const string BillerDB = "118";
        public const string Deposited = "119";
        public const string Res = "120";
        public const string ProductName = "121";
        public const string ModelData = "122";
        public const string NavigationBack = "123";
        public const string IsUploadPDFInButton = "124";
        public const string URI = "125";
        public const string Title = "126";
        public const string HelpDb = "127";
        public const string SettingsData = "128";
        public const string FavoriteDataRequest = "129";
        public const string ImageSource = "130";
        public const string AuthenticationType = "131";
        public const string RequestType = "132";
        public const string ImageBackground = "133";
        public const string AccountList = "134";
        public const string SchoolList = "135";
        public const string StudentInfoDataBundle = "136";
        public const string ParamList = "137";
        public const string TransactionBundle = "138";
        public const string InstantAccountDataBundle = "139";
        public const string DepositID = "140";
        public const string SelectedModelAccountSummary = "141";
        public const string IDScannedResponse = "142";
        public const string FACEScannedResponse = "143";
        public const string InstantACMap = "144";
        public const string BackButtonActiveStat = "145";
        public const string TransferFee = "146";
        public const string TransferFeeVisible = "147";
        public const string OkayIdServiceResponse = "148";
        public const string CameraOptions = "149";
        public const string PreviewBufferIdnDoc = "150";
        public const string Photo = "151";
        public const string PreviousPage = "152";
        public const string PaymentMap = "153";
        public const string TuitionAccountDetails = "154";
        public const string InstructionDB = "155";
        public const string Screenshot = "156";
        public const string IsDraraRiaCredit = "157";
        public const string CommissionAndExchangeRateBundle = "158";
        public const string MinimumNumberOfPayments = "159";
        public const string CountyName = "160";
        public const string Purposelist = "161";
        /// <summary>
        /// SourceFundlist ("162") and SourceFundList ("88") are two keys that differ only in the
        /// case of one letter. Code reading a list must use the member the sender used, or it looks
        /// under the other number.
        /// </summary>
        public const string SourceFundlist = "162";
        public const string Dict = "163";
        public const string Detail = "164";
        public const string IsProcessed = "165";
        public const string TransactionMessage = "166";
        public const string TransactionMessageFooter = "167";
        public const string TransactionStatusIcon = "168";
        public const string WhDataBundle = "169";
        public const string OrderDetailModel = "170";
        public const string ReceivingCurrency = "171";
        public const string DisplayCurrencySymbolPrefix = "172";
        public const string DisplayCurrencyTextSuffix = "173";
        public const string PopupHeaderText = "174";
        public const string BottomText = "175";
        public const string ButtonText = "176";
        public const string IsVisible = "177";
        public const string IsMaturity = "178";
        public const string BadgeIcon = "179";
        public const string Term = "180";
        public const string MaturityDate = "181";
        public const string IsOpenFD = "182";
        public const string DisplayHeader = "183";
        public const string IsfromLogout = "184";
        public const string IsFromLaunch = "185";
        public const string OnError = "186";
        public const string PreviewBufferStr = "187";
        public const string MTCN = "188";
        public const string PopupDropDownModel = "189";
        public const string AllAccountList = "190";
        public const string CustomerData = "191";
        public const string Flag = "192";
        public const string SessionEnd = "193";
        public const string RedirectFrom = "194";
        public const string SearchKey = "195";
        public const string SupportingDocs = "196";
        public const string ScheduleData = "197";
        public const string BeneficiaryData = "198";
        public const string EditInstructionData = "199";
        /// <summary>
        /// oiDB holds "200" and, like the other numeric keys, is matched purely by that string, so
        /// its lowercase spelling does not affect lookups.
        /// </summary>
        public const string oiDB = "200";
        public const string BatchList = "201";
        public const string IsPhysicalCard = "202";
        public const string DepositTransactionList = "203";
        public const string DepositTransactions = "204";
        public const string bulkList = "205";
        public const string Username = "206";
        public const string DisplayName = "207";
        public const string DropDownViewModel = "208";
        public const string SelectedAccounts = "209";
        public const string CategoryDropDownModel = "210";
        public const string TypeDropDownModel = "211";
        public const string TransferType = "212";
        /// <summary>
        /// This is the last key in use. Its value "213" is the highest number assigned so far.
        /// </summary>
        public const string IsInterBankingEnabled = "213";
    }
}

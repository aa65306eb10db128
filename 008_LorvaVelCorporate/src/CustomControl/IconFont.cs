namespace LorvaVel.Corporate.CustomControl
{
    public static class IconFont
    {
        public static readonly string FixDeposit_icon = "\uF028";

        /// <summary>
        /// The Private Use Area group starts here; these strings carry no visible meaning without
        /// the matching font.
        /// </summary>
        public static readonly string Back_icon = "\uF000";
        public static readonly string Billpayment = "\uF001";
        public static readonly string Cards_icon = "\uF002";
        public static readonly string Feb_icon = "\uF003";
        /// <summary>
        /// Same code point as userid_icon, so changing this glyph value affects neither name but
        /// both currently draw the same icon.
        /// </summary>
        public static readonly string Scanqr_icon = "\uF0DA";
        public static readonly string Topup_icon = "\uF005";
        public static readonly string Transfer_icon = "\uF006";
        public static readonly string Fixdeposite_icon = "\uF007";
        public static readonly string BriroRen_logo = "\uF008";
        public static readonly string Back_over_icon = "\uF009";
        public static readonly string Forword_icon = "\uF150";
        public static readonly string Close_icon = "\uF00B";
        public static readonly string Help_icon = "\uF00C";
        public static readonly string Loan_icon = "\uF00D";
        public static readonly string ContactUs = "\uF233";
        public static readonly string Loans_icon = "\uF0DC";
        public static readonly string service_request = "\uF0B2";
        public static readonly string Calc_icon = "\uF00E";
        public static readonly string Promotion_icon = "\uF010";
        public static readonly string Card_select = "\uF011";
        public static readonly string Comp_icon = "\uF012";
        public static readonly string Notification_icon = "\uF014";

        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string Harmbagar_icon = "\uF015";

        public static readonly string ExchangeRate_icon = "\uF016";
        public static readonly string Qr_code = "\uF017";
        public static readonly string Mobile_frame_icon = "\uF018";
        public static readonly string Atm_cashout = "\uF019";
        public static readonly string Changepin_icon = "\uF01A";
        public static readonly string Contact_icon = "\uF01B";
        public static readonly string EWallet_icon = "\uF01C";
        public static readonly string ScanQR_icon = "\uF01D";
        public static readonly string Language_icon = "\uF01E";
        public static readonly string User_icon = "\uF021";
        public static readonly string Camera_plus = "\uF022";
        public static readonly string Logout_icon = "\uF023";
        public static readonly string TuchId_icon = "\uF024";
        public static readonly string Domestic_bank = "\uF025";
        public static readonly string Ownaccount_icon = "\uF026";
        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string H3dotI = "\uF027";
        public static readonly string International_Payment = "\uF016";
        public static readonly string Recurring_Payments = "\uF06A";
        public static readonly string Tick_Icon = "\uF12C";
        public static readonly string Settings_Icon = "\uF03D";
        public static readonly string Wallet_Icon = "\uF0D8";
        public static readonly string Beneficiary_Icon = "\uF0A8";
        public static readonly string Profiles_icon = "\uF1C1";
        public static readonly string PayBills_icon = "\uF0F3";
        public static readonly string Apply_icon = "\uF0AC";

        public static readonly string userid_icon = "\uF0DA";
        public static readonly string username_icon = "\uF05E";
        public static readonly string phone_icon = "\uF296";
        public static readonly string email_icon = "\uF12D";
        public static readonly string branch_icon = "\uF02C";
        public static readonly string location_icon = "\uF0D9";
        public static readonly string newAccount = "\uF0C2";
        public static readonly string fixedDeposit = "\uF007";

        /// <summary>
        /// The ASCII group starts here. A label must use the font that maps these letters to icons,
        /// or it shows the plain letter instead.
        /// </summary>
        public static readonly string account = "A";
        public static readonly string card = "B";
        /// <summary>
        /// Shares "C" with VERSION_INFO and ALERT_INFO.
        /// </summary>
        public static readonly string favourite = "C";
        public static readonly string fixdeposit = "D";
        public static readonly string home = "E";
        public static readonly string billpayment = "F";
        public static readonly string loan = "G";
        public static readonly string location = "H";
        public static readonly string addaccount = "I";
        public static readonly string phoneRound = "J";
        public static readonly string scanqr = "K";
        public static readonly string transfer = "L";
        public static readonly string ownaccount = "M";
        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string seldadex = "N";
        public static readonly string ewallet = "O";
        public static readonly string banklocal = "P";
        public static readonly string bankinternational = "Q";
        public static readonly string scheduled = "R";
        public static readonly string services = "S";
        /// <summary>
        /// A tilde rather than a letter, so it does not follow the letter sequence around it.
        /// </summary>
        public static readonly string help = "~";
        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string er = "U";
        public static readonly string atm = "V";
        public static readonly string settings = "W";
        public static readonly string promotion = "X";
        public static readonly string calculator = "Y";
        public static readonly string language = "Z";

        public static readonly string chat = "a";
        public static readonly string template = "b";
        public static readonly string attachFile = "c";
        public static readonly string noImage = "d";
        public static readonly string transaction = "e";
        public static readonly string cross = "f";
        public static readonly string selectcurrency = "g";
        /// <summary>
        /// Shares "u" with tickthecked.
        /// </summary>
        public static readonly string tick = "u";
        public static readonly string calendar = "i";
        public static readonly string recurring = "j";
        public static readonly string frequencyPeriod = "k";
        public static readonly string beneficiary = "l";
        public static readonly string document = "m";
        public static readonly string changepassword = "n";
        public static readonly string contact = "o";
        public static readonly string country = "p";
        public static readonly string utilityRound = "q";
        public static readonly string notification = "r";
        public static readonly string nonotification = "s";
        public static readonly string more = "t";
        public static readonly string tickthecked = "u";
        public static readonly string tickunchecked = "v";
        public static readonly string gender = "w";
        public static readonly string dob = "x";
        public static readonly string email = "y";
        public static readonly string occupation = "z";

        /// <summary>
        /// Digit characters continue the ASCII group.
        /// </summary>
        public static readonly string receivingtype = "0";
        public static readonly string limit = "1";
        public static readonly string refund = "2";

        public static readonly string secretquestion = "3";
        public static readonly string selectquestion = "4";
        public static readonly string selectanswer = "5";
        public static readonly string error = "6";
        public static readonly string export = "7";
        public static readonly string favfilled = "8";
        public static readonly string repeat = "9";
        public static readonly string fingerprint = "!";
        /// <summary>
        /// The escape yields a single double-quote character.
        /// </summary>
        public static readonly string faceid = "\"";
        public static readonly string biometric = "#";
        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string digipass = "$";
        /// <summary>
        /// Shares "%" with REVERT_STATUS.
        /// </summary>
        public static readonly string OTP = "%";
        public static readonly string back = "&";
        public static readonly string profile = "'";
        public static readonly string generateQR = "(";
        public static readonly string logout = ")";
        public static readonly string tip = "*";
        public static readonly string invite = "+";
        public static readonly string purpose = ",";
        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string RMN = "-";
        public static readonly string saving = ".";
        /// <summary>
        /// Shares "/" with AUTH_STATUS and APPROVED_STATUS.
        /// </summary>
        public static readonly string langkhmer = "/";
        /// <summary>
        /// Shares "[" with AUTH_STATUS_REQ and AWAITING_CHECKING_STATUS.
        /// </summary>
        public static readonly string langchinese = "[";

        /// <summary>
        /// The escape yields a single backslash character.
        /// </summary>
        public static readonly string relationship = "\\";
        public static readonly string authorize = "]";
        public static readonly string topup = "^";
        public static readonly string swiftcode = "_";
        public static readonly string duration = "`";
        public static readonly string percentage = "{";
        public static readonly string number = "}";
        /// <summary>
        /// Shares "N" with seldadex.
        /// </summary>
        public static readonly string dalnevan_same_bank_transfer = "N";
        /// <summary>
        /// The name is used as written.
        /// </summary>
        public static readonly string bfl_same_bank_transfer = "?";
        /// <summary>
        /// From here the list mixes Private Use Area code points with ASCII characters reused from
        /// earlier entries, so a label's font must fit whichever value it binds.
        /// </summary>
        public static readonly string ACC_CREDIT = "\uF1ED";
        public static readonly string ACC_DEBIT = "\uF1EC";
        public static readonly string AMOUNT_BLOCK = "\uF261";
        /// <summary>
        /// Shares "[" with langchinese and AWAITING_CHECKING_STATUS.
        /// </summary>
        public static readonly string AUTH_STATUS_REQ = "[";
        /// <summary>
        /// Shares "/" with langkhmer and APPROVED_STATUS.
        /// </summary>
        public static readonly string AUTH_STATUS = "/";
        public static readonly string Loan_Repay = "\uF1E0";
        public static readonly string Overdraft = "\uF1F2";
        public static readonly string Card_Expiry_Reminder = "\uF263";
        public static readonly string Recurring_Payment_Due = "\uF262";
        public static readonly string DECLINE_STATUS = "\uF260";
        public static readonly string AWAITING_CHECKING_STATUS = "[";
        public static readonly string APPROVED_STATUS = "/";
        /// <summary>
        /// Shares "C" with favourite and ALERT_INFO.
        /// </summary>
        public static readonly string VERSION_INFO = "C";
        public static readonly string ALERT_INFO = "C";
        /// <summary>
        /// Shares "%" with OTP.
        /// </summary>
        public static readonly string REVERT_STATUS = "%";

    }
}

namespace LorvaVel.Corporate.Models
{
    public class VMPaymentConfirmation
    {
        /// <summary>The charges and choices of the payment being confirmed.</summary>
        public LorvaVel.Shared.BFDictionary<string, string> PaymentMap { get; set; } = new LorvaVel.Shared.BFDictionary<string, string>();

        /// <summary>
        /// Both lists start empty, so callers can add rows without a null check.
        /// </summary>
        public IList<Detail> TopSection { get; set; } = new List<Detail>();
        public IList<Detail> BottomSection { get; set; } = new List<Detail>();
        /// <summary>
        /// These visibility settings are strings, not bools.
        /// </summary>
        public string BottomSectionVisibility { get; set; }
        public string BottomSectionDynamicLabelVisibility { get; set; }
        public string DifferentPaymentScreenFields { get; set; }
    }

    public class Detail
    {
        public string Key { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Style here is a name held as text.
        /// </summary>
        public string Style { get; set; }
    }
}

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

        /// <summary>
        /// The summary a transfer's review shows: the amount, the rate when the currencies differ and the
        /// fee when shown (each left out when null), then the receiver's lines (styled Item1, Item2...).
        /// </summary>
        public VMPaymentConfirmation WithTransferSummary(string amount, string rate, string fee, params string[] receiver)
        {
            TopSection.Add(new Detail { Value = LorvaVel.Shared.Resources.DraraRiaResx.label_you_are_about_to_tfr, Style = "ConfirmationTitle" });
            TopSection.Add(new Detail { Value = amount, Style = "ConfirmationAmount" });
            if (rate != null)
                TopSection.Add(new Detail { Value = rate, Style = "DisplayRate" });
            if (fee != null)
                TopSection.Add(new Detail { Value = $"{LorvaVel.Shared.Resources.DraraRiaResx.label_transfer_fee} {fee}", Style = "Item3" });
            for (int i = 0; i < receiver.Length; i++)
                BottomSection.Add(new Detail { Value = receiver[i], Style = "Item" + (i + 1) });
            return this;
        }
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

/*
 * Checks that PopupDropDownModel.GetObj turns a back-end row into a drop-down option. The row is a
 * BFDictionary keyed by numeric field codes, and the test tries two kinds of row whose value and
 * text come from different fields.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Xunit;

namespace LorvaVelCorporate.Tests.Shared
{
    public class PopupDropDownModelTests
    {
        [Fact]
        public void OptionsFromBackEndRowsKeepTheValueTheScreensSend()
        {
            var accountRow = new BFDictionary<string, string>
            {
                { "1017", "44" }, { "1031", "0012345678" }, { "1033", "USD" }, { "1297", "ACME LTD" }, { "1584", "1,250.00" }
            };
            var account = PopupDropDownModel.GetObj(accountRow);
            Assert.Equal("0012345678", account.OptionValue);
            Assert.Equal("ACME LTD", account.OptionText);
            Assert.Equal("USD", account.Currency);
            // The currency and the amount are joined with a space: "USD" and "1,250.00" give "USD
            // 1,250.00".
            Assert.Equal("USD 1,250.00", account.OptionCurrency);
            // The option keeps the very row it was built from.
            Assert.Same(accountRow, account.SelectedItems);

            var billerRow = new BFDictionary<string, string> { { "1017", "124" }, { "1125", "City Water" }, { "1126", "77" } };
            var biller = PopupDropDownModel.GetObj(billerRow);
            // In this row the value comes from field 1126 and the text from 1125.
            Assert.Equal("77", biller.OptionValue);
            Assert.Equal("City Water", biller.OptionText);
        }
    }
}

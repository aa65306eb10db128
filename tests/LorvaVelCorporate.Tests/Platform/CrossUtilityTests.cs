/*
 * Checks that CrossUtility's MessagePack round trip keeps DataBundle, RequestBundle, bundle arrays
 * and plain dictionaries intact, and that Iso4217Currency entries give their codes. Each
 * round-trip test packs a value, unpacks it as the same type and checks what comes back, with
 * bundles read through their typed getters such as GetString, GetInt and GetAmount.
 */
using System.Collections.Generic;
using System.Linq;
using Com.DraraRia.Platform.DataExchange;
using Com.DraraRia.Platform.Utils;
using StandardizedQR;
using Xunit;

namespace LorvaVelCorporate.Tests.Platform
{
    public class CrossUtilityTests
    {
        /// <summary>
        /// Builds a named bundle holding an account number and balance, so the tests can nest
        /// bundles inside bundles and lists.
        /// </summary>
        private static DataBundle Account(string name, string number, decimal balance)
        {
            var bundle = new DataBundle(name);
            bundle.Put("ACCOUNT_NUMBER", number);
            bundle.Put("BALANCE", balance);
            return bundle;
        }

        [Fact]
        public void DataBundleWithNestedValuesSurvivesPackAndUnpack()
        {
            var bundle = new DataBundle("CUSTOMER");
            bundle.Put("CUSTOMER_ID", "C001");
            bundle.Put("USER_COUNT", 2);
            bundle.Put("AMOUNT", 1234.5m);
            bundle.Put("IS_ACTIVE", true);
            // A bundle nested as a single value, next to a list of bundles below, so both nested
            // shapes cross the round trip.
            bundle.Put("MAIN_ACCOUNT", Account("ACCOUNT", "001-1", 10m));
            bundle.Put("ACCOUNTS", new List<DataBundle> { Account("ACCOUNT", "001-1", 10m), Account("ACCOUNT", "002-7", 25.75m) });

            var bytes = CrossUtility.SerializeWithMessagePack(bundle);
            var back = CrossUtility.DeserializeWithMessagePack<DataBundle>(bytes);

            Assert.Equal("CUSTOMER", back.DataBundleName);
            Assert.Equal("C001", back.GetString("CUSTOMER_ID"));
            Assert.Equal(2, back.GetInt("USER_COUNT"));
            Assert.Equal(1234.5m, back.GetAmount("AMOUNT"));
            Assert.True(back.GetBoolean("IS_ACTIVE"));

            // The nested bundle must come back as a DataBundle with its own name, not as a plain
            // map.
            var main = Assert.IsType<DataBundle>(back.Get("MAIN_ACCOUNT"));
            Assert.Equal("ACCOUNT", main.DataBundleName);
            Assert.Equal("001-1", main.GetString("ACCOUNT_NUMBER"));

            var accounts = Assert.IsAssignableFrom<IList<DataBundle>>(back.Get("ACCOUNTS"));
            // The numbers are sorted before comparing, so this test checks only which accounts
            // come back, not their order.
            Assert.Equal(new[] { "001-1", "002-7" }, accounts.Select(a => a.GetString("ACCOUNT_NUMBER")).OrderBy(n => n));
            Assert.Equal(25.75m, accounts.Single(a => a.GetString("ACCOUNT_NUMBER") == "002-7").GetAmount("BALANCE"));
        }

        [Fact]
        public void RequestBundleKeepsItsServiceAndDropsEmptyBundles()
        {
            var request = new RequestBundle("SRV01", "GetAccounts");
            request.DataBundles.Add(Account("ACCOUNT", "001-1", 10m));
            var empty = new DataBundle();
            // Clear leaves the bundle with no entries, which is what the request must drop when it
            // comes back.
            empty.Clear();
            request.DataBundles.Add(empty);

            var back = CrossUtility.DeserializeWithMessagePack<RequestBundle>(CrossUtility.SerializeWithMessagePack(request));

            Assert.Equal("SRV01", back.BusinessServiceId);
            Assert.Equal("GetAccounts", back.BusinessServiceName);
            // Two bundles went in and only one comes back: the empty one is gone, and the account
            // bundle keeps its values.
            var only = Assert.Single(back.DataBundles);
            Assert.Equal("001-1", only.GetString("ACCOUNT_NUMBER"));
            Assert.Equal(10m, only.GetAmount("BALANCE"));
        }

        [Fact]
        public void ArrayOfBundlesComesBackAsAnArray()
        {
            var accounts = new[] { Account("ACCOUNT", "001-1", 10m), Account("ACCOUNT", "002-7", 25.75m) };

            var back = CrossUtility.DeserializeWithMessagePack<DataBundle[]>(CrossUtility.SerializeWithMessagePack(accounts));

            // No sorting here: an array must come back in the order it was packed.
            Assert.Equal(new[] { "001-1", "002-7" }, back.Select(a => a.GetString("ACCOUNT_NUMBER")));
        }

        [Fact]
        public void DictionaryValuesComeBackAsPlainTypes()
        {
            var dict = new Dictionary<string, object> { ["CURRENCY"] = "USD", ["DECIMALS"] = 2 };

            var back = CrossUtility.DeserializeWithMessagePack<Dictionary<string, object>>(CrossUtility.SerializeWithMessagePack(dict));

            Assert.Equal("USD", back["CURRENCY"]);
            // The count may come back as an integer type other than int, so it is converted before
            // comparing with 2.
            Assert.Equal(2, System.Convert.ToInt32(back["DECIMALS"]));
        }

        [Fact]
        public void DictionaryNilValueComesBackAsNull()
        {
            var dict = new Dictionary<string, object> { ["CURRENCY"] = "USD", ["REMARKS"] = null };

            var back = CrossUtility.DeserializeWithMessagePack<Dictionary<string, object>>(CrossUtility.SerializeWithMessagePack(dict));

            Assert.Equal("USD", back["CURRENCY"]);
            // A null value keeps its key and comes back as null, not as a missing entry.
            Assert.Null(back["REMARKS"]);
        }
    }

    public class Iso4217CurrencyTests
    {
        [Fact]
        public void EntriesGiveTheirCodes()
        {
            var usd = Iso4217Currency.UnitedStatesUSD.Value;
            Assert.Equal("USD", usd.AlphabeticCode);
            Assert.Equal(840, usd.NumericCode);

            var lek = Iso4217Currency.Albania.Value;
            Assert.Equal("ALL", lek.AlphabeticCode);
            // NumericCode is an integer, so Albania's ISO 4217 code 008 reads as 8.
            Assert.Equal(8, lek.NumericCode);
        }
    }
}

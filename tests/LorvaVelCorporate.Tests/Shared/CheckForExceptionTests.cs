/*
 * Tests Utility.CheckForException, the gate that reads a bank response's rows. A row whose "1017"
 * is 39 or 1018 fails the gate and shows its message through ShowBankflexAlert. A response with
 * only rows of other kinds passes. The alert service is swapped for a recording proxy in
 * AppUtility's static slot and put back in finally.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Models;
using Xunit;

namespace LorvaVelCorporate.Tests.Shared
{
    public class CheckForExceptionTests
    {
        /// <summary>
        /// Keys and values come in alternating pairs, so an odd count throws on the missing value.
        /// </summary>
        private static BFDictionary<string, string> Row(params string[] keyValues)
        {
            var row = new BFDictionary<string, string>();
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                row[keyValues[i]] = keyValues[i + 1];
            }
            return row;
        }

        [Theory]
        [InlineData("39")]
        [InlineData("1018")]
        public void ErrorRowFailsTheGateAndShowsItsMessage(string bundle)
        {
            var (alerts, recorder) = RecordingProxy.Create<IBankflexUtility>();
            var before = AppUtility.BankflexUtilityImpl;
            AppUtility.BankflexUtilityImpl = alerts;
            try
            {
                var response = new List<BFDictionary<string, string>>
                {
                    Row("1017", "62"),
                    Row("1017", bundle, "1331", "02002", "1019", "Insufficient funds"),
                };

                Assert.False(Utility.CheckForException(response));

                // Find takes the first recorded alert. Argument 1 carries the text from key
                // "1019", and argument 3 is a Request whose ErrorNumber comes from key "1331".
                var alert = recorder.Calls.Find(c => c.Name == nameof(IBankflexUtility.ShowBankflexAlert));
                Assert.Equal("Insufficient funds", alert.Args[1]);
                var request = Assert.IsType<Request>(alert.Args[3]);
                Assert.Equal("02002", request.ErrorNumber);
            }
            finally
            {
                AppUtility.BankflexUtilityImpl = before;
            }
        }

        [Fact]
        public void GoodAnswerPassesTheGate()
        {
            var response = new List<BFDictionary<string, string>>
            {
                Row("1017", "43", "1019", "Done"),
                Row("1017", "44", "1031", "0012345"),
            };

            Assert.True(Utility.CheckForException(response));
            // No row here fails the gate, so no message is extracted and the result is empty.
            Assert.Equal(string.Empty, Utility.GetMessageFromException(response));
        }
    }
}

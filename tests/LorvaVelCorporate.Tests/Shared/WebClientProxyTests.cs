/*
 * Checks that WebClientProxy hands calls on to an ISoapService unchanged. A RecordingProxy fakes
 * the service: it records each call with its arguments and answers with a fixed list, so the test
 * can compare what the proxy sent and returned.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LorvaVel.Shared;
using LorvaVel.Shared.Service;
using Xunit;

namespace LorvaVelCorporate.Tests.Shared
{
    public class WebClientProxyTests
    {
        [Fact]
        public async Task RequestReachesTheServiceUnchangedAndItsAnswerComesBack()
        {
            IList<BFDictionary<string, string>> answer = new List<BFDictionary<string, string>>();
            var (service, recorder) = RecordingProxy.Create<ISoapService>();
            // Methods that return a plain Task get a completed task. Any other method gets this
            // same list wrapped in a task, so the logon result can be compared by reference.
            recorder.Answer = (method, args) => method.ReturnType == typeof(Task)
                ? Task.CompletedTask
                : Task.FromResult(answer);
            var proxy = new WebClientProxy(service);
            var request = new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string> { ["1017"] = "62", ["1025"] = "jdoe_C001", ["1080"] = null },
            };

            var result = await proxy.NativeMBLogonAsync(request, true);
            await proxy.LogFromDeviceAsync("message", "Android");

            Assert.Same(answer, result);
            var logon = recorder.Calls[0];
            Assert.Equal(nameof(ISoapService.NativeMBLogonAsync), logon.Name);
            Assert.Same(request, logon.Args[0]);
            Assert.Equal(true, logon.Args[1]);
            // A null field value survives the call unchanged.
            Assert.Null(request[0]["1080"]);
            // The logging call reaches the service with three more arguments than the test passed:
            // true, false, false.
            Assert.Equal(new object[] { "message", "Android", true, false, false }, recorder.Calls[1].Args);
        }
    }
}

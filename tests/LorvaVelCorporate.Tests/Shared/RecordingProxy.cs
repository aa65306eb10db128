using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace LorvaVelCorporate.Tests.Shared
{
    /// <summary>
    /// A fake of any interface for the tests: records each call with its arguments and answers
    /// with Answer, or a completed task / default value.
    /// </summary>
    public class RecordingProxy : DispatchProxy
    {
        public List<(string Name, object[] Args)> Calls { get; } = new List<(string, object[])>();

        public Func<MethodInfo, object[], object> Answer { get; set; }

        public static (T Fake, RecordingProxy Recorder) Create<T>()
        {
            var fake = DispatchProxy.Create<T, RecordingProxy>();
            return (fake, (RecordingProxy)(object)fake);
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            Calls.Add((targetMethod.Name, args));
            if (Answer != null)
            {
                return Answer(targetMethod, args);
            }
            if (targetMethod.ReturnType == typeof(Task))
            {
                return Task.CompletedTask;
            }
            return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void)
                ? Activator.CreateInstance(targetMethod.ReturnType)
                : null;
        }
    }
}

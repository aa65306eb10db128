// TEMPORARY: removed when the core's AppUtility merges
namespace LorvaVel.Shared { public static partial class AppUtility { public static IList<BFDictionary<string,string>> AccountBalanceResponseList { get; set; } } }

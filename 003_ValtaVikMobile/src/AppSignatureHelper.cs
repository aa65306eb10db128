/*
 * Builds short hash strings for each signing certificate of the running app. GetAppSignatures
 * reads the certificates through the package manager and passes each one, with the package name,
 * to Hash. Hash runs SHA-256 over "packageName signature", keeps the first NUM_HASHED_BYTES bytes,
 * Base64-encodes them and cuts the result to NUM_BASE64_CHAR characters. Lookup or algorithm
 * failures give an empty list or a null entry instead of an exception.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using LorvaVel.Shared;
using Java.Security;
using Microsoft.Maui.Controls;
using Base64Flags = Android.Util.Base64Flags;


namespace ValtaVik.Mobile
{
    public class AppSignatureHelper : ContextWrapper
    {
        internal Context _ctx;
        internal string TAG = typeof(AppSignatureHelper).Name;
        internal string HASH_TYPE = "SHA-256";
        internal byte NUM_HASHED_BYTES = 9;
        internal byte NUM_BASE64_CHAR = 11;

        public AppSignatureHelper(Context context):base(context)
        {
            _ctx = context;
        }

        public IList<string> GetAppSignatures()
        {
            AppUtility.LoggingInfo("1.3.c.a", TAG);
            IEnumerable<string> appCodes = null;
            try
            {
                AppUtility.LoggingInfo("1.3.c.b", TAG);
                IList<Android.Content.PM.Signature> signatures = null;
                // Android 13 (Tiramisu) and later are queried through the PackageInfoFlags
                // overload that takes long flags; older versions use the int-flag overload.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
                {
                    signatures = _ctx.PackageManager.GetPackageInfo(_ctx.PackageName, PackageManager.PackageInfoFlags.Of(PackageInfoFlagsLong.Signatures)).Signatures;
                }
                else
                {
                    signatures = _ctx.PackageManager.GetPackageInfo(_ctx.PackageName, PackageInfoFlags.Signatures).Signatures;
                }

                AppUtility.LoggingInfo("1.3.c.c", TAG);
                // For each signature create a compatible hash
                appCodes = (signatures ?? new List<Android.Content.PM.Signature>()).Select(x => Hash(_ctx.PackageName, x.ToCharsString()));
                AppUtility.LoggingInfo("1.3.c.d", TAG);
            }
            catch (PackageManager.NameNotFoundException)
            {
            }

            AppUtility.LoggingInfo("1.3.c.e", TAG);
            // If the package lookup threw, appCodes is still null and an empty list is returned.
            return appCodes?.ToList() ?? new List<string>();
        }

        private string Hash(string packageName, string signature)
        {
            AppUtility.LoggingInfo("1.3.c.c.a - packageName: "+ packageName+", signature: "+ signature, TAG);
            string hash = null;
            string appInfo = $"{packageName} {signature}";
            try
            {
                AppUtility.LoggingInfo("1.3.c.c.b", TAG);
                var messageDigest = MessageDigest.GetInstance(HASH_TYPE);
                messageDigest.Update(Java.Nio.Charset.StandardCharsets.Utf8.Encode(appInfo));
                byte[] hashSignature = messageDigest.Digest();
                AppUtility.LoggingInfo("1.3.c.c.c", TAG);

                // truncated into NUM_HASHED_BYTES
                hashSignature = Java.Util.Arrays.CopyOfRange(hashSignature, 0, NUM_HASHED_BYTES);
                // encode into Base64
                hash = Android.Util.Base64.EncodeToString(hashSignature, Base64Flags.NoPadding | Base64Flags.NoWrap);
                AppUtility.LoggingInfo("1.3.c.c.d", TAG);
                // Nine bytes encode to 12 Base64 characters (9 / 3 × 4), so with NoPadding the
                // string is 12 characters long and this keeps the first 11.
                hash = hash.Substring(0, NUM_BASE64_CHAR);

                AppUtility.LoggingInfo("1.3.c.c.e", TAG);
            }
            catch (NoSuchAlgorithmException)
            {
            }
            AppUtility.LoggingInfo("1.3.c.c.f", TAG);

            // Stays null if SHA-256 is unavailable, and that null becomes this signature's entry
            // in the list.
            return hash;
        }
    }
}

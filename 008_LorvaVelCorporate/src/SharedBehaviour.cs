/*
 * Holds the app's fixed server and security settings and copies them into AppUtility when the type
 * is first used. The static constructor builds the service endpoints from one base address, then
 * sets the pinning keys, institution id and package name. The Uri and FileUploadUri setters write
 * both a local field and AppUtility, so later reassignments stay in step. Because the class has an
 * explicit static constructor, none of these AppUtility values are set until some SharedBehaviour
 * member is first accessed.
 */
using LorvaVel.Corporate.Models;

using LorvaVel.Shared;

namespace LorvaVel.Corporate
{


    public class SharedBehaviour
    {
        static SharedBehaviour()
        {
            // The base ends in a slash, so both appended service paths join it without adding a
            // separator.
            var corporateServerUrl = "https://portal.corporate.example/cmb/";
            // Assigning through the property setters rather than the backing fields is what copies
            // each address into AppUtility as well.
            Uri = $"{corporateServerUrl}DSrv.svc/Soap";
            FileUploadUri = corporateServerUrl + "RestApiService.svc";
            // Static field initializers run before the static constructor body, so the key array
            // below is already filled when this line reads it.
            SSLPinningCertificatePublicKey = localSSLPinningCertificatePublicKey;
            AppUtility.FinancialInstitutionId = "BFBVL";
            AppUtility.AppPackageName = "com.drararia.corporate.mobile.prod10";
        }
        static string _uri;
        static string _fileUploadUri;



        public static string SSL_COMMON_NAME_TO_IGNORE = "CN=portal.corporate.example";
        public static string HOST_NAME_TO_IGNORE = "portal.corporate.example";
        public static string HOST_URL_TO_IGNORE = "https://portal.corporate.example";
        /// <summary>
        /// One shared instance, created once when the type is initialized and visible to all
        /// callers.
        /// </summary>
        public static PropertyBase walletID { get; set; } = new PropertyBase();
        public static string[] localSSLPinningCertificatePublicKey = new string[]
        {
            "30 82 01 8a 02 82 01 81 00 c2 bc 2e 5c a7 4a 22 20 fd 7a ee 1f b0 d8 cb 37 49 92 f0 7b 13 74 31 72 3c f0 79 17 9b 94 77 a4 89 1a eb 5c ee ca 83 77 74 ff a7 e8 27 56 80 19 11 1b f3 03 3f 3e 38 4b b1 d4 63 75 50 9f 86 77 cb 39 6e d5 c9 09 b0 d5 e4 3a 6f cc 93 a1 7f 3b 64 e4 99 85 2b 3d 97 06 46 be 32 f0 c0 82 2c a2 64 ab 37 1b ac a8 32 4f 25 10 eb ba 34 eb 0a dd 7f 03 d7 0d 04 eb f0 bf 44 e6 ba 32 5d 11 3a 72 a6 ee f1 c6 35 54 df 5d 33 f9 22 a8 8d 87 62 57 9a 9e 2f 0f 6d e0 7a 67 fc 9d fb 88 d8 59 e0 6b 23 0d b2 39 ba 4b 0a 55 61 67 d3 dd 2f 23 9f 97 a5 e7 61 4a cf 0a 3e b8 a5 59 02 33 47 d6 e9 60 5a 8c 8e f2 9f 8f 0a c3 fe 0a f6 84 18 32 1d de 57 92 51 58 4f 04 13 d1 b3 12 f8 da 38 ea a3 d6 8e 29 11 20 9a b1 9c a3 7f 49 19 fe 0e 22 6c 4c f2 f2 b1 43 d0 23 0e b4 53 44 44 c1 f5 5f 63 6d 17 f7 bf 74 e8 8e dd ef 04 1c 1a df 14 1e 95 5a 7d c5 45 90 c6 8f f9 75 5e f7 83 f7 3b 59 60 2f 67 ad bc 5d 4c 3a 93 ab e7 e9 b6 3b a9 6b a1 7a 15 0e d3 6a 65 44 b7 79 cc ff 27 04 e4 42 6c f9 85 08 8f 7b 95 90 27 0d 82 e9 ac 1e 1e f4 88 02 3c 9a 7e d3 34 03 2e bf 68 f9 e3 4a b5 1d 1a d9 3c 5b ea 7c c6 6a 12 0f 8b 76 bb 40 21 fa f9 8a b8 8b 06 15 11 09 be 7b a2 81 25 93 a6 f9 88 8b 02 03 01 00 01",

            "30 82 01 8a 02 82 01 81 00 c2 bc 2e 5c a7 4a 22 20 fd 7a ee 1f b0 d8 cb 37 49 92 f0 7b 13 74 31 72 3c f0 79 17 9b 94 77 a4 89 1a eb 5c ee ca 83 77 74 ff a7 e8 27 56 80 19 11 1b f3 03 3f 3e 38 4b b1 d4 63 75 50 9f 86 77 cb 39 6e d5 c9 09 b0 d5 e4 3a 6f cc 93 a1 7f 3b 64 e4 99 85 2b 3d 97 06 46 be 32 f0 c0 82 2c a2 64 ab 37 1b ac a8 32 4f 25 10 eb ba 34 eb 0a dd 7f 03 d7 0d 04 eb f0 bf 44 e6 ba 32 5d 11 3a 72 a6 ee f1 c6 35 54 df 5d 33 f9 22 a8 8d 87 62 57 9a 9e 2f 0f 6d e0 7a 67 fc 9d fb 88 d8 59 e0 6b 23 0d b2 39 ba 4b 0a 55 61 67 d3 dd 2f 23 9f 97 a5 e7 61 4a cf 0a 3e b8 a5 59 02 33 47 d6 e9 60 5a 8c 8e f2 9f 8f 0a c3 fe 0a f6 84 18 32 1d de 57 92 51 58 4f 04 13 d1 b3 12 f8 da 38 ea a3 d6 8e 29 11 20 9a b1 9c a3 7f 49 19 fe 0e 22 6c 4c f2 f2 b1 43 d0 23 0e b4 53 44 44 c1 f5 5f 63 6d 17 f7 bf 74 e8 8e dd ef 04 1c 1a df 14 1e 95 5a 7d c5 45 90 c6 8f f9 75 5e f7 83 f7 3b 59 60 2f 67 ad bc 5d 4c 3a 93 ab e7 e9 b6 3b a9 6b a1 7a 15 0e d3 6a 65 44 b7 79 cc ff 27 04 e4 42 6c f9 85 08 8f 7b 95 90 27 0d 82 e9 ac 1e 1e f4 88 02 3c 9a 7e d3 34 03 2e bf 68 f9 e3 4a b5 1d 1a d9 3c 5b ea 7c c6 6a 12 0f 8b 76 bb 40 21 fa f9 8a b8 8b 06 15 11 09 be 7b a2 81 25 93 a6 f9 88 8b 02 03 01 00 01"
        };


        /// <summary>
        /// The chained assignment stores the value in both places at once. The getter reads only
        /// the local field, so the two stay equal only if every change goes through this setter.
        /// </summary>
        public static string Uri { get { return _uri; } set { AppUtility.Uri = _uri = value; } }

        public static string FileUploadUri { get { return _fileUploadUri; } set { AppUtility.FileUploadUri = _fileUploadUri = value; } }
        /// <summary>
        /// Write-only: there is no getter, and the keys are kept only in AppUtility.
        /// </summary>
        public static string[] SSLPinningCertificatePublicKey
        {
            set { AppUtility.SSLPinningCertificatePublicKey = value; }
        }


    }
}

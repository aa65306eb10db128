// Stand-in for the Java runtime classes that Mono.Android binds (Java.Lang, Java.Util,
// Java.Security, Java.Nio, Java.Net, Java.Interop), as the app head calls them: the default
// uncaught-exception handler, the default locale, SHA-256 digests, UTF-8 encoding and URLs.
namespace Java.Lang
{
    public class Throwable : Exception
    {
        public Throwable(string message) : base(message) { }
    }

    public class Thread
    {
        public interface IUncaughtExceptionHandler
        {
            void UncaughtException(Thread t, Throwable e);
        }

        /// <summary>Called for a Java exception no one catches; there is no Java code on the stand-in.</summary>
        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }
    }
}

namespace Java.Util
{
    public class Locale
    {
        readonly string _tag;

        /// <summary>"en-US" or "en_US"; shown as Java does, "en_US".</summary>
        public Locale(string tag) => _tag = (tag ?? string.Empty).Replace('-', '_');

        public static Locale ForLanguageTag(string tag) => new Locale(tag);

        public static Locale Default { get; set; } = new Locale(System.Globalization.CultureInfo.CurrentCulture.Name is { Length: > 0 } n ? n : "en-US");

        public override string ToString() => _tag;
    }

    public static class Arrays
    {
        public static byte[] CopyOfRange(byte[] original, int from, int to)
        {
            var copy = new byte[to - from];
            Array.Copy(original, from, copy, 0, Math.Min(to, original.Length) - from);
            return copy;
        }
    }
}

namespace Java.Nio
{
    public class ByteBuffer
    {
        internal ByteBuffer(byte[] bytes) => Bytes = bytes;
        internal byte[] Bytes { get; }
    }
}

namespace Java.Nio.Charset
{
    public class Charset
    {
        readonly System.Text.Encoding _encoding;
        internal Charset(System.Text.Encoding encoding) => _encoding = encoding;
        public Java.Nio.ByteBuffer Encode(string text) => new(_encoding.GetBytes(text));
    }

    public static class StandardCharsets
    {
        public static Charset Utf8 { get; } = new(new System.Text.UTF8Encoding(false));
    }
}

namespace Java.Security
{
    public class NoSuchAlgorithmException : Exception
    {
        public NoSuchAlgorithmException(string algorithm) : base(algorithm) { }
    }

    public class MessageDigest
    {
        readonly System.Security.Cryptography.IncrementalHash _hash;
        MessageDigest(System.Security.Cryptography.HashAlgorithmName name) => _hash = System.Security.Cryptography.IncrementalHash.CreateHash(name);

        public static MessageDigest GetInstance(string algorithm) => algorithm.ToUpperInvariant() switch
        {
            "SHA-256" => new(System.Security.Cryptography.HashAlgorithmName.SHA256),
            "SHA-1" => new(System.Security.Cryptography.HashAlgorithmName.SHA1),
            _ => throw new NoSuchAlgorithmException(algorithm),
        };

        public void Update(Java.Nio.ByteBuffer input) => _hash.AppendData(input.Bytes);
        public byte[] Digest() => _hash.GetHashAndReset();
    }
}

namespace Java.Net
{
    public class MalformedURLException : Exception
    {
        public MalformedURLException(string spec) : base(spec) { }
    }

    public class URL
    {
        readonly System.Uri _uri;

        public URL(string spec) =>
            _uri = System.Uri.TryCreate(spec, System.UriKind.Absolute, out var uri) ? uri : throw new MalformedURLException(spec);

        public override string ToString() => _uri.OriginalString;
    }
}

namespace Java.Interop
{
    /// <summary>Java interop helpers (the namespace is named in a using only).</summary>
    public static class JniEnvironment { }
}

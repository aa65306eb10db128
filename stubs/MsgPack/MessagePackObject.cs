// Stand-in for the MsgPack.Cli library (namespace MsgPack), which the package registry does not
// serve. Only the members that 001's Utils/CrossUtility.cs calls are here; the bytes themselves
// are read and written by the served MessagePack package (see MessagePackSerializer.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace MsgPack
{
    /// <summary>
    /// One unpacked MessagePack value whose CLR type is not known yet: nil, a boolean, an integer,
    /// a float, a string, raw bytes, an array or a map.
    /// </summary>
    public readonly struct MessagePackObject : IEquatable<MessagePackObject>
    {
        private readonly object value;

        public MessagePackObject(object value)
        {
            this.value = value;
        }

        public static readonly MessagePackObject Nil = new MessagePackObject(null);

        public bool IsNil => value == null;

        /// <summary>Raw bytes (the MessagePack bin family).</summary>
        public bool IsRaw => value is byte[];

        public bool IsArray => value is IList<MessagePackObject>;

        public bool IsDictionary => value is MessagePackObjectDictionary;

        /// <summary>
        /// The CLR type the value fits in: integers take the smallest of Byte, Int16, Int32 and
        /// Int64 that holds them (UInt64 above that); nil has none (null), as in the library.
        /// </summary>
        public Type UnderlyingType
        {
            get
            {
                switch (value)
                {
                    case null: return null;
                    case long l:
                        if (l >= byte.MinValue && l <= byte.MaxValue) return typeof(byte);
                        if (l >= short.MinValue && l <= short.MaxValue) return typeof(short);
                        if (l >= int.MinValue && l <= int.MaxValue) return typeof(int);
                        return typeof(long);
                    case IList<MessagePackObject> _: return typeof(IList<MessagePackObject>);
                    default: return value.GetType();
                }
            }
        }

        public string AsString()
        {
            if (value is string s) return s;
            if (value is byte[] b) return Encoding.UTF8.GetString(b);
            throw InvalidCast(typeof(string));
        }

        public byte[] AsBinary()
        {
            if (value is byte[] b) return b;
            if (value is string s) return Encoding.UTF8.GetBytes(s);
            throw InvalidCast(typeof(byte[]));
        }

        public bool AsBoolean()
        {
            if (value is bool b) return b;
            throw InvalidCast(typeof(bool));
        }

        public byte AsByte() => checked((byte)AsInteger(typeof(byte)));

        public short AsInt16() => checked((short)AsInteger(typeof(short)));

        public int AsInt32() => checked((int)AsInteger(typeof(int)));

        public long AsInt64() => AsInteger(typeof(long));

        public double AsDouble()
        {
            switch (value)
            {
                case double d: return d;
                case long l: return l;
                case ulong u: return u;
                default: throw InvalidCast(typeof(double));
            }
        }

        public IList<MessagePackObject> AsList()
        {
            if (value is IList<MessagePackObject> list) return list;
            throw InvalidCast(typeof(IList<MessagePackObject>));
        }

        public MessagePackObjectDictionary AsDictionary()
        {
            if (value is MessagePackObjectDictionary dict) return dict;
            throw InvalidCast(typeof(MessagePackObjectDictionary));
        }

        /// <summary>
        /// JSON-like text: arrays as "[ a, b ]", maps as "{ "k" : v }", strings quoted.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        private void Write(StringBuilder sb)
        {
            switch (value)
            {
                case null: sb.Append("null"); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case string s: sb.Append('"').Append(s.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"'); break;
                case byte[] bytes: sb.Append("0x").Append(Convert.ToHexString(bytes)); break;
                case IList<MessagePackObject> list:
                    if (list.Count == 0) { sb.Append("[]"); break; }
                    sb.Append("[ ");
                    for (var i = 0; i < list.Count; i++)
                    {
                        if (i > 0) sb.Append(", ");
                        list[i].Write(sb);
                    }
                    sb.Append(" ]");
                    break;
                case MessagePackObjectDictionary dict:
                    if (dict.Count == 0) { sb.Append("{}"); break; }
                    sb.Append("{ ");
                    var first = true;
                    foreach (var kvp in dict)
                    {
                        if (!first) sb.Append(", ");
                        first = false;
                        kvp.Key.Write(sb);
                        sb.Append(" : ");
                        kvp.Value.Write(sb);
                    }
                    sb.Append(" }");
                    break;
                default: sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture)); break;
            }
        }

        public bool Equals(MessagePackObject other)
        {
            if (value is byte[] a && other.value is byte[] b) return a.SequenceEqual(b);
            return Equals(value, other.value);
        }

        public override bool Equals(object obj) => obj is MessagePackObject other && Equals(other);

        public override int GetHashCode()
        {
            if (value is byte[] bytes) return bytes.Length;
            return value?.GetHashCode() ?? 0;
        }

        internal object Value => value;

        private long AsInteger(Type target)
        {
            switch (value)
            {
                case long l: return l;
                case ulong u when u <= long.MaxValue: return (long)u;
                default: throw InvalidCast(target);
            }
        }

        private InvalidOperationException InvalidCast(Type target)
        {
            return new InvalidOperationException(
                $"Do not convert {UnderlyingType?.Name ?? "nil"} MessagePackObject to {target.Name}.");
        }
    }

    /// <summary>An unpacked MessagePack map.</summary>
    public class MessagePackObjectDictionary : Dictionary<MessagePackObject, MessagePackObject>
    {
    }
}

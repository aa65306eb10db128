// Stand-in for the MsgPack.Cli library (namespace MsgPack.Serialization), which the package
// registry does not serve. Only what 001's Utils/CrossUtility.cs calls is here: Get<T>() with
// PackSingleObject and UnpackSingleObject. The MessagePack bytes are read and written by the
// served MessagePack package; this file maps objects to and from them.
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    public static class MessagePackSerializer
    {
        public static MessagePackSerializer<T> Get<T>()
        {
            // Each call builds a new serializer, and it keeps no state. MsgPack.Cli instead
            // returns the serializer for T from its default SerializationContext, which caches one
            // per type.
            return new MessagePackSerializer<T>();
        }
    }

    /// <summary>
    /// Packs an object as an array of its members in declaration order ([DataMember] members for a
    /// [DataContract] type, else public read/write fields and properties), dictionaries as maps
    /// and other collections as arrays. Unpacking binds the values back to the declared types;
    /// a member declared as object receives the loose MessagePackObject.
    /// </summary>
    public class MessagePackSerializer<T>
    {
        public byte[] PackSingleObject(T objectTree)
        {
            var buffer = new ArrayBufferWriter<byte>();
            var writer = new MessagePack.MessagePackWriter(buffer);
            Pack(ref writer, objectTree);
            writer.Flush();
            return buffer.WrittenSpan.ToArray();
        }

        public T UnpackSingleObject(byte[] buffer)
        {
            var reader = new MessagePack.MessagePackReader(buffer);
            return (T)Bind(Read(ref reader), typeof(T));
        }

        private static void Pack(ref MessagePack.MessagePackWriter writer, object value)
        {
            switch (value)
            {
                case null: writer.WriteNil(); return;
                case string s: writer.Write(s); return;
                case bool b: writer.Write(b); return;
                case byte[] bytes: writer.Write(bytes); return;
                case Guid g: writer.Write(g.ToByteArray()); return;
                case DateTime d: writer.Write(d.Ticks); return;
                // Enums are packed as their Int64 value, and Bind reads them back by number.
                // MsgPack.Cli by default packs an enum by its name, so for enum members the bytes
                // from the library and from this stub differ.
                case Enum e: writer.Write(Convert.ToInt64(e)); return;
                case ulong u: writer.Write(u); return;
                case float or double or decimal: writer.Write(Convert.ToDouble(value)); return;
                case sbyte or byte or short or ushort or int or uint or long: writer.Write(Convert.ToInt64(value)); return;
                case char c: writer.Write(c.ToString()); return;
                case IDictionary dict:
                    writer.WriteMapHeader(dict.Count);
                    foreach (DictionaryEntry entry in dict)
                    {
                        Pack(ref writer, entry.Key);
                        Pack(ref writer, entry.Value);
                    }
                    return;
                case IEnumerable items:
                    var list = items.Cast<object>().ToList();
                    writer.WriteArrayHeader(list.Count);
                    foreach (var item in list) Pack(ref writer, item);
                    return;
            }

            var members = Members(value.GetType());
            writer.WriteArrayHeader(members.Count);
            foreach (var member in members)
            {
                Pack(ref writer, member is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)member).GetValue(value));
            }
        }

        private static MessagePackObject Read(ref MessagePack.MessagePackReader reader)
        {
            switch (reader.NextMessagePackType)
            {
                case MessagePack.MessagePackType.Nil:
                    reader.ReadNil();
                    return MessagePackObject.Nil;
                case MessagePack.MessagePackType.Boolean:
                    return new MessagePackObject(reader.ReadBoolean());
                case MessagePack.MessagePackType.Integer:
                    if (reader.NextCode == MessagePack.MessagePackCode.UInt64)
                    {
                        var u = reader.ReadUInt64();
                        return u <= long.MaxValue ? new MessagePackObject((long)u) : new MessagePackObject(u);
                    }
                    return new MessagePackObject(reader.ReadInt64());
                case MessagePack.MessagePackType.Float:
                    return new MessagePackObject(reader.ReadDouble());
                case MessagePack.MessagePackType.String:
                    return new MessagePackObject(reader.ReadString());
                case MessagePack.MessagePackType.Binary:
                    return new MessagePackObject(reader.ReadBytes()?.ToArray());
                case MessagePack.MessagePackType.Array:
                    var count = reader.ReadArrayHeader();
                    var list = new List<MessagePackObject>(count);
                    for (var i = 0; i < count; i++) list.Add(Read(ref reader));
                    return new MessagePackObject(list);
                case MessagePack.MessagePackType.Map:
                    var pairs = reader.ReadMapHeader();
                    var dict = new MessagePackObjectDictionary();
                    for (var i = 0; i < pairs; i++)
                    {
                        var key = Read(ref reader);
                        dict[key] = Read(ref reader);
                    }
                    return new MessagePackObject(dict);
                default:
                    reader.Skip();
                    return MessagePackObject.Nil;
            }
        }

        private static object Bind(MessagePackObject mpo, Type type)
        {
            if (type == typeof(object)) return mpo;
            if (type == typeof(MessagePackObject)) return mpo;
            var nullable = Nullable.GetUnderlyingType(type);
            if (mpo.IsNil) return type.IsValueType && nullable == null ? Activator.CreateInstance(type) : null;
            type = nullable ?? type;

            if (type == typeof(string)) return mpo.AsString();
            if (type == typeof(byte[])) return mpo.AsBinary();
            if (type == typeof(bool)) return mpo.AsBoolean();
            if (type == typeof(Guid)) return new Guid(mpo.AsBinary());
            if (type == typeof(DateTime)) return new DateTime(mpo.AsInt64());
            if (type == typeof(char)) return mpo.AsString()[0];
            if (type.IsEnum) return Enum.ToObject(type, mpo.AsInt64());
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                return Convert.ChangeType(mpo.AsDouble(), type);
            if (type.IsPrimitive) return Convert.ChangeType(mpo.Value, type);

            var dictionaryType = GenericOf(type, typeof(IDictionary<,>));
            if (dictionaryType != null)
            {
                var args = dictionaryType.GetGenericArguments();
                var target = type.IsInterface ? typeof(Dictionary<,>).MakeGenericType(args) : type;
                var dict = (IDictionary)Activator.CreateInstance(target);
                foreach (var kvp in mpo.AsDictionary())
                {
                    dict[Bind(kvp.Key, args[0])] = Bind(kvp.Value, args[1]);
                }
                return dict;
            }

            if (type.IsArray)
            {
                var items = mpo.AsList();
                var array = Array.CreateInstance(type.GetElementType(), items.Count);
                for (var i = 0; i < items.Count; i++) array.SetValue(Bind(items[i], type.GetElementType()), i);
                return array;
            }

            var enumerableType = GenericOf(type, typeof(IEnumerable<>));
            if (enumerableType != null)
            {
                var elementType = enumerableType.GetGenericArguments()[0];
                var target = type.IsInterface ? typeof(List<>).MakeGenericType(elementType) : type;
                var list = (IList)Activator.CreateInstance(target);
                foreach (var item in mpo.AsList()) list.Add(Bind(item, elementType));
                return list;
            }

            var instance = Activator.CreateInstance(type, true);
            var values = mpo.AsList();
            var members = Members(type);
            for (var i = 0; i < members.Count && i < values.Count; i++)
            {
                if (members[i] is FieldInfo field)
                    field.SetValue(instance, Bind(values[i], field.FieldType));
                else
                {
                    var property = (PropertyInfo)members[i];
                    property.SetValue(instance, Bind(values[i], property.PropertyType));
                }
            }
            return instance;
        }

        private static Type GenericOf(Type type, Type definition)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == definition) return type;
            return type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == definition);
        }

        private static List<MemberInfo> Members(Type type)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.IsDefined(typeof(DataContractAttribute), true))
            {
                // For a [DataContract] type, fields come first and then properties, each in
                // declaration order, and DataMember's Order is not read. MsgPack.Cli uses
                // DataMember's Order to place a member in the packed array.
                return type.GetFields(all).Cast<MemberInfo>().OrderBy(m => m.MetadataToken)
                    .Concat(type.GetProperties(all).Cast<MemberInfo>().OrderBy(m => m.MetadataToken))
                    .Where(m => m.IsDefined(typeof(DataMemberAttribute), true))
                    .ToList();
            }

            return type.GetFields(BindingFlags.Instance | BindingFlags.Public).Cast<MemberInfo>().OrderBy(m => m.MetadataToken)
                .Concat(type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    .OrderBy(m => m.MetadataToken))
                .ToList();
        }
    }
}

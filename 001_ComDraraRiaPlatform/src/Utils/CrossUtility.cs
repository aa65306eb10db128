/*
 * Packs objects to MessagePack bytes and unpacks them. After unpacking, it rebuilds any DataBundle
 * content so that the hash tables hold plain .NET values instead of MessagePackObject wrappers.
 * DeserializeWithMessagePack picks a branch by the runtime type of the unpacked result and sends
 * each bundle through ParseAndFixDataBundleForMessagePackObject, which turns keys into strings and
 * passes values to CheckAndParseIfObjectIsMessagePackObject. That helper hands MessagePackObject
 * values to CastToDesired, which reads a string, turns bundle-shaped arrays back into DataBundle
 * objects, or defers to CastMessagePackObjectToUnderlyingType for scalars, bytes and dictionaries.
 * Failures inside CastToDesired are written to the console and leave a null value, and a bundle
 * entry whose conversion throws is stored as an empty string.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Com.DraraRia.Platform.DataExchange;
using MsgPack;
using MsgPack.Serialization;

namespace Com.DraraRia.Platform.Utils
{
    public class CrossUtility
    {
        #region Methods

        /// <summary>
        /// Packs t as one MessagePack object using the serializer for the type argument T, so the
        /// bytes are meant to be read back through DeserializeWithMessagePack with a matching T.
        /// </summary>
        public static byte[] SerializeWithMessagePack<T>(T t, [CallerMemberName] string memberName = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            var serializer = MessagePackSerializer.Get<T>();
            return serializer.PackSingleObject(t);
        }

        /// <summary>
        /// Unpacks dataBytes as T. When the result is one of the DataBundle-carrying shapes checked
        /// below, it or its bundles are replaced with converted copies; any other T is returned
        /// exactly as unpacked. The checks run in order, and only the first matching branch
        /// applies.
        /// </summary>
        public static T DeserializeWithMessagePack<T>(byte[] dataBytes, [CallerMemberName] string memberName = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            var t = MessagePackSerializer.Get<T>().UnpackSingleObject(dataBytes);

            if (t is RequestBundle)
            {
                var request = t as RequestBundle;
                // A request's bundle list is rebuilt, and bundles with a null or empty
                // DataHashTable are left out. A request with three bundles, one of them empty,
                // comes back with two converted bundles.
                if (request != null
                    && request.DataBundles != null
                    && request.DataBundles.Count > 0)
                {
                    IList<DataBundle> dbList = new List<DataBundle>();

                    foreach (var db in request.DataBundles)
                    {
                        if (db.DataHashTable == null
                            || db.DataHashTable.Count <= 0) continue;

                        dbList.Add(ParseAndFixDataBundleForMessagePackObject(db));
                    }

                    request.DataBundles = dbList;
                }
            }
            else if (t is DataBundle)
            {
                var db = t as DataBundle;

                // An empty bundle is returned as unpacked; a filled one is swapped for a new
                // converted bundle, so the caller does not get the unpacked instance back in that
                // case.
                if (db != null
                    && db.DataHashTable != null
                    && db.DataHashTable.Count > 0)
                {
                    t = (T)(ParseAndFixDataBundleForMessagePackObject(db) as object);
                }
            }
            else if (t is IList<DataBundle>)
            {
                var dbList = t as IList<DataBundle>;
                // An empty list is returned unchanged; otherwise each bundle that has entries is
                // converted into a fresh list.
                if (dbList != null
                    && dbList.Count > 0)
                {
                    var dbs = new List<DataBundle>();
                    foreach (var db in dbList)
                    {
                        if (db.DataHashTable == null
                            || db.DataHashTable.Count <= 0) continue;

                        dbs.Add(ParseAndFixDataBundleForMessagePackObject(db));
                    }
                    // The caller gets back a new List<DataBundle> (an array when T is one) in place
                    // of the unpacked list, with empty bundles left out.
                    t = (T)(t is DataBundle[] ? dbs.ToArray() : dbs as object);
                }
            }
            else if (t is IList<object>)
            {
                var objList = t as IList<object>;
                if (!(t is IList<Dictionary<string, string>>)
                    && t is Dictionary<string, string>[]
                    && objList != null
                    && objList.Count > 0)
                {
                    IList<object> fixedList = new List<object>();
                    foreach (var obj in objList)
                    {
                        if (obj is DataBundle)
                        {
                            var db = obj as DataBundle;
                            if (db != null
                                && db.DataHashTable != null
                                && db.DataHashTable.Count > 0)
                            {
                                fixedList.Add(ParseAndFixDataBundleForMessagePackObject(db));
                            }
                        }
                        else
                        {
                            fixedList.Add(obj);
                        }
                    }
                    t = (T)(fixedList as object);
                }
            }
            else if (t is Dictionary<string, object>)
            {
                var dict = t as Dictionary<string, object>;
                // Keys are kept as they are, and each value goes through
                // CheckAndParseIfObjectIsMessagePackObject, so only MessagePackObject values
                // change; an empty dictionary is returned unchanged.
                if (dict != null
                    && dict.Count > 0)
                {
                    var fixedDict = new Dictionary<string, object>();

                    foreach (var kvp in dict)
                    {
                        var key = kvp.Key;
                        object kvpValue = null;

                        kvpValue = CheckAndParseIfObjectIsMessagePackObject(kvp.Value, key);

                        fixedDict[key] = kvpValue;
                    }

                    t = (T)(fixedDict as object);
                }
            }

            return (T)t;
        }

        /// <summary>
        /// Builds a new DataBundle from the entries of db's hash table and returns it; db is only
        /// read, never written.
        /// </summary>
        private static DataBundle ParseAndFixDataBundleForMessagePackObject(DataBundle db)
        {
            var fixedDb = new DataBundle();

            foreach (var kvp in db.DataHashTable)
            {
                var key = string.Empty;
                object kvpValue = null;

                // Keys may arrive wrapped as MessagePackObject or as plain strings; a key of any
                // other type becomes null through the as-cast.
                if (kvp.Key is MessagePackObject)
                {
                    key = ((MessagePackObject)kvp.Key).AsString();
                }
                else
                {
                    key = kvp.Key as string;
                }

                // A value whose conversion throws is stored as an empty string, so one bad entry
                // does not stop the rest of the bundle from being copied.
                try
                {
                    kvpValue = CheckAndParseIfObjectIsMessagePackObject(kvp.Value, key);
                } catch
                {
                    kvpValue = "";
                }

                fixedDb[key] = kvpValue;

                // A Name entry is also passed to SetName unless it equals
                // UNKNOWN_DATA_BUNDLE_NAME. The test uses string.Equals(object), so a non-string
                // Name value never matches and reaches SetName as null through the as-cast.
                if ("Name".Equals(key))
                {
                    if (!"UNKNOWN_DATA_BUNDLE_NAME".Equals(kvpValue))
                    {
                        fixedDb.SetName(kvpValue as string, true);
                    }
                }
            }

            return fixedDb;
        }

        /// <summary>
        /// Only MessagePackObject values are converted, always with jsonString false; any other
        /// value, including null, is returned as given.
        /// </summary>
        private static object CheckAndParseIfObjectIsMessagePackObject(object kvpValue, string key = "")
        {
            object ret = null;

            if (kvpValue is MessagePackObject)
            {
                ret = CastToDesired((MessagePackObject) kvpValue, false, key);
            }
            else
            {
                ret = kvpValue;
            }

            return ret;
        }

        /// <summary>
        /// Converts mpo by one of three routes: as a string when jsonString is true, as DataBundle
        /// content when it is an array, or as a scalar, byte array or dictionary otherwise. Any
        /// exception is caught and logged, and the value held at that moment is returned, so
        /// callers get null or a partial result instead of a throw.
        /// </summary>
        public static object CastToDesired(MessagePackObject mpo, bool jsonString = false, string cacheKey = "")
        {
            var value = default(object);

            try
            {
                if (jsonString)
                {
                    // A nil object is not read as a string, so it yields null and the log line
                    // below.
                    if (!mpo.IsNil)
                    {
                        value = mpo.AsString();
                    }

                    if (value == null)
                    {
                        // mpo.UnderlyingType?.Name keeps this log line from throwing when there is
                        // no underlying type.
                        Console.WriteLine("########################################################## 1. CacheKey: " +
                                      cacheKey +
                                      ", Underlying type is : " + mpo.UnderlyingType?.Name);
                    }
                }
                else
                {
                    // Arrays are converted only when the text form from ToString contains both
                    // marker substrings below. Any other array, such as one of plain numbers,
                    // leaves value null and reaches the log line after this block.
                    if (mpo.IsArray)
                    {
                        var mpoAsStr = mpo.ToString();
                        if (mpoAsStr.IndexOf("[ { \"Name\" : ") > -1
                            && mpoAsStr.IndexOf(" }, \"Name\" ]") > -1)
                        {
                            // Bundles from nested arrays go into a thread-safe bag because the
                            // loops run in parallel. Neither the bag nor Parallel.ForEach keeps
                            // the input order, so the list made from it may come out in any order.
                            var dbBag = new ConcurrentBag<DataBundle>();

                            Parallel.ForEach(mpo.AsList(), mpo2 =>
                            {
                                if (mpo2.IsArray)
                                {
                                    // Each inner element that is a dictionary becomes one bundle;
                                    // inner elements of any other kind are skipped.
                                    Parallel.ForEach(mpo2.AsList(),mpo3 =>
                                    {
                                        if (mpo3.IsDictionary)
                                        {
                                            var kvpList = CastMessagePackObjectToUnderlyingType(
                                                mpo3, cacheKey) as MessagePackObjectDictionary;
                                            if (kvpList != null)
                                            {
                                                var kvpDict = new ConcurrentDictionary<object, object>();

                                                // Entries go into a ConcurrentDictionary because
                                                // they are written from parallel iterations.
                                                // CALENDAR_DATE is dropped here and rebuilt from
                                                // CALENDAR_DATE_TICKS further down.
                                                Parallel.ForEach(kvpList, kvp =>
                                                {
                                                    var keyMpo = CastMessagePackObjectToUnderlyingType(kvp.Key, cacheKey);
                                                    if (keyMpo is string)
                                                    {
                                                        if (((string)keyMpo).Equals("CALENDAR_DATE"))
                                                        {
                                                            return;
                                                        }
                                                        else if (((string)keyMpo).Equals("SESSION_ID"))
                                                        {
                                                            // SESSION_ID defaults to Guid.Empty as lowercase
                                                            // text and is replaced only when the value is raw
                                                            // bytes. new Guid(byte[]) needs exactly 16 bytes;
                                                            // any other length throws, which Parallel.ForEach
                                                            // rethrows as an AggregateException for the outer
                                                            // catch to log.
                                                            kvpDict[keyMpo] = Guid.Empty.ToString().ToLower();

                                                            if (!kvp.Value.IsNil && kvp.Value.IsRaw)
                                                            {
                                                                kvpDict[keyMpo] = new Guid(kvp.Value.AsBinary()).ToString().ToLower();
                                                            }

                                                            return;
                                                        }
                                                    }

                                                    kvpDict[keyMpo] = CastMessagePackObjectToUnderlyingType(kvp.Value, cacheKey);
                                                });

                                                // A dictionary without a Name entry produces no
                                                // bundle at all.
                                                if (kvpDict.ContainsKey("Name"))
                                                {
                                                    var dbTemp = new DataBundle((kvpDict["Name"] as string));

                                                    if (kvpDict.ContainsKey("CALENDAR_DATE_TICKS"))
                                                    {
                                                        var ticks = -1L;
                                                        // Only a boxed long counts here; ticks that came
                                                        // back as an int or a byte leave the bundle without
                                                        // a CALENDAR_DATE entry.
                                                        if (kvpDict["CALENDAR_DATE_TICKS"] is long)
                                                        {
                                                            ticks = Convert.ToInt64(kvpDict["CALENDAR_DATE_TICKS"]);
                                                            kvpDict["CALENDAR_DATE"] = new DateTime(ticks);
                                                        }
                                                    }

                                                    dbTemp.SetHashTable(kvpDict);

                                                    dbBag.Add(dbTemp);
                                                }
                                            }
                                        }
                                    });
                                    // This return ends only the current element's lambda, so an
                                    // outer element that is an array is never also tested as a
                                    // dictionary.
                                    return;
                                }

                                // A top-level dictionary follows the same entry rules as the
                                // nested case but sets value directly instead of adding to the
                                // bag.
                                if (mpo2.IsDictionary)
                                {
                                    var kvpList = CastMessagePackObjectToUnderlyingType(
                                        mpo2, cacheKey) as MessagePackObjectDictionary;
                                    if (kvpList != null)
                                    {
                                        var kvpDict = new ConcurrentDictionary<object, object>();

                                        Parallel.ForEach(kvpList, kvp =>
                                        {
                                            var keyMpo = CastMessagePackObjectToUnderlyingType(kvp.Key, cacheKey);
                                            if (keyMpo is string)
                                            {
                                                if (((string)keyMpo).Equals("CALENDAR_DATE"))
                                                {
                                                    return;
                                                }
                                                else if (((string)keyMpo).Equals("SESSION_ID"))
                                                {
                                                    kvpDict[keyMpo] = Guid.Empty.ToString().ToLower();

                                                    if (!kvp.Value.IsNil && kvp.Value.IsRaw)
                                                    {
                                                        kvpDict[keyMpo] = new Guid(kvp.Value.AsBinary()).ToString().ToLower();
                                                    }

                                                    return;
                                                }
                                            }

                                            kvpDict[keyMpo] = CastMessagePackObjectToUnderlyingType(kvp.Value, cacheKey);
                                        });

                                        if (kvpDict.ContainsKey("Name"))
                                        {
                                            var dbTemp = new DataBundle((kvpDict["Name"] as string));

                                            if (kvpDict.ContainsKey("CALENDAR_DATE_TICKS"))
                                            {
                                                var ticks = -1L;
                                                if (kvpDict["CALENDAR_DATE_TICKS"] is long)
                                                {
                                                    ticks = Convert.ToInt64(kvpDict["CALENDAR_DATE_TICKS"]);
                                                    kvpDict["CALENDAR_DATE"] = new DateTime(ticks);
                                                }
                                            }

                                            dbTemp.SetHashTable(kvpDict);

                                            value = dbTemp;
                                        }
                                    }
                                }
                            });

                            // When the bag holds any bundles, the result becomes a
                            // List<DataBundle>, which takes precedence over a single bundle set by
                            // the dictionary path.
                            if (dbBag != null
                                && dbBag.Count > 0)
                            {
                                value = dbBag.ToList();
                            }
                        }

                        if (value == null)
                        {
                            // The numbered prefixes in these console lines tell which path
                            // produced a null or an exception.
                            Console.WriteLine("########################################################## 2. CacheKey: " +
                                          cacheKey +
                                          ", Underlying type is : " + mpo.UnderlyingType.Name);
                        }
                    }
                    else
                    {
                        // Non-array objects go straight to the scalar conversion, where a nil
                        // object gives null.
                        value = CastMessagePackObjectToUnderlyingType(mpo, cacheKey);

                        if (value == null)
                        {
                            Console.WriteLine("########################################################## 3. CacheKey: " +
                                          cacheKey +
                                          ", Underlying type is : " + mpo.UnderlyingType?.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("########################################################## 1. Exception: CacheKey: " + cacheKey +
                                  ", Underlying type is : " + mpo.UnderlyingType.Name, ex);
            }

            return value;
        }

        /// <summary>
        /// Returns null for nil and the MessagePackObjectDictionary itself for dictionaries,
        /// leaving its entries wrapped for the caller to convert. Otherwise it picks a conversion
        /// by the name of the underlying CLR type.
        /// </summary>
        private static object CastMessagePackObjectToUnderlyingType(MessagePackObject mpo, string cacheKey = "")
        {
            object value;

            if (mpo.IsNil) 
            {
                return null; 
            }

            if (mpo.IsDictionary)
            {
                value = mpo.AsDictionary();

                return value;
            }

            string underlyingTypeName = string.Empty;
            // If reading the type name fails, the name stays empty, and the switch goes to the
            // default case.
            try
            {
                underlyingTypeName = mpo.UnderlyingType.Name;
            }
            catch (Exception ex)
            {
                Console.WriteLine("########################################################## 2. Exception: CacheKey: " + cacheKey +
                                  ", Underlying type is : " + mpo.UnderlyingType.Name, ex);
            }

            switch (underlyingTypeName)
            {
                case "Boolean":
                    value = mpo.AsBoolean();
                    break;
                case "Byte":
                    value = mpo.AsByte();
                    break;
                case "String":
                    value = mpo.AsString();
                    break;
                case "Int16":
                    value = mpo.AsInt16();
                    break;
                case "Int32":
                    value = mpo.AsInt32();
                    break;
                case "Int64":
                    value = mpo.AsInt64();
                    break;
                // Decimal and Double both come back as double, so a decimal value keeps only the
                // precision a double can hold.
                case "Decimal":
                case "Double":
                    value = mpo.AsDouble();
                    break;
                    // Type names not listed above, such as UInt32 or Single, end here. Raw values
                    // become a byte array; anything else is read as a string and logged, or
                    // becomes null if that read throws.
                    default:
                    if (mpo.IsRaw)
                    {
                        value = mpo.AsBinary();
                    }
                    else
                    {
                        try
                        {
                            value = mpo.AsString();
                            Console.WriteLine(string.Format("########################################################### 4. CacheKey: {0}, Underlying type is : {1}, Value: {2}", cacheKey, mpo.UnderlyingType.Name, value));
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("########################################################## 3. Exception: CacheKey: " + cacheKey +
                                              ", Underlying type is : " + mpo.UnderlyingType.Name, ex);
                            value = null;
                        }
                    }
                    break;
            }

            return value;
        }

        #endregion


    }
}

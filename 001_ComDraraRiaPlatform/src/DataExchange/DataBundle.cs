/*
 * Stores all data of a named bundle in one dictionary, with the name kept as an ordinary entry
 * under the key held in NAME, so clearing, copying or merging entries also clears, copies or
 * merges the name. Writers such as Put and the indexer, and the reader Get, share that dictionary;
 * most typed getters pass Get's result through GetDefaultValueIfRequired so null or blank turns
 * into zero or false before conversion. ToString writes a text form with ¶ between fields and ±
 * inside each, which FromString parses back into string values, and three comparison methods plus
 * DataBundleComparer apply different equality rules.
 */
using System;
using Com.DraraRia.Common.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Com.DraraRia.Platform.Utils;

namespace Com.DraraRia.Platform.DataExchange
{
    [Serializable]
    [DataContract]
    public class DataBundle
    {
        /// <summary>
        /// Keys are typed object: the string-key methods only store strings, but the indexer,
        /// PutAll and the dictionary constructors take any key, while GetKeyForValue and
        /// ListNonEqualField cast keys to string.
        /// </summary>
        [DataMember]
       
        private IDictionary<object, object> hashTable;

        /// <summary>
        /// Holds the key under which the name is stored, not the name; field initialisers run
        /// before constructor bodies, so the constructors' SetName calls already store the name
        /// under "Name".
        /// </summary>
        [DataMember]
        public string NAME = "Name";

        public DataBundle()
        {
            hashTable = new Dictionary<object, object>();
            SetName("UNKNOWN_DATA_BUNDLE_NAME");
        }

        /// <summary>
        /// Copies the entries, not the values, so nested bundles and lists stay shared. With
        /// overwrite false the source's name survives, and only a source without a "Name" entry
        /// gets the placeholder; the dictionary constructor below works the same way.
        /// </summary>
        public DataBundle(DataBundle dataBundle)
        {
            hashTable = new Dictionary<object, object>(dataBundle.DataHashTable);
            SetName("UNKNOWN_DATA_BUNDLE_NAME", false);
        }

        public DataBundle(IDictionary<object, object> dict)
        {
            hashTable = new Dictionary<object, object>(dict);
            SetName("UNKNOWN_DATA_BUNDLE_NAME", false);
        }

        /// <summary>
        /// Same outcome as Put: a null or whitespace key returns false and stores nothing;
        /// otherwise an existing entry is removed first, so a duplicate key overwrites instead of
        /// throwing.
        /// </summary>
        public bool Add(string key, object val)
        {
            if (String.IsNullOrWhiteSpace(key))
            {
                return false;
            }

            if(!hashTable.ContainsKey(key))
            {
                hashTable.Add(key,val);
            }
            else
            {
                hashTable.Remove(key);
                hashTable.Add(key, val);
            }
            return true;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it, including removing the "Name"
        /// entry, act on this bundle.
        /// </summary>
        public IDictionary<object, object> GetHashTable()
        {
            return hashTable;
        }

        /// <summary>
        /// Swaps the storage wholesale: without a "Name" entry DataBundleName returns null, and a
        /// null dictionary makes IsEmpty() true while the members that read it throw.
        /// </summary>
        public void SetHashTable(IDictionary<object, object> hashTable)
        {
            this.hashTable = hashTable;
        }

        public IDictionary<object, object> DataHashTable
        {
            get
            {
                return hashTable;
            }
        }

        public DataBundle(string name)
        {
            hashTable = new Dictionary<object, object>();
            SetName(name);
        }

        public bool Put(string key, object val)
        {
            bool result = !String.IsNullOrWhiteSpace(key);

            if (result)
            {
                hashTable[key] = val;
            }

            return result;
        }

        /// <summary>
        /// Removes the name entry as well, so DataBundleName is null until SetName runs again.
        /// </summary>
        public void Clear()
        {
            hashTable.Clear();
        }

        /// <summary>
        /// No blank-key guard here, unlike Get: a null key reaches the dictionary, which throws
        /// ArgumentNullException.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return hashTable.ContainsKey(key);
        }

        public bool ContainsValue(object val)
        {
            return hashTable.Values.Contains(val);
        }

        public object Get(string key)
        {
            // A blank key, a missing key and a stored null all give null, so Get cannot tell them
            // apart.
            return !String.IsNullOrWhiteSpace(key) ? hashTable.ContainsKey(key) ? hashTable[key] : null : null;
        }

        /// <summary>
        /// Returns the first key, in enumeration order, whose value is a non-blank string equal to
        /// strValue ignoring case; as the name is such a value, looking up the bundle's own name
        /// returns "Name". Each key is cast to string, so a non-string key throws
        /// InvalidCastException.
        /// </summary>
        public string GetKeyForValue(string strValue)
        {
            foreach (string key in hashTable.Keys)
            {
                object val = hashTable[key];
                if (val is string && !IsNullOrEmpty(val))
                {
                    if (((string) val).Equals(strValue, StringComparison.InvariantCultureIgnoreCase))
                        return key;
                }
            }
            return null;
        }

        public string DataBundleName
        {
            get
            { return GetString(NAME); }
        }

        public string GetString(string key)
        {
            var val = Get(key);
            // Non-strings go through Convert.ToString with the invariant culture, e.g. decimal 1.5
            // gives "1.5" whatever the thread culture.
            return (val != null) ? (val is string) ? (string) val : Convert.ToString(val, CultureInfo.InvariantCulture) : null;
        }

        public decimal GetAmount(string key)
        {
            // Null or blank values become 0M first, so a missing key reads as 0, but a string such
            // as "abc" still makes Convert.ToDecimal throw FormatException.
            return Convert.ToDecimal(GetDefaultValueIfRequired(Get(key), "System.Decimal"),
                Constants.databaseAmountCulture);
        }

        public bool GetBoolean(string key)
        {
            // The blank test here is DataAnalyzer.IsNullOrEmpty, not the private helper; a stored
            // int 1 converts to true, and a string must be "true" or "false" in any case, or
            // Convert.ToBoolean throws FormatException.
            return Convert.ToBoolean(GetDefaultValueIfRequired(Get(key), "System.Boolean"));
        }

        public decimal GetAmount(string key, CultureInfo culture)
        {
            return Convert.ToDecimal(GetDefaultValueIfRequired(Get(key), "System.Decimal"), culture);
        }

        public int GetInt(string key)
        {
            return Convert.ToInt32(GetDefaultValueIfRequired(Get(key), "System.Int32"), Constants.databaseAmountCulture);
        }

        public short GetShort(string key)
        {
            // GetShort and GetLong skip GetDefaultValueIfRequired: a missing key still gives 0,
            // because Convert maps a null object to zero, but a blank string throws
            // FormatException where GetInt returns 0.
            return Convert.ToInt16(Get(key), Constants.databaseAmountCulture);
        }

        public long GetLong(string key)
        {
            return Convert.ToInt64(Get(key), Constants.databaseAmountCulture);
        }

        public byte GetByte(string key)
        {
            return Convert.ToByte(GetDefaultValueIfRequired(Get(key), "System.Byte"));
        }

        public int GetInt(string key, CultureInfo culture)
        {
            return Convert.ToInt32(GetDefaultValueIfRequired(Get(key), "System.Int32"), culture);
        }

        public bool IsEmpty()
        {
            // Checks only for a null dictionary, never for zero entries, so a new or cleared
            // bundle returns false.
            return (hashTable == null);
        }

        public bool Remove(string key)
        {
            // Returns true for any non-blank key, present or not, so the result only tells whether
            // the key was accepted.
            var result = !String.IsNullOrWhiteSpace(key);

            if (result)
            {
                hashTable.Remove(key);
            }

            return result;
        }

        /// <summary>
        /// A blank name throws NullReferenceException. With overwrite false an existing name stays,
        /// which is how the copying constructors keep the source's name.
        /// </summary>
        public void SetName(string name, bool overwrite = true)
        {
            if (String.IsNullOrWhiteSpace(name))
            {
                throw new NullReferenceException("DataBundle name can't be null or empty.");
            }

            if (!hashTable.ContainsKey(NAME) | overwrite)
            {
                hashTable[NAME] = name;
            }
        }

        public int Size()
        {
            return hashTable.Count;
        }

        /// <summary>
        /// Printed form: fields end with the pilcrow, key and value are joined by the plus-minus
        /// sign, and nested bundles are wrapped in double braces with the divide sign after each
        /// item. The SERVER_PASSWORD value is masked, as in the overload below.
        /// </summary>
        public override string ToString()
        {
            var strBuffer = new StringBuilder();
            strBuffer.Append("Data Bundle=[");
            // The name also appears among the data as Name±value, since it is a normal entry;
            // FromString trims the space after the pilcrow.
            strBuffer.Append("Name=" + DataBundleName + "¶ ");
            strBuffer.Append("Data=");
            foreach (var current in hashTable)
            {
                if (current.Key != null && "SERVER_PASSWORD".Equals(current.Key))
                {
                    strBuffer.Append(current.Key + "±" + "XXXXXX" + "¶");
                }
                else if (current.Value is IList<DataBundle>)
                {
                    var datBundleData = new StringBuilder();
                    var datBndleArrLst = current.Value as IList<DataBundle>;
                    if (datBndleArrLst != null)
                        foreach (DataBundle dbObj in datBndleArrLst)
                        {
                            // Children use the flat ToString(char) form, which prints their values
                            // by plain concatenation rather than by type.
                            datBundleData.Append(dbObj.ToString('¶')).Append("÷");
                        }
                    strBuffer.Append("{{" + current.Key + "±" + datBundleData.ToString() + "}}¶");
                }
                else if (current.Value is DataBundle)
                {
                    var datBndle = current.Value as DataBundle;
                    if (datBndle != null)
                        strBuffer.Append("{{" + current.Key + "±" + datBndle.ToString('¶') + "}}¶");
                }
                else if (current.Value is ArrayList)
                {
                    var arrStrBuffObj = new StringBuilder();
                    // bIsDataBundle is reset on each element, so the last element alone decides
                    // whether braces are written; plain elements are joined with no separator,
                    // e.g. an ArrayList of 1 and 2 prints as key±12¶.
                    bool bIsDataBundle = false;

                    foreach (var obj in (current.Value as ArrayList))
                    {
                        if (obj is DataBundle)
                        {
                            bIsDataBundle = true;
                            arrStrBuffObj.Append(obj.ToString()).Append("÷");
                        }
                        else
                        {
                            bIsDataBundle = false;
                            arrStrBuffObj.Append(Convert.ToString(obj));
                        }
                    }

                    strBuffer.Append((bIsDataBundle ? "{{" : string.Empty)).Append(current.Key + "±" + arrStrBuffObj.ToString()).Append((bIsDataBundle ? "}}¶" : "¶"));
                }
                else if (current.Value is byte[])
                {
                    strBuffer.Append(current.Key + "±" + Convert.ToBase64String(current.Value as byte[]) + "¶");
                }
                else if (current.Value is DateTime)
                {
                    // hh is the 12-hour clock and tt the AM/PM mark; with no provider, the current
                    // culture supplies the "/" separator and the AM/PM text.
                    strBuffer.Append(current.Key + "±" + ((DateTime)current.Value).ToString("M/d/yyyy hh:mm:ss tt") + "¶");
                }
                else
                {
                    strBuffer.Append(current.Key + "±" + current.Value + "¶");
                }
            }
            strBuffer.Append("]");
            return strBuffer.ToString();
        }

        /// <summary>
        /// Concatenates every value as is, so a nested bundle prints through the override above and
        /// a list prints as its type name. A call with no argument binds to the parameterless
        /// override, so this version runs only when a separator is passed.
        /// </summary>
        public string ToString(char keyValueSeperator = '¶')
        {
            var strBuffer = new StringBuilder();
            strBuffer.Append("Data Bundle=[");
            strBuffer.Append("Name=" + DataBundleName + keyValueSeperator + " ");
            strBuffer.Append("Data=");
            foreach (var current in hashTable)
            {
                if (current.Key != null && "SERVER_PASSWORD".Equals(current.Key))
                {
                    strBuffer.Append(current.Key + "±" + "XXXXXX" + keyValueSeperator);
                }
                else
                {
                    strBuffer.Append(current.Key + "±" + current.Value + keyValueSeperator);
                }
            }
            strBuffer.Append("]");
            return strBuffer.ToString();
        }

        /// <summary>
        ///  Converts a String to a DataBundle object
        /// </summary>
        public void FromString(string dbAsString)
        {
            try
            {
                // Entries, the name included, are cleared before parsing; any exception is caught
                // below, leaving only what was parsed so far.
                DataHashTable.Clear();
                var strArr = dbAsString.Split(new[] { "¶" }, StringSplitOptions.RemoveEmptyEntries);
                if (strArr != null && (strArr.Length > 0))
                {
                    // The first piece is the header "Data Bundle=[Name=X"; the text after the last
                    // '=' is X, so a name containing '=' keeps only its last part.
                    SetName(strArr[0].Substring((strArr[0].LastIndexOf("=")) + 1));
                }
                string sDataString = string.Empty;

                if (strArr.Any(x => x.Trim().StartsWith("Data=")))
                    sDataString = strArr.First(x => x.Trim().StartsWith("Data=")).Trim();

                // Example: "Data Bundle=[Name=B¶ Data=Name±B¶X±5¶]" splits into the header, "
                // Data=Name±B", "X±5" and "]"; the loop strips Data= from the second, stores
                // Name=B and X="5", and skips "]" for lacking ±.
                for (int iCtr = 1; iCtr < strArr.Length; iCtr++)
                {
                    if (strArr[iCtr].IndexOf("±") > -1)
                    {
                        string[] splitArr = null;

                        if (strArr[iCtr].Trim().StartsWith(sDataString))
                            splitArr = strArr[iCtr].Trim().Replace("Data=", "").Split(new[] { "±" }, StringSplitOptions.RemoveEmptyEntries);
                        else
                            splitArr = strArr[iCtr].Trim().Split(new[] { "±" }, StringSplitOptions.RemoveEmptyEntries);

                        // Only the first two ± pieces count, so "a±b±c" stores b and "k±" stores
                        // an empty string; values stay strings, and nested {{...}} text is kept
                        // raw under a key starting with {{.
                        hashTable[splitArr[0]] = (splitArr.Length > 1) ? splitArr[1] : string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        public static ArrayList HashtableToArrayList(Hashtable hs)
        {
            var arrLstDataBundle = new ArrayList();
            var iEnum = hs.GetEnumerator();
            while (iEnum.MoveNext())
            {
                arrLstDataBundle.Add(iEnum.Key + "±" + iEnum.Value);
            }
            return arrLstDataBundle;
        }

        /// <summary>
        /// An item without ± throws IndexOutOfRangeException at strs[1], a repeated key makes
        /// Hashtable.Add throw, and text after a second ± is dropped.
        /// </summary>
        public static Hashtable ArrayListToHashtable(ArrayList hs)
        {
            var hsTable = new Hashtable();
            var iEnum = hs.GetEnumerator();
            while (iEnum.MoveNext())
            {
                var strs = CurrSplit(iEnum.Current.ToString());
                hsTable.Add(strs[0], strs[1]);
            }
            return hsTable;
        }

        public static string[] CurrSplit(string splitterValue)
        {
            return splitterValue.Split(new[] { '±' });
        }

        /// <summary>
        ///  Clones DataBundle
        /// </summary>		
        /// <returns> DataBundle</returns>
        public virtual DataBundle Clone()
        {
            try
            {
                // The copied dictionary replaces the one the constructor built, name entry
                // included; entries are copied but values shared, so nested bundles and lists are
                // the same objects in both.
                var dataBundle = new DataBundle(this.DataBundleName) { hashTable = new Dictionary<object, object>(hashTable) };

                return dataBundle;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Compares name, entry count and each value's lower-cased text, so "ABC" equals "abc" and
        /// integer 1 equals string "1"; a key missing from this bundle makes them unequal.
        /// </summary>
        public bool Equals(DataBundle dataBundle)
        {
            // Overloads rather than overrides object.Equals, so ==, List.Contains and hashed
            // collections never call it; a null argument throws NullReferenceException.
            bool isSame = true;

            try
            {
                if (!dataBundle.DataBundleName.Equals(this.DataBundleName))
                    isSame = false;
                else if (dataBundle.DataHashTable.Keys.Count != this.DataHashTable.Keys.Count)
                    isSame = false;
                else
                {
                    foreach (var key in dataBundle.DataHashTable.Keys)
                    {
                        if (!this.DataHashTable.ContainsKey(key))
                        {
                            isSame = false;
                            break;
                        }
                        if ((dataBundle.DataHashTable[key] == null && this.DataHashTable[key] != null) ||
                            (dataBundle.DataHashTable[key] != null && this.DataHashTable[key] == null))
                        {
                            isSame = false;
                            break;
                        }
                        if ((dataBundle.DataHashTable[key] != null && this.DataHashTable[key] != null))
                        {
                            // ToLower uses the current culture; true and "True" compare equal,
                            // while decimal 1.0 and int 1 do not, since their text differs.
                            if (!dataBundle.DataHashTable[key].ToString().ToLower()
                                .Equals(this.DataHashTable[key].ToString().ToLower()))
                            {
                                isSame = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return isSame;
        }

        /// <summary>
        /// Uses the value test of Equals but skips the count check and looks only at keys both
        /// bundles hold, so {Name=A, X=1} and {Name=A, X=1, Y=2} are equal either way round.
        /// </summary>
        public bool FieldDataEquals(DataBundle dataBundle)
        {
            bool isSame = true;

            try
            {
                if (!dataBundle.DataBundleName.Equals(this.DataBundleName))
                    isSame = false;
                else
                {
                    foreach (var key in dataBundle.DataHashTable.Keys)
                    {
                        if (dataBundle.DataHashTable.ContainsKey(key) && this.DataHashTable.ContainsKey(key))
                        {
                            if ((dataBundle.DataHashTable[key] == null && this.DataHashTable[key] != null) ||
                                (dataBundle.DataHashTable[key] != null && this.DataHashTable[key] == null))
                            {
                                isSame = false;
                                break;
                            }

                            if ((dataBundle.DataHashTable[key] != null && this.DataHashTable[key] != null))
                            {
                                if (!dataBundle.DataHashTable[key].ToString().ToLower()
                                    .Equals(this.DataHashTable[key].ToString().ToLower()))
                                {
                                    isSame = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return isSame;
        }

        /// <summary>
        /// Returns all of the argument's keys when a requested name or count check fails; otherwise
        /// the keys whose values differ under plain object.Equals, so "ABC" against "abc" is listed
        /// though Equals treats them as the same. Keys found only in this bundle are never listed,
        /// and a missing key counts as null here.
        /// </summary>
        public IList<string> ListNonEqualField(DataBundle dataBundle, bool compareName = true, bool compareCount = true)
        {
            IList<string> lstFieldDiff = new List<string>();

            try
            {
                if (compareName && !dataBundle.DataBundleName.Equals(this.DataBundleName))
                    return dataBundle.DataHashTable.Keys.Cast<string>().ToList();

                if(compareCount && dataBundle.DataHashTable.Keys.Count != this.DataHashTable.Keys.Count)
                    return dataBundle.DataHashTable.Keys.Cast<string>().ToList();

                foreach (var key in dataBundle.DataHashTable.Keys)
                {
                    var val1 = this.DataHashTable.ContainsKey(key) ? this.DataHashTable[key] : null;
                    var val2 = dataBundle.DataHashTable.ContainsKey(key) ? dataBundle.DataHashTable[key] : null;

                    if ((val1 == null && val2 != null) || (val1 != null && val2 == null))
                    {
                        lstFieldDiff.Add(key as string);
                    }
                    else if ((val1 != null && val2 != null))
                    {
                        if (!val1.Equals(val2))
                        {
                            lstFieldDiff.Add(key as string);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return lstFieldDiff;
        }

        /// <summary>
        /// Overwrites with every entry of the argument, "Name" included, so this bundle takes the
        /// other's name; values are shared, not copied.
        /// </summary>
        public void PutAll(DataBundle dataBundle)
        {
            foreach (var dataBundleHashtable in dataBundle.hashTable)
            {
                hashTable[dataBundleHashtable.Key] = dataBundleHashtable.Value;
            }
        }

        /// <summary>
        /// Unlike Get and Put, keys are unchecked: any object works, whitespace keys are stored,
        /// and a null key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public object this[object key]
        {
            get
            {
                if (!hashTable.ContainsKey(key))
                    return null;

                return hashTable[key];
            }
            set
            {
                hashTable[key] = value;
            }
        }

        //Check if data object is null or empty
        public static object GetDefaultValueIfRequired(object actualValue, string dataType)
        {
            // Only these six type names are known; any other, e.g. "System.String", yields null
            // whatever actualValue holds. Non-empty values pass through unchanged, so bad text
            // fails later in the caller's Convert call.
            object retVal = null;
            switch (dataType)
            {
                case "System.Decimal":
                    retVal = ((!IsNullOrEmpty(actualValue)) ? actualValue : 0M);
                    break;
                case "System.Int32":
                    retVal = ((IsNullOrEmpty(actualValue)) ? 0 : actualValue);
                    break;
                case "System.Int16":
                    retVal = ((IsNullOrEmpty(actualValue)) ? 0 : actualValue);
                    break;
                case "System.Byte":
                    retVal = ((IsNullOrEmpty(actualValue)) ? (byte)0 : actualValue);
                    break;
                case "System.Int64":
                    retVal = ((IsNullOrEmpty(actualValue)) ? 0 : actualValue);
                    break;
                case "System.Boolean":
                    retVal = ((DataAnalyzer.IsNullOrEmpty(actualValue)) ? false : actualValue);
                    break;
                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Whitespace-only strings and zero-length arrays or collections are empty; an IEnumerator
        /// is tested with MoveNext, which advances it one element; anything else is empty only if
        /// its text is blank, so numeric 0 is not empty.
        /// </summary>
        private static bool IsNullOrEmpty(object value)
        {
            if (value == null) return true;

            if (value is string)
            {
                return ((string) value).Trim().Length == 0;
            }
            if (value is IEnumerator)
            {
                return !((IEnumerator) value).MoveNext();
            }
            if (value is Array)
            {
                return ((Array) value).Length == 0;
            }
            if (value is IList)
            {
                return ((IList) value).Count == 0;
            }
            if (value is ICollection)
            {
                return ((ICollection) value).Count == 0;
            }

            if (value.ToString().Trim().Length == 0)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Stricter than DataBundle.Equals: values are matched with object.Equals, without case folding
    /// or text conversion, so 1 and "1" differ. It can be passed wherever an
    /// IEqualityComparer&lt;DataBundle&gt; is accepted, e.g. to a HashSet or Distinct.
    /// </summary>
    public class DataBundleComparer : IEqualityComparer<DataBundle>
    {
        // DataBundles are equal if their name and data are equal. 
        public bool Equals(DataBundle x, DataBundle y)
        {
            //Check whether the compared objects reference the same data. 
            if (ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null. 
            if (x == null || y == null)
                return false;

            //Check whether the DataBundle's properties are equal. 
            if (!x.DataBundleName.Equals(y.DataBundleName))
                return false;

            var xHashTable = x.GetHashTable();
            var yHashTable = y.GetHashTable();

            if (xHashTable.Count != yHashTable.Count)
                return false;

            var result = true;

            foreach (var pair in xHashTable)
            {
                if (!yHashTable.ContainsKey(pair.Key) || !object.Equals(yHashTable[pair.Key], pair.Value))
                    result = false;

                if (!result)
                    break;
            }

            return result;
        }

        // If Equals() returns true for a pair of objects  
        // then GetHashCode() must return the same value for these objects. 

        public int GetHashCode(DataBundle product)
        {
            //Check whether the object is null 
            if (product == null) return 0;

            // XORs the same key and value pairs that Equals compares, so equal bundles get equal
            // codes as long as the value types keep the Equals and GetHashCode contract.
            var data = product.GetHashTable();

            //Calculate the hash code for the product. 
            var hashProductCode = 0;
            foreach (var pair in data)
            {
                // XOR ignores entry order, which matches a dictionary; a null value hashes as zero.
                hashProductCode = hashProductCode ^ pair.Key.GetHashCode() ^ (pair.Value == null ? 0 : pair.Value.GetHashCode());
            }
            
            // An empty dictionary, e.g. after Clear, yields 0, the same as a null bundle.
            return hashProductCode;
        }
    }
}

/*
 * Static checks on strings and objects for input validation, plus helpers that swap spaces with
 * the HTML non-breaking space entity and join DataBundle lists into one string. The
 * character-class checks walk the string and stop at the first character that fails. They return
 * false for null and true for an empty string, and the three OrSpecialCharacter checks also accept
 * any character found in the given specialCharacters text. IsNullOrEmpty treats whitespace-only
 * strings and empty arrays, lists, collections and enumerators as empty, and ContainsNull applies
 * it to every element of an array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.DraraRia.Platform.DataExchange;

namespace Com.DraraRia.Platform.Utils {
    public abstract class DataAnalyzer {

        #region Methods

        /// <summary>
        /// Compares value with each entry, ignoring case under the current culture, and returns on
        /// the first match. An empty list gives false, and value must not be null because Equals is
        /// called on it.
        /// </summary>
        public static bool IsAValidConstant(string value, string[] list) {
            for (int i = 0; i < list.Length; i++) {
                if (value.Equals(list[i], StringComparison.CurrentCultureIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        public static bool IsBooleanOnly(string value) {
            // Returns whether the text parses as a boolean, so "false" gives true, and text
            // that is not a boolean gives false.
            bool parsed;
            return bool.TryParse(value, out parsed);
        }

        /// <summary>
        /// char.IsDigit also accepts decimal digits from other Unicode scripts, not only 0 to 9; an
        /// empty string returns true.
        /// </summary>
        public static bool IsDigitsOnly(string value) {
            bool retFlag;
            if (value != null) {
                char[] array = value.ToCharArray();
                retFlag = true;
                foreach (char c in array) {
                    if (!char.IsDigit(c)) {
                        retFlag = false;
                        break;
                    }
                }
            } else {
                retFlag = false;
            }
            return retFlag;
        }

        /// <summary>
        /// ToString on a string returns the same text, so this compares value.Length with size;
        /// null is never of exact length, even when size is 0.
        /// </summary>
        public static bool IsExactLength(string value, int size) {
            if (value == null)
                return false;
            if (value.ToString().Length != size)
                return false;
            return true;
        }

        /// <summary>
        /// Null counts as not exceeding any size; for "abcd" with size 3, the length 4 exceeds it
        /// and the result is true.
        /// </summary>
        public static bool IsExeedingLength(string value, int size) {
            if (value == null)
                return false;
            if (value.ToString().Length > size)
                return true;
            return false;
        }

        /// <summary>
        /// Null returns false here as well, so null is neither shorter nor longer than size; "ab"
        /// with size 3 gives true.
        /// </summary>
        public static bool IsLessThanLength(string value, int size) {
            if (value == null)
                return false;
            if (value.ToString().Length < size)
                return true;
            return false;
        }

        /// <summary>
        /// char.IsLetter accepts letters of any script, so accented and non-Latin letters pass,
        /// while digits, spaces and punctuation fail.
        /// </summary>
        public static bool IsLettersOnly(string value)
        {
            if (value == null) return false;

            char[] array = value.ToCharArray();
            bool retFlag = true;
            foreach (char c in array) {
                if (!char.IsLetter(c)) {
                    retFlag = false;
                    break;
                }
            }
            return retFlag;
        }

        /// <summary>
        /// A space fails the letter-or-digit test, so "AB 12" returns false while "AB12" returns
        /// true.
        /// </summary>
        public static bool IsLettersOrDigits(string value)
        {
            bool retFlag;

            if (value == null)
                retFlag = false;
            else {
                char[] array = value.ToCharArray();
                retFlag = true;
                foreach (char c in array) {
                    if (!char.IsLetterOrDigit(c)) {
                        retFlag = false;
                        break;
                    }
                }
            }
            return retFlag;
        }

        /// <summary>
        /// Returns true for a null or empty array, or when any element is null, whitespace-only or
        /// an empty collection by IsNullOrEmpty. For { "a", " " }, the second element trims to
        /// length 0, so the result is true.
        /// </summary>
        public static bool ContainsNull(System.Object[] values) {
            if (IsNullOrEmpty(values)) {
                return true;
            }
            for (int i = 0; i < values.Length; i++) {
                if (IsNullOrEmpty(values[i])) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Branches on the runtime type of value; a string counts as empty when it holds only
        /// whitespace.
        /// </summary>
        public static bool IsNullOrEmpty(object value) {
            if (value == null)
                return true;

            if (value is string) {
                if (((string) value).Trim().Length == 0)
                    return true;
                else
                    return false;
            } else if (value is IEnumerator) {
                // MoveNext is called to test for an element and advances the enumerator, so after
                // a false result the caller's enumerator has already moved onto its first item.
                if (((IEnumerator) value).MoveNext())
                    return false;
                else
                    return true;
            } else if (value is Array) {
                if (((Array) value).Length == 0)
                    return true;
                else
                    return false;
            } else if (value is IList) {
                if (((IList) value).Count == 0)
                    return true;
                else
                    return false;
            } else if (value is ICollection) {
                if (((ICollection) value).Count == 0)
                    return true;
                else
                    return false;
            } else {
                // Assumed that value is an Object
                if (value.ToString().Trim().Length == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns true when no character is a letter or digit, so "-_ " gives true, "a-" gives
        /// false, and an empty string gives true.
        /// </summary>
        public static bool IsSpecialCharacters(string value)
        {
            bool retFlag;

            if (value == null) {
                retFlag = false;
            } else {
                char[] array = value.ToCharArray();
                retFlag = true;
                foreach (char c in array) {
                    if (char.IsLetterOrDigit(c)) {
                        retFlag = false;
                        break;
                    }
                }
            }
            return retFlag;
        }

        /// <summary>
        /// Every character must be uppercase, so digits, spaces and punctuation make the result
        /// false: "ABC" gives true and "AB1" gives false.
        /// </summary>
        public static bool IsUpperCaseOnly(string value) {
            bool retFlag;

            if (value == null) {
                retFlag = false;
            } else {
                char[] array = value.ToCharArray(0,value.Length);
                retFlag = true;

                foreach (char c in array) {
                    if (!char.IsUpper(c)) {
                        retFlag = false;
                        break;
                    }
                }
            }
            return retFlag;
        }

        /// <summary>
        /// A character passes when it is a letter or digit or occurs in specialCharacters. With
        /// "-." as specialCharacters, "AB-1.2" gives true and "AB_1" fails at the underscore.
        /// specialCharacters is read only for characters that fail the letter-or-digit test and
        /// must not be null then.
        /// </summary>
        public static bool IsLettersOrDigitsOrSpecialCharacter(
                                               string value,
                                               string specialCharacters) {
            if (value == null)
                return false;

            int len = value.Length;

            char tempChar;
            bool result = true;

            for (int i = 0; i < len; i++) {
                tempChar = value[i];
                if ((!char.IsLetterOrDigit(tempChar))
                 && (specialCharacters.IndexOf(tempChar) <= -1)) {
                    result = false; break;
                }
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same rule with letters only, so digits pass only when they are listed in
        /// specialCharacters.
        /// </summary>
        public static bool IsLettersOrSpecialCharacter(
                                           string value,
                                           string specialCharacters) {
            if (value == null)
                return false;
            int len = value.Length;
            char tempChar;
            bool result = true;

            for (int i = 0; i < len; i++) {
                tempChar = value[i];
                if ((!char.IsLetter(tempChar))
                 && (specialCharacters.IndexOf(tempChar) <= -1)) {
                    result = false; break;
                }
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same rule with digits only; "12-34" with specialCharacters "-" gives true, and "12a"
        /// gives false.
        /// </summary>
        public static bool IsDigitsOrSpecialCharacter(
                                             string value,
                                             string specialCharacters) {
            if (value == null)
                return false;
            int len = value.Length;
            char tempChar;
            bool result = true;

            for (int i = 0; i < len; i++) {
                tempChar = value[i];
                if ((!char.IsDigit(tempChar))
                 && (specialCharacters.IndexOf(tempChar) <= -1)) {
                    result = false; break;
                }
                result = true;
            }

            return result;
        }

        public static bool IsValidEmailAddress(string value) {
            if (value == null)
                return false;

            return true;
        }

        /// <summary>
        /// Replaces each space with the entity &amp;nbsp; so HTML keeps runs of spaces; inputString
        /// must not be null.
        /// </summary>
        public static string FormatStringForLabelDisplay(string inputString) {
            return (inputString.Replace(" ", "&nbsp;"));
        }

        /// <summary>
        /// Reverses FormatStringForLabelDisplay, but text that held &amp;nbsp; before display also
        /// becomes spaces, so the round trip differs in that case.
        /// </summary>
        public static string FormatLabelTextForStoring(string str) {
            return (str.Replace("&nbsp;", " "));
        }

        #region for Base 24 Functions

        /// <summary>
        /// Appends the ToString('¶') output of each non-null bundle, with nothing added between
        /// bundles. The foreach casts every element to DataBundle, so an element of another type
        /// throws InvalidCastException.
        /// </summary>
        public static string ConvertDataBundleToString(ArrayList listToConvert) {
            StringBuilder tempResponse = new StringBuilder();
            foreach (DataBundle dataBundle in listToConvert) {
                if (dataBundle != null) {
                    tempResponse.Append(dataBundle.ToString('¶'));
                }
            }
            return tempResponse.ToString();
        }

        /// <summary>
        /// Gives the same output as the ArrayList overload for a typed list; a null listToConvert
        /// throws when enumerated.
        /// </summary>
        public static string ConvertDataBundleToString(IList<DataBundle> listToConvert) {
            StringBuilder tempResponse = new StringBuilder();
            foreach (DataBundle dataBundle in listToConvert) {
                if (dataBundle != null) {
                    tempResponse.Append(dataBundle.ToString('¶'));
                }
            }
            return tempResponse.ToString();
        }

        /// <summary>
        /// Convert ArrayList to String Value
        /// </summary>
        public static string ConvertArrayListToString(IList<DataBundle> listToConvert) {
            // Builds the same string as ConvertDataBundleToString does for the same typed list.
            StringBuilder tempResponse = new StringBuilder();
            foreach (DataBundle dataBundle in listToConvert) {
                if (dataBundle != null) {
                    tempResponse.Append(dataBundle.ToString('¶'));
                }
            }
            return tempResponse.ToString();
        }

        #endregion for Base 24 Functions

        #endregion Methods
    }
}

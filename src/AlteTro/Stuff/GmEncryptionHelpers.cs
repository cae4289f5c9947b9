/*
 * Turns a parameter dictionary into one flat string for signing, and hashes strings with SHA-256.
 * ImplodeDictionary visits keys in ordinal order and hands each value to ImplodeValue, which
 * renders it by type. It recurses back into ImplodeDictionary for nested dictionaries and
 * JObjects. Keys themselves never appear in the result.
 */
namespace AlteTro {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    ///     Helper class that provides functions for calculating signatures in API requests
    /// </summary>
    public static class GmEncryptionHelpers {
        /// <summary>
        /// Computes SHA-256 hash from provided <paramref name="input"/> string
        /// </summary>
        /// <param name="input">input string</param>
        public static string ComputeSha256(string input) {
            // The result is 64 lowercase hex characters with no separators.
            byte[] rawbytes = Encoding.UTF8.GetBytes(input);
            byte[] hash = new SHA256Managed().ComputeHash(rawbytes);
            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }

        private static string ImplodeValue(string key, string ret, object value)
        {
            // A null value adds nothing.
            if (value == null) return ret;
            if (value is string)
            {
                var vs = (string) value;
                // The text "true" in any letter case adds "1", and "false" adds nothing, so a
                // string "TRUE" signs the same as the bool true.
                if ("false".Equals(vs.ToLower())) return ret ?? "";
                if ("true".Equals(vs.ToLower())) return ret + 1;
                return ret + vs;
            }

            if (value is int) return ret + ((int) value);
            if (value is bool) return ((bool) value) ? ret + 1 : ret;
            // Floating-point values use the invariant culture, so 1.5 always gives "1.5" and never
            // "1,5".
            if (value is double) return ret + ((double) value).ToString(CultureInfo.InvariantCulture);
            if (value is long) return ret + ((long) value);
            if (value is float) return ret + ((float) value).ToString(CultureInfo.InvariantCulture);
            if (value is IDictionary<string, object>)
            {
                var dict = (IDictionary<string, object>) value;
                return ret + ImplodeDictionary(dict);
            }

            // Generic collections are concatenated item by item. For example, a List<int> of 1 and
            // 2 adds "12".
            if (value.GetType().IsGenericType && value is System.Collections.IEnumerable)
            {
                var enumerable = (System.Collections.IEnumerable) value;
                foreach (var item in enumerable)
                {
                    ret += ImplodeValue(key, "", item);
                }
                return ret;
            }
            if (value is JArray)
            {
                foreach (JToken v in ((JArray) value))
                {
                    ret += ImplodeValue(key, "", v);
                }
                return ret;
            }
            if (value is JObject)
            {
                JObject ob = (JObject) value;
                var d = new Dictionary<string, object>();
                foreach (var pair in ob)
                {
                    d.Add(pair.Key, pair.Value);
                }
                return ret + ImplodeDictionary(d);
            }
            if (value is JValue)
            {
                // Scalar JSON tokens are turned into strings and run through this method again, so
                // a JValue of true becomes "True" and then "1".
                return ImplodeValue(key, ret, ((JValue) value).ToString(CultureInfo.InvariantCulture));
            }
            return ret;
        }
        private static string ImplodeDictionary(IDictionary<string, object> dict) {
            var ret = "";

            var keysSorted = new List<string>();
            foreach (var key in dict.Keys)
            {
                keysSorted.Add(key);
            }

            // Ordinal order compares character codes. For example, {"b": true, "a": "x", "c":
            // [1,2]} visits a, b, c and gives "x" + "1" + "12" = "x112".
            keysSorted.Sort(StringComparer.Ordinal);

            var newDict = new Dictionary<string, object>();

            foreach (var key in keysSorted)
            {
                newDict.Add(key, dict[key]);
            }

            foreach (var pair in newDict) {
                ret = ImplodeValue(pair.Key, ret, pair.Value);
            }
            return ret;
        }

        /// <summary>
        ///     Calculates signature from the provided parameters. This method is used for Gitfoman API requests.
        /// </summary>
        /// <param name="dict">signatured parameters</param>
        public static string CreateSignature(Dictionary<string, object> dict)
        {
            return ImplodeDictionary(dict);
        }
    }
}

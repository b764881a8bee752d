// Stand-in for the B3.Data.Core data library, which no registry serves: only the members that src/ calls.
// Nullable annotations are off in this project, so these extensions take both IDictionary<string, object>
// and IDictionary<string, object?>.
using System.Globalization;

namespace B3.Data.Core.Dictionaries
{
    /// <summary>
    /// Typed reads of dictionary (wire format) entries. Each takes the value as written (Guid, DateTime,
    /// decimal, int, bool, enum) or as invariant text. A missing key or a null entry gives null; a
    /// present but unreadable value gives null too, or throws when throwOnError is true.
    /// </summary>
    public static class DictionaryExtensions
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private static T? Read<T>(IDictionary<string, object> dict, string key, bool throwOnError, Func<object, T> convert)
            where T : struct
        {
            if (!dict.TryGetValue(key, out var value) || value == null)
            {
                return null;
            }

            if (value is T typed)
            {
                return typed;
            }

            try
            {
                return convert(value);
            }
            catch (Exception) when (!throwOnError)
            {
                return null;
            }
        }

        /// <summary>
        /// The entry only when it is a string; any other value gives null.
        /// </summary>
        public static string GetSafeStringValue(this IDictionary<string, object> dict, string key)
            => dict.TryGetValue(key, out var value) ? value as string : null;

        public static Guid? GetSafeGuidValue(this IDictionary<string, object> dict, string key, bool throwOnError = false)
            => Read(dict, key, throwOnError, value => Guid.Parse((string)value));

        public static DateTime? GetSafeDateTimeValue(this IDictionary<string, object> dict, string key, bool throwOnError = false)
            => Read(dict, key, throwOnError, value => DateTime.Parse((string)value, Invariant, DateTimeStyles.RoundtripKind));

        public static int? GetSafeIntValueNullable(this IDictionary<string, object> dict, string key, bool throwOnError = false)
            => Read(dict, key, throwOnError, value => Convert.ToInt32(value, Invariant));

        public static int GetSafeIntValue(this IDictionary<string, object> dict, string key)
            => dict.GetSafeIntValueNullable(key) ?? 0;

        public static decimal? GetSafeDecimalValueNullable(this IDictionary<string, object> dict, string key)
            => Read(dict, key, false, value => Convert.ToDecimal(value, Invariant));

        /// <summary>
        /// Rounds to <paramref name="decimals"/> places when given; a missing value gives 0.
        /// </summary>
        public static decimal GetSafeDecimalValue(this IDictionary<string, object> dict, string key, int? decimals = null)
        {
            var value = dict.GetSafeDecimalValueNullable(key) ?? 0m;
            return decimals.HasValue ? Math.Round(value, decimals.Value) : value;
        }

        public static bool? GetSafeBooleanValueNullable(this IDictionary<string, object> dict, string key, bool throwOnError = false)
            => Read(dict, key, throwOnError, value => Convert.ToBoolean(value, Invariant));

        /// <summary>
        /// The same read as <see cref="GetSafeBooleanValueNullable"/>, under the other name callers use.
        /// </summary>
        public static bool? GetSafeBooleanValue(this IDictionary<string, object> dict, string key, bool throwOnError = false)
            => dict.GetSafeBooleanValueNullable(key, throwOnError);

        /// <summary>
        /// Reads an enum by name or by number; a missing value gives default.
        /// </summary>
        public static T GetSafeEnumValue<T>(this IDictionary<string, object> dict, string key, bool throwOnError = false)
            where T : struct, Enum
            => Read(dict, key, throwOnError, value => value is string text
                   ? Enum.Parse<T>(text)
                   : (T)Enum.ToObject(typeof(T), value)) ?? default;
    }
}

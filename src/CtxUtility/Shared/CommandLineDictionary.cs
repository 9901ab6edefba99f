namespace Shared
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Command-line switches by name: "/name value", "/name:value" or a plain "/name".
    /// Names are case-insensitive.
    /// </summary>
    public class CommandLineDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Names are letters or '?'; text after the first ':' is the value.
        /// </summary>
        private static readonly Regex Switch = new Regex(@"^/([A-Za-z?]+)(?::(.*))?$");

        public CommandLineDictionary(string[] args)
            : base(StringComparer.OrdinalIgnoreCase)
        {
            for (int i = 0; i < args.Length; i++)
            {
                Match match = Switch.Match(args[i]);
                if (!match.Success)
                {
                    continue;
                }
                string value = match.Groups[2].Success ? match.Groups[2].Value : null;
                // "/a x" gives a = "x". "/a /b" leaves both null. "/a:" gives an empty string.
                // Arguments not following a switch are skipped.
                if (value == null && i + 1 < args.Length && !Switch.IsMatch(args[i + 1]))
                {
                    value = args[++i];
                }
                // A repeated switch keeps its last value.
                this[match.Groups[1].Value] = value;
            }
        }

        /// <summary>
        /// The value of a switch; null when the switch is missing or has none.
        /// </summary>
        public string GetValue(string name)
        {
            // A missing switch and a switch without a value both give null; ContainsKey tells them
            // apart.
            return TryGetValue(name, out string value) ? value : null;
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// Whether a string ends with another one; false for null strings.
        /// </summary>
        public static bool CustomEndsWith(this string value, string end, StringComparison comparison)
        {
            // A null value or a null end gives false instead of throwing.
            return value != null && end != null && value.EndsWith(end, comparison);
        }
    }
}

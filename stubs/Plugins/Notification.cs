// Stand-in for the Xamarin.Forms.Build.Contoso.Notification package, which no registry serves:
// only the query string parser the app calls.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms.Build.Contoso.Notification
{
    public static class Notification
    {
        /// <summary>
        /// Parses "?a=1&amp;b=2" into its keys and values, both unescaped; a key without '=' gets
        /// an empty value and a repeated key keeps its last value.
        /// </summary>
        public static IDictionary<string, string> ParseQueryString(string query)
        {
            var values = new Dictionary<string, string>();
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string key = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? "" : pair.Substring(equals + 1);
                values[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
            }
            return values;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;

namespace SOLVONIX
{
    public static class QueryStringExtensions
    {
        /// <summary>
        /// key=value pairs joined with '&amp;', both URL-encoded; an array value gives one pair per
        /// element, e.g. { limit: 10, id: [a, b] } becomes "limit=10&amp;id=a&amp;id=b".
        /// </summary>
        public static string ToQueryString(this IDictionary<string, object> query)
        {
            return string.Join("&", query.SelectMany(pair =>
                (pair.Value is IEnumerable values && !(pair.Value is string) ? values.Cast<object>() : new[] { pair.Value })
                    .Select(value => HttpUtility.UrlEncode(pair.Key) + "=" + HttpUtility.UrlEncode(Convert.ToString(value, CultureInfo.InvariantCulture)))));
        }
    }
}

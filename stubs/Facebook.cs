// Stands in for the Facebook SDK: nobody is logged in unless a test sets FB.IsLoggedIn; requests are recorded, not sent.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public enum HttpMethod { GET, POST, DELETE }
    public interface IGraphResult { }
    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        public static bool IsLoggedIn;
        public static readonly List<string> requests = new List<string>();

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            string request = method + " " + query;
            if (formData != null)
                foreach (KeyValuePair<string, string> kv in formData) request += " " + kv.Key + "=" + kv.Value;
            requests.Add(request);
        }
    }
}

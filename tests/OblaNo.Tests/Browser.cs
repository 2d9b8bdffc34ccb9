/*
 * Acts as a browser against the site's Web Forms pages. A shared CookieContainer keeps the session
 * and sign-in cookies across requests, and Read records the last page's HTML and its final URL.
 * Post rebuilds a postback from that HTML, so Get or an earlier Post must come first. Post copies
 * every hidden input (view state and the like), overlays the caller's inputs matched by name
 * suffix, and resolves the form's action against the recorded URL. SignIn simply chains Get and
 * Post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace OblaNo.Tests
{
    /// <summary>A cookie-keeping client for the site's Web Forms pages: posts back a page's hidden fields with the given inputs.</summary>
    public class Browser : IDisposable
    {
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient _client;
        public string Html { get; set; }
        public Uri Location { get; private set; }

        public Browser()
        {
            _client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(Site.Url) };
            _client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0");
        }

        public string Get(string path)
        {
            return Read(_client.GetAsync(path).Result);
        }

        /// <summary>Posts the current page back; inputs are named by the end of their names (e.g. "Login1$UserName").</summary>
        public string Post(IDictionary<string, string> inputs, string eventTarget = null, IDictionary<string, Tuple<string, byte[]>> files = null)
        {
            var fields = new Dictionary<string, string>();
            // Attribute order inside the tag doesn't matter because of the [^>]* on each side.
            // Values are HTML-decoded here because FormUrlEncodedContent encodes them again. If
            // two hidden inputs share a name, the later one wins.
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
                fields[Attr(m.Value, "name")] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            foreach (var input in inputs)
            {
                // Keys such as "__EVENTARGUMENT" are set as given. "__Code$TextBox1" contains "$",
                // so it goes on to suffix matching instead.
                if (input.Key.StartsWith("__") && !input.Key.Contains("$")) { fields[input.Key] = input.Value; continue; }
                // Takes the first name in the page that ends with the key. First throws
                // InvalidOperationException when no name matches, and picks the earlier one when
                // several end the same way.
                string name = Regex.Matches(Html, "name=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value)
                    .First(n => n.EndsWith(input.Key));
                fields[name] = input.Value;
            }
            // Runs after the inputs, so it overrides any __EVENTTARGET passed among them. For
            // example, "InsertButton" becomes the first ctl00$… token in the HTML that ends with
            // "InsertButton".
            if (eventTarget != null)
                fields["__EVENTTARGET"] = Regex.Matches(Html, "ctl00\\$[A-Za-z0-9_$]+").Cast<Match>()
                    .Select(m => m.Value).First(n => n.EndsWith(eventTarget));
            string action = WebUtility.HtmlDecode(Attr(Regex.Match(Html, "<form[^>]*>").Value, "action"));
            // A relative action is resolved against Location, which is the URL after any
            // redirects, not the path first asked for.
            var target = new Uri(Location, action);
            if (files == null)
                return Read(_client.PostAsync(target, new FormUrlEncodedContent(fields)).Result);
            // Uploading a file needs a multipart body, so every field is copied in as a string
            // part. Each file is then added under the matching input name, with Item1 as the file
            // name and Item2 as the bytes.
            var content = new MultipartFormDataContent();
            foreach (var field in fields)
                content.Add(new StringContent(field.Value), field.Key);
            foreach (var file in files)
            {
                string name = Regex.Matches(Html, "name=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).First(n => n.EndsWith(file.Key));
                content.Add(new ByteArrayContent(file.Value.Item2), name, file.Value.Item1);
            }
            return Read(_client.PostAsync(target, content).Result);
        }

        public string SignIn(string user, string password)
        {
            Get("/Members/Login.aspx");
            // The "$" suffixes match the login control's inputs whatever their naming-container
            // prefix is.
            return Post(new Dictionary<string, string> { { "$UserName", user }, { "$Password", password }, { "$LoginButton", "Log In" } });
        }

        private string Read(HttpResponseMessage response)
        {
            // Once HttpClientHandler has followed redirects, RequestMessage is the last request
            // sent, so Location is where the browser ended up.
            Location = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        private static string Attr(string tag, string name)
        {
            // The name is put into the pattern unescaped, and the first match in the tag is used.
            // If the attribute is missing, the result is null.
            var m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}

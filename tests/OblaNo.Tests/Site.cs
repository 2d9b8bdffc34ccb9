/*
 * Gives every test the site address, fresh HTTP clients and a one-shot SQL helper against the
 * shared database. The assembly attribute turns off parallel test runs, since all tests hit one
 * live site and database and many change rows that they restore later.
 */
using System;
using System.Net;
using System.Net.Http;
using MySql.Data.MySqlClient;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OblaNo.Tests
{
    /// <summary>The running site (test.sh starts it) and its database.</summary>
    public static class Site
    {
        /// <summary>
        /// SITE_URL, when set, replaces the default local address.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080";
        public const string Db = "server=127.0.0.1;port=3307;user id=oblano;password=oblano;database=oblano";

        /// <summary>
        /// Each client gets its own cookie container, so two clients never share a session.
        /// </summary>
        public static HttpClient Client(bool followRedirects = true)
        {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = followRedirects, CookieContainer = new CookieContainer() })
            { BaseAddress = new Uri(Url) };
        }

        public static string Get(string path)
        {
            using (var client = Client())
                return client.GetStringAsync(path).Result;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var connection = new MySqlConnection(Db))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, args[i]);
                return command.ExecuteScalar();
            }
        }
    }
}

/*
 * Drives the program over HTTP as one browser would, and scrapes the HTML it returns. Get and
 * PostBack both pass their response through Read, which stores the latest body in Page and its
 * address in url. PostBack builds its form from that stored page, so a Get must come first. The
 * static helpers are plain regex scrapers that the tests use to check labels, marked calendar days
 * and listed events. WaitForProgram polls until the program answers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace VelbeLio.Tests
{
    // One browser session against the running program: keeps its cookie (the ASP.NET session) and
    // posts a page's hidden fields back, as the page's __doPostBack does.
    public class Browser
    {
        public const string Root = "http://127.0.0.1:8080/";

        /// <summary>
        /// The cookie container carries the session cookie from one request to the next.
        /// BaseAddress lets Get take a relative path such as "Default.aspx?afd=Skole".
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Root), Timeout = TimeSpan.FromSeconds(120) };

        public string Page { get; private set; }
        /// <summary>
        /// The address of the last response. PostBack resolves the form's action against it.
        /// </summary>
        private string url;

        public async Task<string> Get(string path)
        {
            HttpResponseMessage response = await client.GetAsync(path);
            return await Read(response);
        }

        public async Task<string> PostBack(string target, string argument, params (string Name, string Value)[] fields)
        {
            var form = new Dictionary<string, string>();
            // The pattern only finds hidden inputs whose attributes come in the order type, name,
            // id, value. Each value is HTML-decoded because FormUrlEncodedContent encodes it
            // again.
            foreach (Match hidden in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            // These are set after the hidden fields, so they replace any hidden values of the same
            // name.
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            // Caller fields come last and win over everything else, for example the value chosen
            // in a drop-down.
            foreach (var field in fields)
            {
                form[field.Name] = field.Value;
            }
            // The action attribute text is HTML-encoded, so it is decoded before being resolved
            // against the last page's address.
            string action = WebUtility.HtmlDecode(Regex.Match(Page, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
            HttpResponseMessage response = await client.PostAsync(new Uri(new Uri(url), action), new FormUrlEncodedContent(form));
            return await Read(response);
        }

        private async Task<string> Read(HttpResponseMessage response)
        {
            // Page and url are stored before the assert, so a failing status still shows the body
            // as the assertion message.
            Page = await response.Content.ReadAsStringAsync();
            url = response.RequestMessage.RequestUri.ToString();
            Assert.True(response.IsSuccessStatusCode, Page);
            return Page;
        }

        public static string Label(string page, string id)
        {
            // The id goes into the pattern unescaped. The result is "" when the span is missing or
            // holds a child element.
            return WebUtility.HtmlDecode(Regex.Match(page, "<span id=\"" + id + "\">([^<]*)</span>").Groups[1].Value);
        }

        // The Calendar's postback argument for a day is its number of days since 2000-01-01.
        public static int DayArgument(DateTime day)
        {
            // Both dates are midnights, so the difference is a whole number of days; for example,
            // 2000-01-11 gives 10.
            return (day - new DateTime(2000, 1, 1)).Days;
        }

        public static bool IsMarked(string page, DateTime day)
        {
            // A day counts as marked only when its cell carries SelectedDayStyle and its link
            // posts back that day's number.
            return Regex.IsMatch(page, "<td class=\"SelectedDayStyle\"[^>]*><a href=\"javascript:__doPostBack\\('myCalender\\$Calendar1','" + DayArgument(day) + "'\\)");
        }

        public static int CountEvents(string page)
        {
            return Regex.Matches(page, "<div class='eventObject'>").Count;
        }

        // Waits for the program that the test command started: the first request compiles the page.
        public static void WaitForProgram()
        {
            using var probe = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
            DateTime until = DateTime.Now.AddSeconds(180);
            while (true)
            {
                try
                {
                    // Result blocks, because the method is synchronous. A refused connection or
                    // timeout throws and is swallowed, and a failing status also leads to another
                    // try.
                    if (probe.GetAsync(Root + "Default.aspx").Result.IsSuccessStatusCode)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                }
                // The deadline is only checked after an attempt, so the last 60-second attempt can
                // run past it.
                if (DateTime.Now >= until)
                {
                    throw new TimeoutException("VelbeLio answers not on " + Root);
                }
                Thread.Sleep(1000);
            }
        }
    }
}

/*
 * Get and Post build the request (a query string appended to the URL, or a JSON body from the
 * parameter dictionary), capture the caller's SynchronizationContext and start Send without
 * awaiting it. Send goes through the one shared client. It turns a non-2xx status or any exception
 * into an error string, then hands the result to the captured context. When no context was
 * captured, it calls back on whatever thread the request finished on.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;

/// <summary>
/// Async HTTP calls. The callback gets ("", body) on a 2xx reply and (error, "") on any failure; it
/// runs on the calling thread's SynchronizationContext (the main thread) when there is one.
/// </summary>
public class MyHttpClient
{
    /// <summary>
    /// Shared by all calls; a request that runs past the 10-second Timeout throws, and Send turns
    /// that into an error string.
    /// </summary>
    private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    public static void Get(string url, Dictionary<string, object> query, Action<string, string> callback)
    {
        string queryString = BuildQuery(query);
        if (queryString.Length > 0)
        {
            url += (url.Contains("?") ? "&" : "?") + queryString;
        }
        // The task is discarded, so failures reach the caller only through the callback. The
        // context is captured here, on the calling thread, because Send continues off that thread
        // after ConfigureAwait(false).
        _ = Send(HttpMethod.Get, url, null, callback, SynchronizationContext.Current);
    }

    /// <summary>
    /// Posts the parameters as a JSON object.
    /// </summary>
    public static void Post(string url, Dictionary<string, object> param, Action<string, string> callback)
    {
        // A null dictionary is sent as an empty JSON object.
        string json = JsonMapper.ToJson(param ?? new Dictionary<string, object>());
        _ = Send(HttpMethod.Post, url, json, callback, SynchronizationContext.Current);
    }

    private static string BuildQuery(Dictionary<string, object> query)
    {
        if (query == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<string, object> pair in query)
        {
            if (sb.Length > 0)
            {
                sb.Append('&');
            }
            // Keys and values are percent-escaped; Convert.ToString turns a null value into an
            // empty string.
            sb.Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(Convert.ToString(pair.Value)));
        }
        return sb.ToString();
    }

    private static async Task Send(HttpMethod method, string url, string json, Action<string, string> callback, SynchronizationContext context)
    {
        string error = "";
        string body = "";
        try
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, url))
            {
                if (json != null)
                {
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                }
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    // The body is read for failures too, but only kept on success, so body stays
                    // "" when there is an error.
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (response.IsSuccessStatusCode)
                    {
                        body = text;
                    }
                    else
                    {
                        error = "HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Falls back to the type name when the message is empty, because callers treat an
            // empty error as success.
            error = string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message;
        }

        if (callback == null)
        {
            return;
        }
        if (context != null)
        {
            context.Post(_ => callback(error, body), null);
        }
        else
        {
            callback(error, body);
        }
    }
}

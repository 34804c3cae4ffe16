// Replaces the outside UMKBRequests library: only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UMKBRequests
{
    /// <summary>
    /// Synchronous HTTP posts that never throw: a refused connection, a time-out or a non-success
    /// status comes back in Result.Exception.
    /// </summary>
    public static class WebUtils
    {
        public class Result
        {
            public string Answer { get; set; }
            public Exception Exception { get; set; }
        }

        /// <summary>
        /// Posts data with the given content type; timeout is in milliseconds.
        /// </summary>
        public static Result Post(string url, string data, string contentType, int timeout)
        {
            var client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeout) };
            return Send(client, url, new StringContent(data, Encoding.UTF8, contentType));
        }

        /// <summary>
        /// Posts each file as a file part under its key and each field as a plain form field, with
        /// the client's default timeout.
        /// </summary>
        public static Result SetMultipartFormData(string url, Dictionary<string, (string FileName, byte[] Data)> files, Dictionary<string, string> fields)
        {
            var content = new MultipartFormDataContent();
            foreach (var file in files)
                content.Add(new ByteArrayContent(file.Value.Data), file.Key, file.Value.FileName);
            foreach (var field in fields)
                content.Add(new StringContent(field.Value), field.Key);
            return Send(new HttpClient(), url, content);
        }

        private static Result Send(HttpClient client, string url, HttpContent content)
        {
            try
            {
                using (client)
                using (content)
                using (var response = client.PostAsync(url, content).GetAwaiter().GetResult())
                {
                    response.EnsureSuccessStatusCode();
                    return new Result { Answer = response.Content.ReadAsStringAsync().GetAwaiter().GetResult() };
                }
            }
            catch (Exception exception)
            {
                return new Result { Exception = exception };
            }
        }
    }
}

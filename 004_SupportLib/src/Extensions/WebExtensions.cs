/*
 * Fluent setters for a Web request: each one writes to the instance and returns it, so calls can
 * be chained. Payload, both FormDataAsync overloads and FormEncoded replace the request content,
 * so the last of them wins. Headers, the bearer token and cookies go onto the shared client and
 * handler, so they stay in place for every later request made through the same instance.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using SupportLib.Enums;
using SupportLib.Services;

namespace SupportLib.Extensions
{
    public static class WebExtensions
    {
        public static Web HttpMethod(this Web web, HttpMethod httpMethod)
        {
            web.HttpMethod = httpMethod;
            return web;
        }

        public static Web Payload(this Web web, object payload)
        {
            web.HttpContent = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
            return web;
        }

        public static Web SetHeaders(this Web web, Dictionary<string, string> pair)
        {
            if (pair != null)
            {
                foreach (var item in pair)
                {
                    // Adds headers without checking their format. A key that is already present
                    // gets this value added rather than replaced.
                    web._httpClient.DefaultRequestHeaders.TryAddWithoutValidation(item.Key, item.Value);
                }
            }

            return web;
        }

        /// <summary>
        /// Builds the content synchronously despite its name. The bytes are sent under field name
        /// with fileName, and form entries with null values are left out.
        /// </summary>
        public static Web FormDataAsync(this Web web, byte[] data, string name, string fileName,
            Dictionary<string, string> formData = null)
        {
            var multiForm = new MultipartFormDataContent
            {
                { new ByteArrayContent(data), name, fileName }
            };

            if (formData != null)
            {
                foreach (var item in formData)
                {
                    if (item.Value != null)
                        multiForm.Add(new StringContent(item.Value), item.Key);
                }
            }

            web.HttpContent = multiForm;

            return web;
        }

        public static Web FormDataAsync(this Web web, Dictionary<string, string> files,
            Dictionary<string, string> formData)
        {
            var multiForm = new MultipartFormDataContent();

            if (formData != null)
            {
                foreach (var item in formData)
                {
                    if (item.Value != null)
                        multiForm.Add(new StringContent(item.Value), item.Key);
                }
            }

            if (files != null)
            {
                foreach (var item in files)
                {
                    // Keys are field names and values are file paths, of which only the file name
                    // is sent. Each file is read fully into memory by blocking on Result, and its
                    // stream is disposed at the end of the iteration.
                    using var fileReadStream = new StreamContent(File.OpenRead(item.Value));
                    var fileContent = new ByteArrayContent(fileReadStream.ReadAsByteArrayAsync().Result);
                    fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                    multiForm.Add(fileContent, item.Key, Path.GetFileName(item.Value));
                }
            }

            web.HttpContent = multiForm;

            return web;
        }


        public static Web BearerToken(this Web web, string bearerToken)
        {
            // Replaces any earlier Authorization header on the shared client.
            web._httpClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", bearerToken);

            return web;
        }

        public static Web FormEncoded(this Web web, Dictionary<string, string> pairs)
        {
            web.HttpContent = new FormUrlEncodedContent(pairs);
            return web;
        }

        public static Web Cookie(this Web web, Cookie cookie)
        {
            // A null cookie is ignored.
            if (cookie != null)
                web.handler.CookieContainer.Add(cookie);

            return web;
        }


        public static Web ClearCookie(this Web web, string uri)
        {
            var cookies = web.handler.CookieContainer.GetCookies(new Uri(uri)).Cast<Cookie>().ToArray();
            foreach (var cookie in cookies)
            {
                // Cookies are not removed but marked as expired a day ago, so the container stops
                // returning them.
                cookie.Expires = DateTime.Now.Subtract(TimeSpan.FromDays(1));
            }

            return web;
        }
    }
}

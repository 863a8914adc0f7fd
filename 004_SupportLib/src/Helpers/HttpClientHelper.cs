/*
 * Builds HttpContent bodies for HttpClient requests: JSON from any object, multipart form data
 * with an optional file part, or a URL-encoded form.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace SupportLib.Helpers
{
    public class HttpClientHelper
    {
        public static HttpContent GetPayload(object payload)
        {
            // Serializes with Newtonsoft.Json and labels the body as UTF-8 application/json.
            return new StringContent(JsonConvert.SerializeObject(payload), System.Text.Encoding.UTF8, "application/json");
        }

        public static HttpContent GetForm(byte[] data, string name, string fileName, Dictionary<string, string> formData = null)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();

            // The file part is added only when data, name and fileName are all non-null; otherwise
            // the content holds just the form fields.
            if (data != null && name != null && fileName != null)
            {
                content = new MultipartFormDataContent()
                {
                    {
                        new ByteArrayContent(data),
                        name,
                        fileName
                    }
                };
            }

            if (formData != null)
            {
                foreach (KeyValuePair<string, string> item in formData)
                {
                    // Entries with null values are skipped, so they never reach the request.
                    if (item.Value != null)
                    {
                        content.Add(new StringContent(item.Value), item.Key);
                    }
                }
            }

            return content;
        }

        public static HttpContent GetForm(Dictionary<string, string> formData = null)
        {
            // A null dictionary yields an empty form body.
            return new FormUrlEncodedContent(formData ?? new Dictionary<string, string>());
        }
    }
}

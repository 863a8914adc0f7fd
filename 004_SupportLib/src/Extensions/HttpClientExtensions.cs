using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SupportLib.Helpers;
using SupportLib.Models;

namespace SupportLib.Extensions
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// Задать Bearer
        /// </summary>
        /// <param name="httpClient"></param>
        /// <param name="bearerToken">Bearer token</param>
        /// <returns></returns>
        public static HttpClient BearerToken(this HttpClient httpClient, string bearerToken)
        {
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
            return httpClient;
        }

        public static HttpClient SetBasicAuthorization(this HttpClient httpClient, string login, string password)
        {
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(login + ":" + password)));
            return httpClient;
        }

        /// <summary>
        /// Отправка запроса (GET)
        /// </summary>
        /// <typeparam name="T">возвращвемый объект</typeparam>
        /// <param name="http"></param>
        /// <param name="requestUri">адрес</param>
        /// <param name="cancellationToken"></param>
        public static Task<Data<T>> GetAsync<T>(this HttpClient http, string requestUri, CancellationToken cancellationToken = default)
        {
            return http.Execute<T>(requestUri, HttpMethod.Get, null, cancellationToken);
        }

        /// <summary>
        /// Отправка запроса (POST)
        /// </summary>
        /// <typeparam name="T">возвращвемый объект</typeparam>
        /// <param name="http"></param>
        /// <param name="requestUri">адрес</param>
        /// <param name="payload">объект для отправки</param>
        /// <param name="cancellationToken"></param>
        public static async Task<Data<T>> PostAsync<T>(this HttpClient http, string requestUri, object payload, CancellationToken cancellationToken = default)
        {
            return await http.Execute<T>(requestUri, HttpMethod.Post, HttpClientHelper.GetPayload(payload), cancellationToken);
        }

        /// <summary>
        /// Отправка запроса (POST)
        /// </summary>
        /// <typeparam name="T">возвращвемый объект</typeparam>
        /// <param name="http"></param>
        /// <param name="requestUri">адрес</param>
        /// <param name="data">бинарный объект</param>
        /// <param name="name">имя значения которое надо инициализировать в контроллере</param>
        /// <param name="fileName">название файла</param>
        /// <param name="form">дополнительные параметры</param>
        /// <param name="cancellationToken"></param>
        public static async Task<Data<T>> PostAsync<T>(this HttpClient http, string requestUri, byte[] data = null, string name = null, string fileName = null, Dictionary<string, string> form = null, CancellationToken cancellationToken = default)
        {
            return await http.Execute<T>(requestUri, HttpMethod.Post, HttpClientHelper.GetForm(data, name, fileName, form), cancellationToken);
        }


        public static async Task<Data<T>> PostAsync<T>(this HttpClient http, string requestUri, Dictionary<string, string> form = null, CancellationToken cancellationToken = default)
        {
            return await http.Execute<T>(requestUri, HttpMethod.Post, HttpClientHelper.GetForm(form), cancellationToken);
        }

        /// <summary>
        /// Отправка запроса (PUT)
        /// </summary>
        /// <typeparam name="T">возвращвемый объект</typeparam>
        /// <param name="http"></param>
        /// <param name="requestUri">адрес</param>
        /// <param name="payload">объект для отправки</param>
        /// <param name="cancellationToken"></param>
        public static async Task<Data<T>> PutAsync<T>(this HttpClient http, string requestUri, object payload, CancellationToken cancellationToken = default)
        {
            return await http.Execute<T>(requestUri, HttpMethod.Put, HttpClientHelper.GetPayload(payload), cancellationToken);
        }

        /// <summary>
        /// Отправка запроса (DELETE)
        /// </summary>
        /// <typeparam name="T">возвращвемый объект</typeparam>
        /// <param name="http"></param>
        /// <param name="requestUri">адрес</param>
        /// <param name="payload">объект для отправки</param>
        /// <param name="cancellationToken"></param>
        public static async Task<Data<T>> DeleteAsync<T>(this HttpClient http, string requestUri, object payload, CancellationToken cancellationToken = default)
        {
            return await http.Execute<T>(requestUri, HttpMethod.Delete, HttpClientHelper.GetPayload(payload), cancellationToken);
        }

        /// <summary>
        /// Выполнить запрос и получить результат
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="httpClient"></param>
        /// <param name="url"></param>
        /// <param name="httpMethod"></param>
        /// <param name="httpContent"></param>
        /// <param name="cancellationToken"></param>
        public static async Task<Data<T>> Execute<T>(this HttpClient httpClient, string url, HttpMethod httpMethod, HttpContent httpContent, CancellationToken cancellationToken)
        {
            try
            {
                var request = new HttpRequestMessage(httpMethod, url);

                if (httpContent != null)
                    request.Content = httpContent;

                var result = await httpClient.SendAsync(request, cancellationToken);

                var code = (int)result.StatusCode;

                var dataStr = new Data<string>(code, await result.Content.ReadAsStringAsync());
                var response = new Data<T>(dataStr.Code);
                if (!response.IsValid)
                    response.Error = result.ReasonPhrase;

                if (typeof(T) == typeof(string))
                    response.Result = (T)(object)dataStr.Result;
                else // десериализуем присланные данные в объект
                    response.Result = JsonConvert.DeserializeObject<T>(dataStr.Result);

                return response;
            }
            catch (System.Exception ex)
            {
                return new Data<T>(0, default(T), ex.Message);
            }
        }
    }
}

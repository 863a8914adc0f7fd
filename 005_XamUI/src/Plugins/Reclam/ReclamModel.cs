/*
 * Fetches a banner ad description from a server and reports when it was shown or clicked.
 * GetReclam sends the stored unique id, a size class taken from the screen width, and the
 * platform, then turns the reply into a ReclamModel. ShowReclam sends the banner id with a click
 * flag. Both go through PostRequest with the caller's cancellation source.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SupportLib.Models;
using Xamarin.Essentials;

namespace Xam.UI.Plugins.Reclam
{
    public class ReclamModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Raw image bytes, which the view turns into an image source.
        /// </summary>
        public byte[] Image { get; set; }
    }

    public class ReclamModule
    {
        public async Task<Data<string>> ShowReclam(int ReclamId, bool click, System.Threading.CancellationTokenSource cancellation)
        {
            var pair = new Dictionary<string, string>
            {
                { "ReclamId", ReclamId.ToString() },
                { "click", click.ToString() },
                { "UniqueReclamId" ,XamSettings.ReclamId}
            };

            return await PostRequest("reclam/show", pair, cancellation);
        }

        public async Task<ReclamModel> GetReclam(System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            var pair = new Dictionary<string, string>
            {
                { "UniqueReclamId" ,XamSettings.ReclamId},
                { "BannerType" , BannerType().ToString()},
                { "platform" , DeviceInfo.Platform.ToString()},
            };
            // Any code other than 200, or a body that fails to deserialize, yields null, so
            // callers must treat null as no banner.
            var response = await PostRequest("reclam/index", pair, cancellationTokenSource);
            if (response.Code == 200)
            {
                try
                {
                    return JsonConvert.DeserializeObject<ReclamModel>(response.Result);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Buckets the raw pixel width of the main display: 300 gives 0, 450 gives 1, and 600 or
        /// more gives 2.
        /// </summary>
        private int BannerType()
        {
            var display = DeviceDisplay.MainDisplayInfo;
            var width = display.Width;


            if (width <= 300)
            {
                return 0;

            }
            else if (width > 300 && width < 600)
            {
                return 1;

            }
            else
            {
                return 2;
            }


        }

        public Task<Data<string>> PostRequest(string urlSegment, Dictionary<string, string> pair, System.Threading.CancellationTokenSource cts)
        {
            throw new Exception("Запилить");
        }
    }
}

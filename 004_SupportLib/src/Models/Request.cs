/*
 * Holds only a URL string for a request.
 */
namespace SupportLib.Models
{
    public class Request
    {
        public string Url { get; set; }
    }
}

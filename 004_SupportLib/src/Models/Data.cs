/*
 * State is derived from Code alone, so Result and Error have no effect on it.
 */
using System.Net;
using SupportLib.Enums;

namespace SupportLib.Models
{
    /// <summary>
    /// Answer of a request: HTTP code, result and error text.
    /// </summary>
    public class Data<T>
    {
        public Data(int code)
        {
            Code = code;
        }

        public Data(int code, T result) : this(code)
        {
            Result = result;
        }

        public Data(int code, T result, string error) : this(code, result)
        {
            Error = error;
        }

        public int Code { get; set; }

        public T Result { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Example: 204 is valid and 300 is not.
        /// </summary>
        public bool IsValid => Code >= 200 && Code < 300;

        public State State
        {
            get
            {
                if (IsValid)
                    return State.Success;

                // Example: 401 gives Unauthorized, 403 gives Forbidden, and 404 or 500 give Error.
                switch ((HttpStatusCode)Code)
                {
                    case HttpStatusCode.Unauthorized:
                        return State.Unauthorized;
                    case HttpStatusCode.Forbidden:
                        return State.Forbidden;
                    // Code 0 is not an HTTP status, so it stands for a request that got no reply
                    // at all.
                    case 0:
                        return State.NoInternet;
                    default:
                        return State.Error;
                }
            }
        }
    }
}

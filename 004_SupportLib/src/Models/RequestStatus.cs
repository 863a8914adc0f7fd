namespace SupportLib.Models
{
    public enum RequestStatus
    {
        /// <summary>
        ///     The request status is unknown or not specified
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///     The HTTP request returned 200
        /// </summary>
        Ok = 200,

        /// <summary>
        ///     The HTTP request returned 304
        /// </summary>
        NotModified = 304,

        /// <summary>
        ///     The HTTP request returned 400
        /// </summary>
        BadRequest = 400,

        /// <summary>
        ///     The HTTP request returned 401
        /// </summary>
        Unauthorized = 401,

        /// <summary>
        ///     The HTTP request returned 403
        /// </summary>
        Forbidden = 403,

        /// <summary>
        ///     The HTTP request returned 404
        /// </summary>
        NotFound = 404,

        /// <summary>
        ///     The HTTP request returned 500
        /// </summary>
        InternalServerError = 500,

        /// <summary>
        ///     The HTTP request returned 503
        /// </summary>
        ServiceUnavailable = 503,

        /// <summary>
        ///     The HTTP request was canceled
        /// </summary>
        Canceled = 1_001,

        /// <summary>
        ///     The request was invalid
        /// </summary>
        InvalidRequest = 1_002,

        /// <summary>
        ///     There was an error when trying to serialize the response
        /// </summary>
        SerializationError = 1_003,

        /// <summary>
        ///     There was an error regarding the database
        /// </summary>
        DatabaseError = 1_100,

        /// <summary>
        ///     The file system blocked access to a resource
        /// </summary>
        FileAccessError = 2_001,
    }
}

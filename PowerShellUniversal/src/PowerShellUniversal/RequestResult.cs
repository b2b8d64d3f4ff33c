/*
 * Pairs typed data with an outcome status; RemoteCommandResponse uses the same status enum.
 */
using System;

namespace PowerShellUniversal
{
    public class RequestResult<T>
    {

        public T Data { get; set; }
        public RequestResultType Type { get; set; }
    }

    public enum RequestResultType
    {
        NotFound,
        NotAuthorized,
        Success,
        BadRequest
    }
}

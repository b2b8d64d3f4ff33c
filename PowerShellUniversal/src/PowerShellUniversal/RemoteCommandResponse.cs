/*
 * Packages a remote command's result: a null result becomes NotFound with no body, and anything
 * else becomes Success with its JSON serialization as Body.
 */
using System;
using System.Management.Automation;

namespace PowerShellUniversal
{
    public class RemoteCommandResponse
    {
        /// <summary>
        /// Leaves Body null and Type at its default value, NotFound, because that is the enum's
        /// first member.
        /// </summary>
        public RemoteCommandResponse()
        {
        }

        public RemoteCommandResponse(object body)
        {
            if (body == null)
            {
                Type = RequestResultType.NotFound;
                return;
            }

            Type = RequestResultType.Success;
            Body = Newtonsoft.Json.JsonConvert.SerializeObject(body);
        }

        public string Body { get; set; }
        public RequestResultType Type { get; set; }
    }
}

/*
 * Status reply with a success flag, numeric code and message text.
 */
using System.Net;

namespace TaldeTec
{
    public class MessageDto
    {

        public MessageDto()
        {

        }

        /// <summary>
        /// The defaults give a success reply with code 200.
        /// </summary>
        public MessageDto(string message, bool status = true, int code = 200)
        {
            this.status= status;
            this.code= code;
            this.message = message;
        }

        /// <summary>
        /// Casts the enum to its number, so HttpStatusCode.NotFound stores 404.
        /// </summary>
        public MessageDto(string message, bool status, HttpStatusCode code )
            : this(message, status, (int)code)
        {
        }

        public bool status { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }
}

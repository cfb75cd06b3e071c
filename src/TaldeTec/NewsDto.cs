/*
 * One user notice: its MessageType, a parameter string, receive time, text and read state.
 */
using System;

namespace TaldeTec
{
    public class NewsDto
    {
        public int Id { get; set; } 

        public  MessageType Type { get; set; }

        public string Parameter { get; set; }
        public DateTime GetTime { get; set; }
        public string MessageContent { get; set; }
        public bool ReadState { get; set; }
    }
}

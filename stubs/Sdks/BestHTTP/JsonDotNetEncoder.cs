// Stand-in for BestHTTP.SignalRCore.Encoders.JsonDotNetEncoder (Best HTTP/2 Pro): marks the JSON protocol as encoded with Json.NET (the SignalR client's Newtonsoft protocol does the work).
namespace BestHTTP.SignalRCore.Encoders
{
    public sealed class JsonDotNetEncoder : IEncoder
    {
    }
}

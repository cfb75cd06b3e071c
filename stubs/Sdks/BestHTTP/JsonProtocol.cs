// Stand-in for BestHTTP.SignalRCore.IProtocol, IEncoder and JsonProtocol (Best HTTP/2 Pro, SignalR Core client): the hub protocol a HubConnection speaks, the JSON one with its encoder.
namespace BestHTTP.SignalRCore
{
    public interface IEncoder
    {
    }

    public interface IProtocol
    {
        IEncoder Encoder { get; }
    }

    public sealed class JsonProtocol : IProtocol
    {
        public IEncoder Encoder { get; private set; }

        public JsonProtocol(IEncoder encoder)
        {
            Encoder = encoder;
        }
    }
}

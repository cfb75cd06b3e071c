// Stand-in for the backend's SignalR hub that the app's HubService connects to (new mail, level changes).
using Microsoft.AspNetCore.SignalR;

namespace TaldeTec.Server
{
    public class MessageHub : Hub
    {
    }
}

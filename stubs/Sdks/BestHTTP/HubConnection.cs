// Stand-in for BestHTTP.SignalRCore.HubConnection (Best HTTP/2 Pro, SignalR Core client): hands on to Microsoft.AspNetCore.SignalR.Client; events and server calls are delivered on the main thread (StandIn.Player.Post).
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using StandIn;
using UnityEngine;

namespace BestHTTP.SignalRCore
{
    public sealed class HubConnection
    {
        private readonly Microsoft.AspNetCore.SignalR.Client.HubConnection m_Connection;

        public Uri Uri { get; private set; }

        /// <summary>Raised on the main thread when the connection is up.</summary>
        public event Action<HubConnection> OnConnected;

        public HubConnection(Uri hubUri, IProtocol protocol)
        {
            Uri = hubUri;
            var builder = new HubConnectionBuilder().WithUrl(hubUri);
            // BestHTTP's JsonProtocol over JsonDotNetEncoder speaks the SignalR JSON protocol through Json.NET.
            builder.AddNewtonsoftJsonProtocol();
            m_Connection = builder.Build();
        }

        /// <summary>Calls callback on the main thread each time the server invokes methodName with one argument.</summary>
        public void On<T>(string methodName, Action<T> callback)
        {
            m_Connection.On<T>(methodName, arg => Player.Post(() => callback(arg)));
        }

        /// <summary>Calls callback on the main thread each time the server invokes methodName without arguments.</summary>
        public void On(string methodName, Action callback)
        {
            m_Connection.On(methodName, () => Player.Post(callback));
        }

        /// <summary>Connects in the background; OnConnected is raised when done, a failure is logged.</summary>
        public void StartConnect()
        {
            m_Connection.StartAsync().ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    var error = task.Exception.GetBaseException();
                    Player.Post(() => Debug.LogWarning("HubConnection: could not connect to " + Uri + ": " + error.Message));
                    return;
                }
                Player.Post(() => OnConnected?.Invoke(this));
            }, TaskScheduler.Default);
        }
    }
}

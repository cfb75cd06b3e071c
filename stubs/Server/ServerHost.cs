// Stand-in for the app's backend server: the ABP-style REST API (envelope {result, success, error, unAuthorizedRequest}),
// the resource files under /res and the SignalR hub, answering from the in-memory Store.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace TaldeTec.Server
{
    public static class ServerHost
    {
        /// <summary>Starts the stand-in on 127.0.0.1:port; seedPath defaults to the seed.json beside the program.</summary>
        public static WebApplication Start(int port, string seedPath = null)
        {
            var store = new Store(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.ClearProviders();
            builder.Services.AddSignalR();
            builder.Services.AddSingleton(store);
            var app = builder.Build();

            var resources = Resources.Build(RepoRoot());
            app.UseStaticFiles(new StaticFileOptions
            {
                RequestPath = "/res",
                FileProvider = new PhysicalFileProvider(resources),
                ServeUnknownFileTypes = true,
            });
            // Routing after the files: a file that exists is served before any endpoint is matched.
            app.UseRouting();
            // An image, audio or video the resource folder lacks is a blank (silent) placeholder.
            app.MapGet("/res/{**path}", (string path) =>
            {
                var ext = Path.GetExtension(path ?? "").ToLowerInvariant();
                if (ext == ".mp3")
                    return Results.Bytes(Resources.SilentMp3, "audio/mpeg");
                if (ext == ".mp4")
                    return Results.Bytes(Resources.BlankMp4, "video/mp4");
                return ext == ".png" || ext == ".jpg" || ext == ".jpeg" ? Results.Bytes(Resources.BlankPng, "image/png") : Results.NotFound();
            });
            Api.Map(app, store);
            app.MapHub<MessageHub>("/signalr");
            app.Start();
            return app;
        }

        /// <summary>The folder holding TaldeTec.slnx, found by walking up from the program (or TALDETEC_ROOT).</summary>
        public static string RepoRoot()
        {
            var root = Environment.GetEnvironmentVariable("TALDETEC_ROOT");
            if (!string.IsNullOrEmpty(root))
                return root;
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "TaldeTec.slnx")))
                    return dir.FullName;
            }
            throw new DirectoryNotFoundException("TaldeTec.slnx not found above " + AppContext.BaseDirectory);
        }
    }

    /// <summary>The ABP envelope the app's RestService reads.</summary>
    public static class Envelope
    {
        /// <summary>Chinese text goes out as it is, not as \u escapes.</summary>
        private static readonly System.Text.Json.JsonSerializerOptions JsonOptions =
            new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static IResult Ok(JsonNode result)
        {
            return Results.Text(new JsonObject
            {
                ["result"] = result,
                ["success"] = true,
                ["error"] = null,
                ["unAuthorizedRequest"] = false,
                ["__abp"] = true,
            }.ToJsonString(JsonOptions), "application/json");
        }

        public static IResult Fail(string message, int status = 500)
        {
            return Results.Text(new JsonObject
            {
                ["result"] = null,
                ["success"] = false,
                ["error"] = new JsonObject { ["code"] = 0, ["message"] = message, ["details"] = null },
                ["unAuthorizedRequest"] = status == 401,
                ["__abp"] = true,
            }.ToJsonString(JsonOptions), "application/json", null, status);
        }

        public static async Task<JsonObject> Body(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? new JsonObject() : JsonNode.Parse(text) as JsonObject ?? new JsonObject();
        }
    }
}

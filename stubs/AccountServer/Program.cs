// Stand-in for the account server (https://account.docvault.example): the REST API that
// 002's controllers call, the token endpoint, quick links, the client installers and the page
// stand-in under wwwroot. Every body goes through Newtonsoft.Json so 003's JsonProperty names hold.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;

namespace AccountServer
{
    public static class Program
    {
        private const string SESSION_KEY = "session";

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// The server on its seed data. The "installers" option serves another folder as
        /// /ClientApplicationInstallers, for a run that needs a newer version on offer.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory, WebRootPath = Path.Combine(AppContext.BaseDirectory, "wwwroot") });
            var app = builder.Build();
            var store = AccountStore.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
            ((IApplicationBuilder)app).Properties["store"] = store;

            app.Use(async (context, next) =>
            {
                try
                {
                    if (context.Request.Path.StartsWithSegments("/api"))
                    {
                        var authorization = context.Request.Headers.Authorization.ToString();
                        var token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : context.Request.Query["accessToken"].ToString();
                        var session = store.FindSession(token);
                        if (session == null)
                        {
                            context.Response.StatusCode = 401;
                            return;
                        }
                        context.Items[SESSION_KEY] = session;
                    }
                    await next();
                }
                catch (ApiException e)
                {
                    await WriteJsonAsync(context, new UtopiaError(ExceptionTypeEnum.General, null, e.Message), e.StatusCode);
                }
            });

            var installers = app.Configuration["installers"];
            if (!string.IsNullOrEmpty(installers))
            {
                app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.GetFullPath(installers)), RequestPath = "/ClientApplicationInstallers", ServeUnknownFileTypes = true });
            }
            app.UseDefaultFiles();
            app.UseStaticFiles(new StaticFileOptions { ServeUnknownFileTypes = true });

            app.MapPost("/token", async context =>
            {
                var form = await context.Request.ReadFormAsync();
                var (clientId, clientSecret) = ReadClient(context.Request.Headers.Authorization.ToString(), form);
                var session = !store.IsClient(clientId, clientSecret) ? null
                    : form["grant_type"] == "password" ? store.SignIn(form["username"], form["password"])
                    : form["grant_type"] == "refresh_token" ? store.Refresh(form["refresh_token"])
                    : null;
                if (session == null)
                {
                    var error = new UtopiaError(ExceptionTypeEnum.Authentication, null, "The user name or password is incorrect.");
                    await WriteJsonAsync(context, new { error = "invalid_grant", error_description = JsonConvert.SerializeObject(error) }, 400);
                    return;
                }
                await WriteJsonAsync(context, new { access_token = session.AccessToken, refresh_token = session.RefreshToken, token_type = "bearer", expires_in = AccountStore.TOKEN_LIFETIME_IN_SECONDS });
            });

            app.MapGet("/q/{code}", (HttpContext context, string code) => store.QuickLinks.TryGetValue(code, out var nodeId)
                ? Results.Redirect($"{context.Request.Scheme}://{context.Request.Host}/#/node/{nodeId}")
                : Results.NotFound());

            app.MapGet("/api/AccountSetting", context => WriteJsonAsync(context, store.AccountSettings.Where(i => i.AccountID == Session(context).Role.AccountID)));
            app.MapGet("/api/AccountFeature", context => WriteJsonAsync(context, store.AccountFeatures[Session(context).Role.AccountID]));
            app.MapGet("/api/Authentication", context => WriteJsonAsync(context, store.GetAuthUser(Session(context))));
            app.MapDelete("/api/Authentication", context =>
            {
                store.SignOut(Session(context));
                return Task.CompletedTask;
            });

            app.MapGet("/api/Node/{id}", (HttpContext context, string id) => WriteJsonAsync(context, store.GetNode(Session(context), id)));
            app.MapGet("/api/Node/Children", (HttpContext context, string id, int start, int count) => WriteJsonAsync(context, store.GetChildren(Session(context), id, start, count)));
            app.MapGet("/api/Node/Data", context => WriteJsonAsync(context, store.GetWorkspaces(Session(context))));
            app.MapPost("/api/NodeBatch/Add", async context => await WriteJsonAsync(context, Batch(await ReadJsonAsync<List<BatchItem<Node>>>(context), i => new[] { store.AddNode(Session(context), i) })));
            app.MapPost("/api/NodeBatch/GetChildren", async context => await WriteJsonAsync(context, Batch(await ReadJsonAsync<List<BatchItem<Node>>>(context), i => store.GetChildren(Session(context), i.Id, 0, int.MaxValue))));

            app.MapGet("/api/FileCheckInOut", context => WriteJsonAsync(context, store.GetCheckedOutFiles(Session(context))));
            app.MapPost("/api/FileCheckInOut", async context => await WriteJsonAsync(context, store.CheckInOut(Session(context), await ReadJsonAsync<FileCheckInOutOperation>(context))));
            app.MapGet("/api/FilePassword/{id}", (HttpContext context, string id) => WriteJsonAsync(context, store.HasPassword(Session(context), id)));
            app.MapGet("/api/FileDownload/{id}", (HttpContext context, string id, string password, long? fileVersionId) =>
                Results.Bytes(store.Download(Session(context), id, password, fileVersionId), "application/octet-stream"));
            app.MapGet("/api/ZipFileDownload", (HttpContext context, string ids) =>
                Results.Bytes(store.DownloadZip(Session(context), ids.Split(',')), "application/zip"));

            app.MapPost("/api/FileUpload", async context => await WriteJsonAsync(context, store.RequestUploads(Session(context), await ReadJsonAsync<List<UploadRequest>>(context))));
            app.MapPut("/api/FileUpload", async (HttpContext context, string id, string uploadIdentifier, long index, bool complete) =>
            {
                var chunk = new MemoryStream();
                await context.Request.Body.CopyToAsync(chunk);
                store.UploadChunk(Session(context), id, uploadIdentifier, index, complete, chunk.ToArray());
            });
            app.MapDelete("/api/FileUpload", (HttpContext context, string id, string uploadIdentifier) => store.AbandonUpload(Session(context), id, uploadIdentifier));

            app.MapPost("/api/NodePermissionBatch/Query", async context => await WriteJsonAsync(context, Batch(await ReadJsonAsync<List<BatchItem<long>>>(context), i => store.GetPermissions(Session(context), i))));
            app.MapPost("/api/NodePermissionBatch/Create", async context => await WriteJsonAsync(context, Batch(await ReadJsonAsync<List<BatchItem<Permission>>>(context), i => new[] { store.AddPermission(Session(context), i) })));
            app.MapPost("/api/RoleBatch/Query", async context => await WriteJsonAsync(context, (await ReadJsonAsync<List<BatchItem<Role>>>(context)).Select(i => store.FindRole(Session(context), i.BatchObject)).Where(i => i != null)));
            app.MapPost("/api/RoleBatch/Add", async context => await WriteJsonAsync(context, Batch(await ReadJsonAsync<List<BatchItem<Role>>>(context), i => new[] { store.AddRole(Session(context), i) })));
            app.MapGet("/api/Role/{id}", (HttpContext context, long id) => WriteJsonAsync(context, store.GetRole(Session(context), id)));
            app.MapGet("/api/Role", (HttpContext context, int accountId, string roleTypes) =>
                WriteJsonAsync(context, store.QueryRoles(Session(context), accountId, roleTypes.Split(',').Select(i => (RoleEnum)int.Parse(i)))));
            app.MapPost("/api/Role", async context => await WriteJsonAsync(context, store.AddRole(Session(context), await ReadJsonAsync<Role>(context))));

            return app;
        }

        public static AccountStore Store(this WebApplication app) => (AccountStore)((IApplicationBuilder)app).Properties["store"];

        private static Session Session(HttpContext context) => (Session)context.Items[SESSION_KEY];

        /// <summary>
        /// One response per result of each item, under that item's ClientIdentifier; an item that
        /// fails gets one response with its error.
        /// </summary>
        private static List<BatchItemResponse<TOut>> Batch<TIn, TOut>(List<BatchItem<TIn>> items, Func<TIn, IEnumerable<TOut>> operation)
        {
            var responses = new List<BatchItemResponse<TOut>>();
            foreach (var item in items)
            {
                try
                {
                    responses.AddRange(operation(item.BatchObject).Select(i => new BatchItemResponse<TOut> { BatchObject = i, ClientIdentifier = item.ClientIdentifier }));
                }
                catch (ApiException e)
                {
                    responses.Add(new BatchItemResponse<TOut> { ClientIdentifier = item.ClientIdentifier, Error = new UtopiaError(ExceptionTypeEnum.General, null, e.Message) });
                }
            }
            return responses;
        }

        /// <summary>
        /// The client id and secret from the Basic header, or else from the form.
        /// </summary>
        private static (string, string) ReadClient(string authorization, IFormCollection form)
        {
            if (authorization.StartsWith("Basic "))
            {
                var parts = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(':', 2);
                return (parts[0], parts.Length > 1 ? parts[1] : null);
            }
            return (form["client_id"], form["client_secret"]);
        }

        private static async Task<T> ReadJsonAsync<T>(HttpContext context)
        {
            using (var reader = new StreamReader(context.Request.Body))
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }
        }

        private static Task WriteJsonAsync(HttpContext context, object value, int statusCode = 200)
        {
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "application/json";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }
    }
}

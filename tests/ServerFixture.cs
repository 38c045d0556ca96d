/*
 * Hosts the real server program in memory for tests, pointing each fixture instance at its own
 * SQLite file in the temp folder. Tests seed and read that database directly through scoped
 * AppDbContext instances. They call the server through code-first gRPC clients whose requests pass
 * through SignInHandler, which adds the user and culture headers. Disposing stops the host,
 * releases pooled connections and deletes the file.
 */
using Grpc.Net.Client;
using mellevan.web.shared.repository;
using mellevan.web.shared.stubs;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using ProtoBuf.Grpc.Client;

namespace mellevan.web.shared.contracts.Tests;

/// <summary>
/// The real server on a test host, with a database file of its own; clients call it over gRPC.
/// </summary>
public class ServerFixture : WebApplicationFactory<Program>
{
    /// <summary>
    /// A new file name per fixture instance, so separate fixtures never share a database.
    /// </summary>
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"mellevan-tests-{Guid.NewGuid():N}.db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // Replaces the "App" connection string before the host starts, so the server and the
        // contexts used by Seed and Query all open this file.
        builder.UseSetting("ConnectionStrings:App", $"Data Source={_databasePath}");
    }

    /// <summary>
    /// A client of the contract, signed in as the web user (anonymous when none is given).
    /// </summary>
    public T Client<T>(Guid? webUserId = null, string culture = null) where T : class
    {
        var handler = new SignInHandler(webUserId, culture) { InnerHandler = Server.CreateHandler() };
        var channel = GrpcChannel.ForAddress(Server.BaseAddress, new GrpcChannelOptions { HttpHandler = handler });
        return channel.CreateGrpcService<T>();
    }

    public void Seed(params object[] rows)
    {
        // A new scope per call gives a fresh context, so entities tracked by one Seed are not
        // carried into the next.
        using var scope = Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        // AddRange takes entities of mixed types, so one call can seed users, groups and their
        // links, committed together by one SaveChanges.
        context.AddRange(rows);
        context.SaveChanges();
    }

    public TResult Query<TResult>(Func<AppDbContext, TResult> query)
    {
        // The context is disposed when this method returns, so the delegate must materialize its
        // result (for example with ToArray) before returning it.
        using var scope = Services.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<AppDbContext>());
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Pooled SQLite connections can keep the file open, which could make the delete that
        // follows fail.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(_databasePath);
    }

    private class SignInHandler(Guid? webUserId, string culture) : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // With no user id, no header is added and the call goes out anonymous.
            if (webUserId.HasValue) request.Headers.Add(HeaderAuthenticationHandler.WebUserIdHeader, webUserId.ToString());
            if (culture != null) request.Headers.Add(HeaderAuthenticationHandler.CultureHeader, culture);
            return base.SendAsync(request, cancellationToken);
        }
    }
}

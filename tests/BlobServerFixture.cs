/*
 * Extends the test server with an in-memory Azurite blob emulator. The constructor picks a free
 * loopback port, starts the emulator from the nearest stubs/node_modules above the test output,
 * and waits until it accepts connections. It then builds the connection string that
 * ConfigureWebHost gives the app as ConnectionStrings:Blob.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Azure.Storage.Blobs;
using Microsoft.AspNetCore.Hosting;

namespace mellevan.web.shared.contracts.Tests;

/// <summary>
/// The server with blob storage: Azurite from stubs/ (installed by 'npm ci --prefix stubs') on a
/// free port, in memory, for as long as the fixture lives.
/// </summary>
public class BlobServerFixture : ServerFixture
{
    private readonly Process _azurite;

    public BlobServerFixture()
    {
        // Binding port 0 lets the OS choose an unused port; the listener is stopped so the
        // emulator can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var stubs = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(stubs.FullName, "stubs", "node_modules"))) stubs = stubs.Parent ?? throw new InvalidOperationException("Run 'npm ci --prefix stubs' first.");
        _azurite = Process.Start(new ProcessStartInfo(Path.Combine(stubs.FullName, "stubs", "node_modules", ".bin", "azurite-blob"),
            $"--blobHost 127.0.0.1 --blobPort {port} --inMemoryPersistence --disableTelemetry --skipApiVersionCheck") { RedirectStandardOutput = true });
        // Polls every 100 ms; after 300 attempts, about 30 seconds, it gives up with
        // TimeoutException.
        for (var attempt = 0; !Listening(port); attempt++)
        {
            if (attempt == 300) throw new TimeoutException("Azurite did not start.");
            Thread.Sleep(100);
        }

        // Azurite's well-known development account.
        BlobConnectionString = "DefaultEndpointsProtocol=http;AccountName=devstoreaccount1;AccountKey=Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==;"
            + $"BlobEndpoint=http://127.0.0.1:{port}/devstoreaccount1;";
    }

    public string BlobConnectionString { get; }

    /// <summary>
    /// A new client is built on each access.
    /// </summary>
    public BlobServiceClient BlobServiceClient => new(BlobConnectionString);

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        base.ConfigureWebHost(builder);
        builder.UseSetting("ConnectionStrings:Blob", BlobConnectionString);
    }

    private static bool Listening(int port)
    {
        try
        {
            using var client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Kill(true) stops the emulator along with any child processes it started.
        _azurite.Kill(true);
    }
}

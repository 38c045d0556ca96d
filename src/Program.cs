/*
 * Configures and starts the server. It registers the SQLite database context, one shared blob
 * client, the settings section, AutoMapper, header authentication and code-first gRPC. It then
 * scans this assembly once: the result is used to register classes under their conventionally
 * named interfaces and to expose each IServiceContract class as a gRPC endpoint. The database
 * schema is created before the server starts taking requests.
 */
using Azure.Storage.Blobs;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;
using ProtoBuf.Grpc.Server;
using mellevan.web.shared.contracts.Mapping;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Settings;
using mellevan.web.shared.repository;
using mellevan.web.shared.stubs;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddDbContext<AppDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("App")));
builder.Services.AddSingleton(new BlobServiceClient(builder.Configuration.GetConnectionString("Blob")));
builder.Services.Configure<ServerApplicationSettingsModel>(builder.Configuration.GetSection("ServerApplicationSettings"));
builder.Services.AddHttpContextAccessor();
builder.Services.AddAutoMapper(typeof(AppMappingProfile));
builder.Services.AddAuthentication(HeaderAuthenticationHandler.SchemeName)
    .AddScheme<AuthenticationSchemeOptions, HeaderAuthenticationHandler>(HeaderAuthenticationHandler.SchemeName, null);
builder.Services.AddCodeFirstGrpc();

// Repositories, units of work, the repository manager and the user services: each class is
// registered under the interface named after it (IXRepository for XRepository, and so on).
var types = typeof(Program).Assembly.GetTypes().Where(type => type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition).ToList();
foreach (var type in types)
{
    // Splitting on the backtick strips generic arity, so IXRepository`1 still matches class
    // XRepository; an interface with any other name is not registered for that class.
    foreach (var serviceInterface in type.GetInterfaces().Where(i => i.Name.Split('`')[0] == "I" + type.Name))
    {
        builder.Services.AddScoped(serviceInterface, type);
    }
}

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the schema only when the database is absent; it does not apply model
    // changes to an existing database.
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
}

app.UseAuthentication();

// MapGrpcService<T> has to be called by reflection because the service types are only known at
// runtime. The filter picks its overload that takes only the route builder.
var mapGrpcService = typeof(GrpcEndpointRouteBuilderExtensions).GetMethods()
    .First(method => method.Name == nameof(GrpcEndpointRouteBuilderExtensions.MapGrpcService) && method.GetParameters().Length == 1);
foreach (var serviceType in types.Where(type => typeof(IServiceContract).IsAssignableFrom(type)))
{
    mapGrpcService.MakeGenericMethod(serviceType).Invoke(null, new object[] { app });
}

app.Run();

public partial class Program;

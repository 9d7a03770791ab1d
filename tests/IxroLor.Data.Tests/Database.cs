using Microsoft.EntityFrameworkCore;
using Npgsql;
using Xunit;

namespace IxroLor.Data.Tests;

/// <summary>
/// Creates one throw-away database for the test run on the server that IXROLOR_CONNECTION names,
/// builds the schema through the project's context and drops the database at the end.
/// </summary>
public sealed class Database : IDisposable
{
    public const string DefaultConnection =
        "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=ixrolor";

    public string ConnectionString { get; }

    public Database()
    {
        var builder = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("IXROLOR_CONNECTION") ?? DefaultConnection);
        builder.Database = "ixrolor_test_" + Guid.NewGuid().ToString("N");
        ConnectionString = builder.ConnectionString;
        using var context = NewContext();
        context.Database.EnsureCreated();
    }

    public IxroLorContext NewContext() =>
        new(new DbContextOptionsBuilder().UseNpgsql(ConnectionString).Options);

    /// <summary>Saves the entities in one context and returns a fresh context to read them.</summary>
    public IxroLorContext Save(params object[] entities)
    {
        using (var context = NewContext())
        {
            context.AddRange(entities);
            context.SaveChanges();
        }
        return NewContext();
    }

    public void Dispose()
    {
        using var context = NewContext();
        context.Database.EnsureDeleted();
    }
}

[CollectionDefinition(nameof(Database))]
public class DatabaseCollection : ICollectionFixture<Database>
{
}

// Stand-in for the product's SQL Server database and its EF provider, which don't run here:
// SQLite's EF6 provider takes their place. EF finds this configuration because it sits in the
// context's assembly. The tables come from the embedded Schema.sql when the database has none,
// as CreateDatabaseIfNotExists does on SQL Server.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;

namespace Database
{
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite",
                (DbProviderServices) SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetDefaultConnectionFactory(new SQLiteConnectionFactory());
            SetDatabaseInitializer(new SchemaInitializer());
        }
    }

    public class SQLiteConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SQLiteConnection(nameOrConnectionString);
        }
    }

    /// <summary>
    /// Runs src/Schema.sql on a database that has no tables yet.
    /// </summary>
    public class SchemaInitializer : IDatabaseInitializer<TalvevoDb>
    {
        public void InitializeDatabase(TalvevoDb context)
        {
            var tables = context.Database.SqlQuery<long>("SELECT count(*) FROM sqlite_master WHERE type = 'table'").Single();
            if (tables > 0)
                return;
            using (var stream = typeof(TalvevoDb).Assembly.GetManifestResourceStream("Database.Schema.sql"))
            using (var reader = new StreamReader(stream))
            {
                context.Database.ExecuteSqlCommand(reader.ReadToEnd());
            }
        }
    }
}

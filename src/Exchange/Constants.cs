namespace Exchange
{
    public static class Constants
    {
        /// <summary>
        /// The SQLite file that stands in for the SQL Server database, in the working directory.
        /// </summary>
        public const string ConnectionStringV3 = "Data Source=talvevo.sqlite";
    }
}

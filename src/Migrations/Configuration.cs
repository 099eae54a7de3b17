/*
 * Configures Entity Framework migrations for the TalvevoDb context, with automatic migrations off
 * and an empty seed step.
 */
namespace Database.Migrations
{
    using Database;

    internal sealed class Configuration : System.Data.Entity.Migrations.DbMigrationsConfiguration<TalvevoDb>
    {
        public Configuration()
        {
            // Schema changes must come from explicit migration classes, not automatic model
            // comparison.
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(TalvevoDb context)
        {
        }
    }
}

// Stand-in for the EntityFramework.BulkInsert library, which no registry serves: it inserts the
// rows through the context and saves them at once, as the bulk copy would.
using System.Collections.Generic;
using System.Data.Entity;

namespace EntityFramework.BulkInsert.Extensions
{
    public static class BulkInsertExtension
    {
        public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
        {
            context.Set<T>().AddRange(entities);
            context.SaveChanges();
        }
    }
}

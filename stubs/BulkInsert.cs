// Stand-in for the EntityFramework.BulkInsert library, which no registry serves: it writes the
// rows' column values through a second context of the same type, so the given context does not
// track them and their navigation properties are not read, as the bulk copy would.
using System;
using System.Collections.Generic;
using System.Data.Entity;

namespace EntityFramework.BulkInsert.Extensions
{
    public static class BulkInsertExtension
    {
        public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
        {
            using (var bulk = (DbContext)Activator.CreateInstance(context.GetType()))
            {
                foreach (var entity in entities)
                {
                    var row = bulk.Set<T>().Add(bulk.Set<T>().Create());
                    foreach (var name in bulk.Entry(row).CurrentValues.PropertyNames)
                    {
                        var property = typeof(T).GetProperty(name);
                        property.SetValue(row, property.GetValue(entity));
                    }
                }
                bulk.SaveChanges();
            }
        }
    }
}

/*
 * Entity with only its key; no other column is mapped.
 */
using System.ComponentModel.DataAnnotations;

namespace Database
{
    public class TblVideo360Container
    {
        [Key] public int Id { get; set; }
    }
}

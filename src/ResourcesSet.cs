/*
 * Describes a named set of resources that belongs to one accounting unit. It links many users,
 * user groups and geofences, and holds two boolean flags stored with the set.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data
{
    public class ResourcesSet
    {
        public int Id { get; set; }
        [Required]
        [Column(TypeName = "citext")]
        public string Name { get; set; }
        public string Description { get; set; }
        public int AccountingUnitId { get; set; }
        public bool AddNewObjectsRead { get; set; }
        public bool AddNewUsers { get; set; }

        public virtual AccountingUnit AccountingUnit { get; set; }
        /// <summary>
        /// Each collection starts as an empty HashSet, so items can be added to a new set before
        /// anything is loaded from the database.
        /// </summary>
        public virtual ICollection<AspNetUser> Users { get; set; } = new HashSet<AspNetUser>();
        public virtual ICollection<UserGroup> UserGroups { get; set; } = new HashSet<UserGroup>();
        public virtual ICollection<Geofence> Geofences { get; set; } = new HashSet<Geofence>();
    }
}

/*
 * The Entity Framework Core context that maps the entities onto PostgreSQL. The attributes on the
 * classes give tables, columns, comments and types; OnModelCreating adds what they cannot say:
 * the citext extension, the owned detector settings, composite keys, relations on the ids that
 * the classes declare, the join tables of the many-to-many lists and database defaults for the
 * generated timestamps.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace IxroLor.Data;

/// <summary>
/// Each instance tracks its own changes, so the example and the tests create a new context for each
/// save and each read.
/// </summary>
public class IxroLorContext : DbContext
{
    /// <summary>
    /// Takes non-generic DbContextOptions, so callers can pass options built with a plain
    /// DbContextOptionsBuilder and UseNpgsql.
    /// </summary>
    public IxroLorContext(DbContextOptions options) : base(options)
    {
    }

    public DbSet<AccountingUnit> AccountingUnits { get; set; }
    public DbSet<AspNetUser> AspNetUsers { get; set; }
    public DbSet<Geofence> Geofences { get; set; }
    /// <summary>
    /// Units are exposed as Objects, the same table that the owned DrainDetectorSettings columns
    /// map to.
    /// </summary>
    public DbSet<Unit> Objects { get; set; }
    public DbSet<CustomField> CustomFields { get; set; }
    public DbSet<Sensor> Sensors { get; set; }
    public DbSet<SensorsFunctionItem> SensorsFunctionItems { get; set; }
    public DbSet<ObjectsSensorsSchema> ObjectsSensorsSchemas { get; set; }
    public DbSet<Trigger> Triggers { get; set; }
    public DbSet<TriggerAction> TriggerActions { get; set; }
    public DbSet<TriggerObject> TriggerObjects { get; set; }
    public DbSet<ObjectPermission> ObjectPermissions { get; set; }
    public DbSet<UserGroup> UserGroups { get; set; }
    public DbSet<UserLocator> UserLocators { get; set; }
    public DbSet<ResourcesSet> ResourcesSets { get; set; }
    public DbSet<PrivateObjectsGroup> PrivateObjectsGroups { get; set; }
    /// <summary>
    /// Exposing the join entity lets code query the object–private group rows directly.
    /// </summary>
    public DbSet<ObjectPrivateObjectsGroup> ObjectPrivateObjectsGroup { get; set; }
    public DbSet<PrivateGeofencesGroup> PrivateGeofencesGroups { get; set; }
    public DbSet<SharedObjectsGroup> SharedObjectsGroups { get; set; }
    public DbSet<SharedGeofencesGroup> SharedGeofencesGroups { get; set; }
    public DbSet<IButtonKey> IButtonKeys { get; set; }
    public DbSet<IButtonKeyGroup> IButtonKeyGroups { get; set; }
    public DbSet<Repeater> Repeaters { get; set; }
    public DbSet<ObjectInRepeater> ObjectInRepeaters { get; set; }
    public DbSet<RepeaterTask> RepeaterTasks { get; set; }
    public DbSet<RepeaterTaskDetail> RepeaterTaskDetails { get; set; }
    public DbSet<RepeaterLog> RepeaterLogs { get; set; }
    public DbSet<TrackerCommandTaskTemplate> TrackerCommandTaskTemplates { get; set; }
    public DbSet<TrackerCommandTaskEvent> TrackerCommandTaskEvents { get; set; }
    public DbSet<TrackerCommandTask> TrackerCommandTasks { get; set; }
    public DbSet<ReportSchedule> ReportSchedules { get; set; }
    public DbSet<ReportTask> ReportTasks { get; set; }
    public DbSet<ReportDetail> ReportDetails { get; set; }
    public DbSet<ReportSettings> ReportSettings { get; set; }
    public DbSet<ReportGroups> ReportGroups { get; set; }
    public DbSet<ReportDataset> ReportDatasets { get; set; }
    public DbSet<ObjectIcon> ObjectIcons { get; set; }
    public DbSet<ObjectIconTag> ObjectIconTags { get; set; }
    public DbSet<MapApiKey> MapApiKeys { get; set; }
    public DbSet<ProtocolType> ProtocolTypes { get; set; }
    public DbSet<ProtocolDataType> ProtocolDataTypes { get; set; }
    public DbSet<ProtocolSettings> ProtocolSettings { get; set; }
    public DbSet<HarviApp> HarviApps { get; set; }
    public DbSet<SensorHistory> SensorHistory { get; set; }
    public DbSet<SensorTypeColor> SensorTypeColors { get; set; }
    public DbSet<ObjectLog> ObjectLogs { get; set; }
    public DbSet<SensorLog> SensorLogs { get; set; }
    public DbSet<UserActivityLog> UserActivityLogs { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Registers the citext extension so that EnsureCreated installs it before it creates the
        // tables; raw SQL can then cast to citext for comparisons that ignore case.
        modelBuilder.HasPostgresExtension("citext");
        // SensorsFunctionItem carries its own nested configuration class, which is applied here.
        modelBuilder.ApplyConfiguration(new SensorsFunctionItem.SensorsFunctionItemConfiguration());

        modelBuilder.Entity<Unit>(unit =>
        {
            // Owned settings share the Objects table as RideDetectorSettings_* and
            // DrainDetectorSettings_* columns.
            unit.OwnsOne(x => x.RideDetectorSettings);
            // A required owned navigation is always created when the unit is loaded and its
            // columns are not nullable; an optional one would load as null if all of its columns
            // were null.
            unit.Navigation(x => x.RideDetectorSettings).IsRequired();
            unit.OwnsOne(x => x.DrainDetectorSettings);
            unit.Navigation(x => x.DrainDetectorSettings).IsRequired();
            // Custom fields have no navigation back to the unit, so the foreign key ObjectId is
            // named explicitly.
            unit.HasMany(x => x.CustomFields).WithOne().HasForeignKey(x => x.ObjectId);
            // The many-to-many uses the explicit ObjectPrivateObjectsGroup entity; its key is the
            // pair of ids, so the same object cannot be in the same group twice.
            unit.HasMany(x => x.PrivateGroups).WithMany(x => x.Objects)
                .UsingEntity<ObjectPrivateObjectsGroup>(
                    r => r.HasOne<PrivateObjectsGroup>().WithMany().HasForeignKey(x => x.PrivateGroupsId),
                    l => l.HasOne<Unit>().WithMany().HasForeignKey(x => x.ObjectsId),
                    j => j.HasKey(x => new { x.ObjectsId, x.PrivateGroupsId }));
        });

        // Composite keys: a second row with the same pair of values breaks the primary key.
        modelBuilder.Entity<TriggerObject>().HasKey(x => new { x.TriggerId, x.ObjectId });
        modelBuilder.Entity<ObjectInRepeater>().HasKey(x => new { x.RepeaterId, x.ObjectId });
        modelBuilder.Entity<UserLocator>().HasKey(x => new { x.UserId, x.LocatorId });
        modelBuilder.Entity<ProtocolDataType>().HasKey(x => new { x.ProtocolId, x.SensorName });
        // Protocol settings are keyed by Name, so each name can appear only once.
        modelBuilder.Entity<ProtocolSettings>().HasKey(x => x.Name);
        modelBuilder.Entity<SensorTypeColor>().HasKey(x => new { x.AccountingUnitId, x.SensorType });

        // HasForeignKey with the generic argument makes ObjectsSensorsSchema the dependent side,
        // so each unit has at most one schema.
        modelBuilder.Entity<ObjectsSensorsSchema>().HasOne(x => x.Object).WithOne()
            .HasForeignKey<ObjectsSensorsSchema>(x => x.ObjectId);
        // The navigation is named Unit but the foreign key is ObjectId, which EF Core's naming
        // convention would not pair with it; without this line it would add a separate shadow key
        // column.
        modelBuilder.Entity<ReportDetail>().HasOne(x => x.Unit).WithMany().HasForeignKey(x => x.ObjectId);
        modelBuilder.Entity<TrackerCommandTask>().HasOne(x => x.Unit).WithMany().HasForeignKey(x => x.ObjectId);
        // Tasks have no navigation back to their event, so the foreign key is named here.
        modelBuilder.Entity<TrackerCommandTaskEvent>().HasMany(x => x.Tasks).WithOne()
            .HasForeignKey(x => x.TaskEventId);
        // ObjectGroupId does not follow the naming convention for the SharedObjectsGroup
        // navigation, so it is mapped explicitly.
        modelBuilder.Entity<ObjectPermission>().HasOne(x => x.SharedObjectsGroup)
            .WithMany(x => x.ObjectPermissions).HasForeignKey(x => x.ObjectGroupId);

        // These lists have no inverse navigation, so EF Core creates a join table for each one
        // with shadow key columns.
        modelBuilder.Entity<UserGroup>().HasMany(x => x.Users).WithMany();
        modelBuilder.Entity<ResourcesSet>().HasMany(x => x.Users).WithMany();
        modelBuilder.Entity<ResourcesSet>().HasMany(x => x.Geofences).WithMany();
        modelBuilder.Entity<PrivateGeofencesGroup>().HasMany(x => x.Geofences).WithMany();
        modelBuilder.Entity<SharedGeofencesGroup>().HasMany(x => x.Geofences).WithMany();

        // Timestamps marked [DatabaseGenerated(Identity)] that are neither keys nor nullable get
        // their value from the database on insert.
        foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(x => x.GetProperties()))
        {
            // The check runs after all the mappings above, so it covers every entity type. A
            // non-nullable DateTime CreateDate marked as generated on add gets the default; a
            // nullable DeleteDate or a key does not. Without a default, an unset value of this
            // kind would get no value from the database on insert.
            if (property.ValueGenerated == ValueGenerated.OnAdd && !property.IsKey() && !property.IsNullable
                && (property.ClrType == typeof(DateTime) || property.ClrType == typeof(DateTimeOffset)))
            {
                // PostgreSQL's now() returns the time at which the transaction started, so rows
                // inserted by one SaveChanges share the same timestamp.
                property.SetDefaultValueSql("now()");
            }
        }
    }
}

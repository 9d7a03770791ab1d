/*
 * Checks that the schema built from the model has what the mapping promises. The checks cover the
 * citext extension, a CLR property behind every foreign key, column types and defaults in the
 * public and log schemas, table and column comments, and the column order of composite keys. Each
 * catalog query returns one string per row, so each check is a single Contains on a flat list.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IxroLor.Data.Tests;

[Collection(nameof(Database))]
public class SchemaTests(Database db)
{
    /// <summary>
    /// EF Core maps a scalar SqlQueryRaw result from a column named Value, which is why every query
    /// below aliases its output that way.
    /// </summary>
    private List<string> Query(IxroLorContext context, string sql) =>
        context.Database.SqlQueryRaw<string>(sql).ToList();

    [Fact]
    public void EnsureCreatedBuildsTheWholeSchema()
    {
        using var context = db.NewContext();
        Assert.Contains("citext", Query(context, "select extname as \"Value\" from pg_extension"));
        // An empty list means every foreign key column on a non-owned entity is a real CLR
        // property rather than a shadow one.
        Assert.Empty(context.Model.GetEntityTypes().Where(e => !e.IsOwned()).SelectMany(e => e.GetForeignKeys())
            .SelectMany(fk => fk.Properties).Where(p => p.IsShadowProperty()).Select(p => p.Name));

        // Each row reads schema.table.column:type:default, with an empty default for none. So
        // "public.Objects.Name:citext:" means a citext column with no default, and the
        // Objects.CreateDate row must carry now().
        var columns = Query(context, """
            select table_schema || '.' || table_name || '.' || column_name || ':' || udt_name
                || ':' || coalesce(column_default, '') as "Value"
            from information_schema.columns where table_schema in ('public', 'log')
            """);
        Assert.Contains("public.Objects.Name:citext:", columns);
        Assert.Contains("public.Objects.RideDetectorSettings_MaxMessageTimeSeconds:int4:", columns);
        Assert.Contains("public.Objects.DrainDetectorSettings_DrainNorm:float8:", columns);
        Assert.Contains("public.Objects.CreateDate:timestamptz:now()", columns);
        Assert.Contains("public.Triggers.Settings:jsonb:", columns);
        Assert.Contains("public.protocol_types.settings:json:", columns);
        // Postgres names array types with a leading underscore, so _text is text[] and _int4 below
        // is int[].
        Assert.Contains("public.MapApiKeys.SubDomains:_text:", columns);
        Assert.Contains("public.TrackerCommandTaskTemplates.ObjectIds:_int4:", columns);
        Assert.Contains("public.TrackerCommandTaskTemplates.DeleteDate:timestamptz:", columns);
        Assert.Contains("log.UserActivity.Timestamp:timestamptz:now()", columns);
        Assert.Contains("public.ObjectTrigger.TriggersId:int4:", columns);

        Assert.Contains("Объект", Query(context,
            "select obj_description('\"Objects\"'::regclass, 'pg_class') as \"Value\""));
        // Argument 2 is the column's attribute number within Objects.
        Assert.Contains("Название", Query(context,
            "select col_description('\"Objects\"'::regclass, 2) as \"Value\""));

        // Columns are joined in ordinal_position order, so "TriggersId,ObjectsId" checks the key's
        // column order as well as its members. Grouping by constraint gives one row per
        // constraint.
        var keys = Query(context, """
            select tc.table_name || ':' || tc.constraint_type || ':' || string_agg(kcu.column_name, ',' order by kcu.ordinal_position) as "Value"
            from information_schema.table_constraints tc
            join information_schema.key_column_usage kcu on kcu.constraint_name = tc.constraint_name
            group by tc.table_name, tc.constraint_name, tc.constraint_type
            """);
        Assert.Contains("ObjectTrigger:PRIMARY KEY:TriggersId,ObjectsId", keys);
        Assert.Contains("SensorsFunctionItems:PRIMARY KEY:SensorId,X", keys);
        Assert.Contains("ObjectPrivateObjectsGroup:PRIMARY KEY:ObjectsId,PrivateGroupsId", keys);
        Assert.Contains("ObjectsSensorsSchemas:FOREIGN KEY:ObjectId", keys);
        Assert.Contains("ReportDetails:FOREIGN KEY:ObjectId", keys);
        Assert.Contains("TrackerCommandTasks:FOREIGN KEY:TaskEventId", keys);
        Assert.Contains("ObjectPermissions:FOREIGN KEY:ObjectGroupId", keys);
        Assert.Contains("CustomFields:FOREIGN KEY:ObjectId", keys);
    }
}

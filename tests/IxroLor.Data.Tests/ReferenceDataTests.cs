/*
 * Checks that reference data and logs are stored and read back: icons with tags, map keys,
 * protocol types and the rows that depend on them, sensor colours and schemas, object, sensor and
 * user-activity logs, and a raw SQL query whose rows are read into a TempTable type. Rows that
 * need an id generated for another row are added in a second SaveChanges on the context that Save
 * returns, after the first insert has filled in that id. The log timestamps are expected to come
 * from the database.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IxroLor.Data.Tests;

[Collection(nameof(Database))]
public class ReferenceDataTests(Database db)
{
    [Fact]
    public void IconsWithTagsAndMapKeysAreStored()
    {
        var owner = Sample.Owner();
        // The assertions expect an icon with X 3 and Y 1 to read back with XCoord 192 and YCoord
        // 64, and an icon with no AccountingUnit to count as common.
        var common = new ObjectIcon { Name = "bus", X = 3, Y = 1, Image = [1], Tags = { new ObjectIconTag { Text = "public" } } };
        // An icon that belongs to an accounting unit is not common, and its IconFile is "au"
        // followed by the owner's id.
        var own = new ObjectIcon { Name = "van", Image = [1], AccountingUnit = owner };
        // SubDomains is a string array that is expected to read back in the same order.
        var key = new MapApiKey { Name = "Tiles", Url = "http://localhost/{z}/{x}/{y}.png", SubDomains = ["a", "b"], AccountingUnit = owner };
        using var context = db.Save(common, own, key);

        var readCommon = context.ObjectIcons.Include(x => x.Tags).Single(x => x.Id == common.Id);
        Assert.Equal("public", readCommon.Tags.Single().Text);
        Assert.Equal((192, 64), (readCommon.XCoord, readCommon.YCoord));
        Assert.True(readCommon.IsCommon);
        Assert.Equal("common", readCommon.IconFile);
        var readOwn = context.ObjectIcons.Single(x => x.Id == own.Id);
        Assert.False(readOwn.IsCommon);
        Assert.Equal($"au{owner.Id}", readOwn.IconFile);
        Assert.Equal(["a", "b"], context.MapApiKeys.Single(x => x.Id == key.Id).SubDomains);
    }

    [Fact]
    public void ReferenceRowsAndLogsAreStored()
    {
        var unit = Sample.Unit();
        var user = Sample.User();
        var protocol = new ProtocolType { Name = "teltonika", Settings = """{"port": 5027}""", CreatedAt = DateTime.UtcNow };
        var objectLog = new ObjectLog
        {
            Operation = 'I', ObjectId = 1, Name = "Truck", UniqueId = "1", BatterySensor = "battery", GsmSignalSensor = "signal",
            CreateDate = DateTime.UtcNow, UpdateDate = DateTime.UtcNow, DrainDetectorSettings_DrainNorm = 9.5,
        };
        var sensorLog = new SensorLog { Operation = 'D', Name = "fuel", Expression = "x", Type = "fuel", Function = """[{"X": 1, "Y": 2}]""" };
        var activity = new UserActivityLog { User = user, ActivityType = UserActivityType.CreateTrack, Description = "track 1" };
        // The protocol and unit ids needed below exist only after this first save.
        using (var saved = db.Save(unit, protocol, objectLog, sensorLog, activity))
        {
            saved.AddRange(
                new ProtocolDataType { ProtocolId = protocol.Id, SensorName = "in1", DataType = "bool" },
                new ProtocolSettings { Name = "Teltonika", Port = 5027 },
                new HarviApp { Name = "receiver", TopicName = "messages", ProtocolId = protocol.Id, Settings = "{}", CreatedAt = DateTime.UtcNow },
                new SensorHistory { ProtocolId = protocol.Id, CreatedAt = DateTimeOffset.UtcNow, OldName = "in1", NewName = "ignition" },
                new SensorTypeColor { AccountingUnitId = unit.AccountingUnitId, SensorType = "fuel", Color = "#ff0000" },
                new ObjectsSensorsSchema { ObjectId = unit.Id, Schema = "[]" });
            saved.SaveChanges();
        }

        using var context = db.NewContext();
        Assert.Equal("bool", context.ProtocolDataTypes.Single(x => x.ProtocolId == protocol.Id && x.SensorName == "in1").DataType);
        // The setting is stored as "Teltonika" but looked up here as "teltonika".
        Assert.Equal(5027, context.ProtocolSettings.Single(x => x.Name == "teltonika").Port);
        Assert.Equal("messages", context.HarviApps.Single(x => x.ProtocolId == protocol.Id).TopicName);
        Assert.Equal("ignition", context.SensorHistory.Single(x => x.ProtocolId == protocol.Id).NewName);
        Assert.Equal("#ff0000", context.SensorTypeColors.Single(x => x.AccountingUnitId == unit.AccountingUnitId).Color);
        Assert.Equal(unit.Name, context.ObjectsSensorsSchemas.Include(x => x.Object).Single(x => x.ObjectId == unit.Id).Object.Name);
        var readObjectLog = context.ObjectLogs.Single(x => x.Id == objectLog.Id);
        // Only the flattened column copy of the drain norm is set on the log row, and it reads
        // back unchanged.
        Assert.Equal((9.5, 'I'), (readObjectLog.DrainDetectorSettings_DrainNorm, readObjectLog.Operation));
        Assert.NotEqual(default, readObjectLog.Timestamp);
        Assert.NotEqual(default, context.SensorLogs.Single(x => x.Id == sensorLog.Id).Timestamp);
        var readActivity = context.UserActivityLogs.Include(x => x.User).Single(x => x.Id == activity.Id);
        Assert.Equal((UserActivityType.CreateTrack, user.UserName), (readActivity.ActivityType, readActivity.User.UserName));
        Assert.NotEqual(default, readActivity.Timestamp);
    }

    [Fact]
    public void RawSqlIsProjectedOntoTempTable()
    {
        // The two names differ only in case.
        var first = Sample.Unit(name: "Projected");
        var second = Sample.Unit(name: "projected");
        using var context = db.Save(first, second);

        // Because the SQL is an interpolated string, SqlQuery sends name as a parameter instead of
        // pasting it into the text.
        var name = "PROJECTED";
        // Each row's "Id" column fills the Id of TempTable<int>. The ::citext cast makes the
        // comparison ignore case, so 'PROJECTED' matches both rows; the cast needs the citext
        // extension that the context registers.
        var ids = context.Database
            .SqlQuery<TempTable<int>>($"select \"Id\" from \"Objects\" where \"Name\" = {name}::citext")
            .Select(x => x.Id).ToList();
        // The SQL has no ORDER BY, so the ids are sorted before they are compared.
        Assert.Equal([first.Id, second.Id], ids.Order());
    }
}

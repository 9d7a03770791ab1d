/*
 * Round-trips sensors and their function points through the database. The tests check reading
 * through IObjectSensor, the two modes of Clone, and the key on function points. The xUnit
 * collection puts these tests with the other test classes that take the same Database, so they run
 * one at a time rather than in parallel.
 */
using IxroLor.Calculation.Abstractions;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Xunit;

namespace IxroLor.Data.Tests;

[Collection(nameof(Database))]
public class SensorTests(Database db)
{
    [Fact]
    public void LoadedSensorIsReadThroughObjectSensor()
    {
        var unit = Sample.Unit(name: "Tanker");
        unit.RideDetectorSettings.MaxMessageTimeSeconds = 600;
        var fuel = Sample.Sensor("fuel", (0, 0), (10, 25));
        unit.Sensors.Add(fuel);
        unit.Sensors.Add(Sample.Sensor("ignition"));

        using var context = db.Save(unit);
        // Loading Object and then its Sensors is what IObjectSensor reads from. ObjectName,
        // MaxMessageTimeSeconds (600 here) and ObjectSensors (both sensors, so 2) come from the
        // owning unit.
        IObjectSensor read = context.Sensors
            .Include(x => x.Function).Include(x => x.Object).ThenInclude(x => x.Sensors)
            .Single(x => x.Id == fuel.Id);

        Assert.Equal(25, read.Function.Single(x => x.X == 10).Y);
        Assert.Equal("Tanker", read.ObjectName);
        Assert.Equal(600, read.MaxMessageTimeSeconds);
        Assert.Equal(2, read.ObjectSensors.Count());
    }

    [Fact]
    public void CloneCopiesPointsAndZeroesIdsWhenAsked()
    {
        var unit = Sample.Unit();
        var sensor = Sample.Sensor("fuel", (1, 2));
        sensor.SaveLastValidValue = true;
        unit.Sensors.Add(sensor);
        using var context = db.Save(unit);

        var kept = sensor.Clone();
        Assert.Equal(sensor.Id, kept.Id);
        Assert.Same(unit, kept.Object);
        Assert.True(kept.SaveLastValidValue);

        // With false the clone drops Id, ObjectId and Object but keeps flags and copies each point
        // as a new instance.
        var copy = sensor.Clone(false);
        Assert.Equal(0, copy.Id);
        Assert.Equal(0, copy.ObjectId);
        Assert.Null(copy.Object);
        Assert.True(copy.SaveLastValidValue);
        Assert.Equal(2, copy.Function.Single().Y);
        Assert.NotSame(sensor.Function.Single(), copy.Function.Single());

        // The copy saves as a new sensor with its own point.
        copy.ObjectId = unit.Id;
        context.Sensors.Add(copy);
        context.SaveChanges();
        // A new context reads from the database, not from the first context's tracked entities.
        using var fresh = db.NewContext();
        Assert.Equal(2, fresh.Sensors.Include(x => x.Function).Single(x => x.Id == copy.Id).Function.Single().Y);
    }

    [Fact]
    public void SecondPointWithTheSameXIsRefused()
    {
        var unit = Sample.Unit();
        var sensor = Sample.Sensor("fuel", (1, 2));
        unit.Sensors.Add(sensor);
        using var context = db.Save(unit);

        // The key on SensorsFunctionItems is (SensorId, X), so a second row with X = 1 for the
        // same sensor breaks it. The interpolated sensor.Id is sent as a parameter.
        var error = Assert.Throws<PostgresException>(() => context.Database.ExecuteSql(
            $"insert into \"SensorsFunctionItems\" (\"SensorId\", \"X\", \"Y\") values ({sensor.Id}, 1, 3)"));
        Assert.Equal(PostgresErrorCodes.UniqueViolation, error.SqlState);
    }
}

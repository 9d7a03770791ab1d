/*
 * Builds unsaved entities with their required columns set, for the tests to save. Unit makes its
 * own owner when none is passed, so units that must share an owner have to be handed the same
 * instance.
 */
namespace IxroLor.Data.Tests;

/// <summary>New entities with the required columns filled, for the tests to save.</summary>
public static class Sample
{
    public static AccountingUnit Owner() => new() { Name = "Fleet" };

    public static Unit Unit(AccountingUnit owner = null, string name = "Truck 1") => new()
    {
        Name = name,
        UniqueId = Guid.NewGuid().ToString("N"),
        AccountingUnit = owner ?? Owner(),
        Icon = new ObjectIcon { Name = "car", X = 1, Y = 2, Image = [1, 2, 3] },
    };

    public static Sensor Sensor(string name, params (float X, float Y)[] points)
    {
        var sensor = new Sensor { Name = name, Expression = "in1", CreatedAt = DateTimeOffset.UtcNow };
        foreach (var (x, y) in points)
        {
            sensor.Function.Add(new SensorsFunctionItem { X = x, Y = y });
        }
        return sensor;
    }

    public static AspNetUser User(string name = "driver") => new() { UserName = name };
}

using IxroLor.Calculation.Abstractions;
using IxroLor.Data;
using Xunit;

namespace IxroLor.Data.Tests;

public class SensorTests
{
    [Fact]
    public void ReadThroughObjectSensorGivesPointsAndObjectValues()
    {
        var unit = new Unit { Name = "Truck" };
        var sensor = new Sensor { Name = "fuel", Expression = "x", Object = unit };
        sensor.Function.Add(new SensorsFunctionItem { X = 1, Y = 10 });
        unit.Sensors.Add(sensor);

        IObjectSensor read = sensor;
        Assert.Equal(10, Assert.Single(read.Function).Y);
        Assert.Equal("Truck", read.ObjectName);
        Assert.Equal(1800, read.MaxMessageTimeSeconds);
        Assert.Same(sensor, Assert.Single(read.ObjectSensors));
    }
}

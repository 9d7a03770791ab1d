/*
 * A sensor as the calculation reads it: its function points, its object's name and message-time
 * limit, and the other sensors of the same object.
 */
namespace IxroLor.Calculation.Abstractions;

public interface IObjectSensor
{
    IEnumerable<ISensorsFunctionItem> Function { get; }

    string ObjectName { get; }

    int MaxMessageTimeSeconds { get; }

    IEnumerable<IObjectSensor> ObjectSensors { get; }
}

/*
 * One X/Y point of a sensor's function as the calculation reads it.
 */
namespace IxroLor.Calculation.Abstractions;

public interface ISensorsFunctionItem
{
    float X { get; }

    float Y { get; }
}

/*
 * Stores one X/Y point of a sensor's function, owned by a sensor through SensorId. The nested
 * configuration gives the point a composite key of SensorId and X, so one sensor can have at most
 * one point for each X value. Clone copies the point and clears SensorId when copyIds is false.
 */
using System.Linq.Expressions;
using IxroLor.Calculation.Abstractions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace IxroLor.Data;

public class SensorsFunctionItem : ISensorsFunctionItem
{
    // Set by Dbcontext, do not change value unless inserting into table manually
    internal int SensorId { get; set; }
    public float X { get; set; }
    public float Y { get; set; }
    public SensorsFunctionItem Clone(bool copyIds = true)
    {
        return new SensorsFunctionItem
        {
            SensorId = copyIds ? SensorId : 0,
            X = X,
            Y = Y
        };
    }
    /// <summary>
    /// This class applies the key and mapping that attributes cannot give the internal SensorId.
    /// </summary>
    internal class SensorsFunctionItemConfiguration : IEntityTypeConfiguration<SensorsFunctionItem>
    {
        public void Configure(EntityTypeBuilder<SensorsFunctionItem> builder)
        {
            // SensorId is internal, and EF Core maps only public properties by convention, so this
            // call is needed to map it.
            builder.Property(x => x.SensorId);
            // Inserting a second point with the same SensorId and X breaks this key. Float X
            // values that differ even slightly count as distinct.
            builder.HasKey(x => new { x.SensorId, x.X });
        }
    }
}

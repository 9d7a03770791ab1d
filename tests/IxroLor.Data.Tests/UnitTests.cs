/*
 * Tests the unit entity. One test saves and reloads a unit with its owned detector settings, icon,
 * custom fields and sensors. The others check, without the database, how CheckValidField reads its
 * custom field and how IsDeleted compares DeleteDate with the current time.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IxroLor.Data.Tests;

[Collection(nameof(Database))]
public class UnitTests(Database db)
{
    [Fact]
    public void UnitIsStoredAndLoadedWithItsParts()
    {
        var unit = Sample.Unit();
        unit.RideDetectorSettings.MinSpeed = 5;
        unit.RideDetectorSettings.MaxAltitude = 900;
        unit.DrainDetectorSettings.DrainNorm = 12.5;
        unit.DrainDetectorSettings.UseRideDetector = true;
        unit.CustomFields.Add(new CustomField { Name = "CheckValidField", Value = "True" });
        unit.Sensors.Add(Sample.Sensor("fuel", (0, 0), (100, 60)));

        using var context = db.Save(unit);
        var read = context.Objects
            .Include(x => x.AccountingUnit).Include(x => x.Icon).Include(x => x.CustomFields)
            .Include(x => x.Sensors).ThenInclude(x => x.Function)
            .Single(x => x.Id == unit.Id);

        Assert.Equal("Fleet", read.AccountingUnit.Name);
        Assert.Equal("car", read.Icon.Name);
        Assert.Equal(5, read.RideDetectorSettings.MinSpeed);
        Assert.Equal(900, read.RideDetectorSettings.MaxAltitude);
        Assert.Equal(12.5, read.DrainDetectorSettings.DrainNorm);
        Assert.True(read.DrainDetectorSettings.UseRideDetector);
        Assert.True(read.CheckValidField);
        Assert.False(read.IsDeleted());
        // The unit sets no CreateDate, so a non-default value here comes from the column's now()
        // default.
        Assert.NotEqual(default, read.CreateDate);
        // Sorting by X descending puts (100, 60) before (0, 0), which gives Y values 60 then 0.
        Assert.Equal([60f, 0f], read.Sensors.Single().Function.OrderByDescending(x => x.X).Select(x => x.Y));
        // Name is citext, so "TRUCK 1" matches the stored "Truck 1". The Id check keeps other
        // saved units out of the count.
        Assert.Equal(1, context.Objects.Count(x => x.Name == "TRUCK 1" && x.Id == unit.Id));
    }

    [Theory]
    [InlineData(null, false)]
    [InlineData("  ", false)]
    [InlineData("True", true)]
    [InlineData(" false ", false)]
    public void CheckValidFieldReadsTheNamedCustomField(string value, bool expected)
    {
        var unit = Sample.Unit();
        unit.CustomFields.Add(new CustomField { Name = "Other", Value = "True" });
        // Null means no field at all, which reads as false. The "Other" field set to True is
        // ignored, and the lower-case name still matches.
        if (value != null)
        {
            unit.CustomFields.Add(new CustomField { Name = "checkvalidfield", Value = value });
        }

        Assert.Equal(expected, unit.CheckValidField);
    }

    [Fact]
    public void CheckValidFieldThrowsOnTextThatIsNoBoolean()
    {
        var unit = Sample.Unit();
        unit.CustomFields.Add(new CustomField { Name = "CheckValidField", Value = "yes" });

        // Text that is neither blank nor a boolean throws FormatException rather than reading as
        // false.
        Assert.Throws<FormatException>(() => unit.CheckValidField);
    }

    [Fact]
    public void IsDeletedOnlyOnceTheDeleteDateHasPassed()
    {
        var unit = Sample.Unit();
        Assert.False(unit.IsDeleted());
        // A null DeleteDate means not deleted. Only a past date counts, so the date an hour ahead
        // below reads as not deleted.
        unit.DeleteDate = DateTime.UtcNow.AddMinutes(-1);
        Assert.True(unit.IsDeleted());
        unit.DeleteDate = DateTime.UtcNow.AddHours(1);
        Assert.False(unit.IsDeleted());
    }
}

/*
 * The example start: creates the schema through the library's context on the server that
 * IXROLOR_CONNECTION names, stores a unit with sensors and custom fields and a trigger with an
 * e-mail action, reads them back and prints what it read.
 */
using IxroLor.Calculation.Abstractions;
using IxroLor.Data;
using IxroLor.Data.TriggerActions;
using IxroLor.Data.Triggers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

// If the variable is not set, the built-in connection string to a local server is used.
var connection = Environment.GetEnvironmentVariable("IXROLOR_CONNECTION")
    ?? "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=ixrolor";
// Both contexts below use the same options; each using block opens its own context.
var options = new DbContextOptionsBuilder().UseNpgsql(connection).Options;

// The generated ids are copied out of the first block, so the second context loads the rows by id
// from the database and not from tracked instances.
int unitId, triggerId;
using (var context = new IxroLorContext(options))
{
    // Creates the database and its tables from the model if they are missing; it does not change a
    // schema that already exists.
    context.Database.EnsureCreated();
    var owner = new AccountingUnit { Name = "Example fleet" };
    context.AspNetUsers.Add(new AspNetUser { UserName = "dispatcher" });
    // The unit is never added directly: it reaches the context through the trigger's Objects, and
    // it shares the owner with the trigger, so the owner is inserted once.
    var unit = new Unit
    {
        Name = "Truck 7", UniqueId = "356307042441013", AccountingUnit = owner,
        Icon = new ObjectIcon { Name = "truck", Image = [0] },
        CustomFields = { new CustomField { Name = "CheckValidField", Value = "true" } },
    };
    // The detector settings are written on the instances the unit already holds; the context marks
    // them required and stores them as columns of the unit's own row.
    unit.RideDetectorSettings.MinSpeed = 3;
    unit.DrainDetectorSettings.DrainVolume = 15;
    // The two points pair a raw X with a Y; they are printed below sorted by X as (0; 0), (4095;
    // 400).
    var fuel = new Sensor { Name = "Fuel", Expression = "adc1", Unit = "l", CreatedAt = DateTimeOffset.UtcNow };
    fuel.Function.Add(new SensorsFunctionItem { X = 0, Y = 0 });
    fuel.Function.Add(new SensorsFunctionItem { X = 4095, Y = 400 });
    unit.Sensors.Add(fuel);
    // Ignition has no function points, so its list prints as empty brackets.
    unit.Sensors.Add(new Sensor { Name = "Ignition", Expression = "in1", CreatedAt = DateTimeOffset.UtcNow });
    var trigger = new Trigger
    {
        Name = "Speeding", Type = TriggerType.Overspeed, AccountingUnit = owner,
        Settings = JsonConvert.SerializeObject(new OverspeedTriggerParameters { MinSpeed = 90, MinTimeSeconds = 30 }),
        Objects = { new TriggerObject { Object = unit } },
        Actions =
        {
            new TriggerAction
            {
                // This JSON is read back through SendEmailActionSettings.Parse and not through
                // JsonConvert.
                ActionType = TriggerActionType.SendEmail,
                Settings = JsonConvert.SerializeObject(new SendEmailActionSettings { Emails = ["fleet@example.org"], Subject = "Speeding" }),
            },
        },
    };
    context.Triggers.Add(trigger);
    // SaveChanges fills in the generated ids that are copied on the next line.
    context.SaveChanges();
    (unitId, triggerId) = (unit.Id, trigger.Id);
}

using (var context = new IxroLorContext(options))
{
    // Without these Includes the custom fields, sensors and their points would not be loaded in
    // this fresh context.
    var unit = context.Objects.Include(x => x.CustomFields)
        .Include(x => x.Sensors).ThenInclude(x => x.Function)
        .Single(x => x.Id == unitId);
    // CreateDate is never set here; the printed value is whatever the stored row holds.
    Console.WriteLine($"Unit {unit.Id} \"{unit.Name}\" ({unit.UniqueId}), created {unit.CreateDate:u}");
    Console.WriteLine($"  ride detector: min speed {unit.RideDetectorSettings.MinSpeed} km/h, " +
        $"max message time {unit.RideDetectorSettings.MaxMessageTimeSeconds} s");
    Console.WriteLine($"  drain detector: drain volume {unit.DrainDetectorSettings.DrainVolume}, " +
        $"fill volume {unit.DrainDetectorSettings.FillVolume}");
    // CheckValidField reads the custom fields, so it relies on the Include above.
    Console.WriteLine($"  CheckValidField: {unit.CheckValidField}");
    // Sorting by name prints Fuel before Ignition.
    foreach (var sensor in unit.Sensors.OrderBy(x => x.Name))
    {
        IObjectSensor read = sensor;
        var points = string.Join(", ", read.Function.OrderBy(x => x.X).Select(x => $"({x.X}; {x.Y})"));
        Console.WriteLine($"  sensor {sensor.Name} of \"{read.ObjectName}\": points [{points}], " +
            $"max message time {read.MaxMessageTimeSeconds} s, {read.ObjectSensors.Count()} sensors on the object");
    }

    // ThenInclude loads each linked unit, so their names can be printed below.
    var trigger = context.Triggers.Include(x => x.Actions).Include(x => x.Objects).ThenInclude(x => x.Object)
        .Single(x => x.Id == triggerId);
    // Reading back with the type that was serialized gives MinSpeed 90 and MinTimeSeconds 30.
    var settings = JsonConvert.DeserializeObject<OverspeedTriggerParameters>(trigger.Settings);
    Console.WriteLine($"Trigger {trigger.Id} \"{trigger.Name}\" ({trigger.Type}) on " +
        $"{string.Join(", ", trigger.Objects.Select(x => x.Object.Name))}: min speed {settings.MinSpeed} km/h " +
        $"for {settings.MinTimeSeconds} s");
    foreach (var action in trigger.Actions)
    {
        // Every action is parsed as e-mail settings; this trigger has only the one SendEmail
        // action.
        var email = SendEmailActionSettings.Parse(action.Settings);
        Console.WriteLine($"  action {action.ActionType}: to {string.Join(", ", email.Emails)}, subject \"{email.Subject}\"");
    }

    // The cast below expects the factory to return OverspeedTriggerEventParameters for
    // TriggerType.Overspeed.
    var eventParameters = TriggerEventParametersFactory.Create(trigger.Type);
    eventParameters.UnitId = unit.Id;
    eventParameters.UnitName = unit.Name;
    eventParameters.Speed = 97;
    eventParameters.Timestamp = DateTime.UtcNow;
    ((OverspeedTriggerEventParameters)eventParameters).MinSpeed = settings.MinSpeed;
    // Null event values print as the text "null".
    Console.WriteLine("  event values: " + string.Join(", ",
        eventParameters.GetEventParameters().Select(x => $"{x.Key}={x.Value ?? "null"}")));
}

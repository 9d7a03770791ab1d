/*
 * Tests the trigger model. SaveTrigger stores an overspeed trigger for two units under one owner,
 * plus any given actions, and reads it back with its owner, actions and units loaded. The tests
 * check that JSON settings parse into typed parameters, and what Clone copies and shares. They
 * also check that the parameter factory picks a class for each TriggerType and that each class
 * gives every placeholder its type's template names.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text.RegularExpressions;
using IxroLor.Data.TriggerActions;
using IxroLor.Data.Triggers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Xunit;

namespace IxroLor.Data.Tests;

[Collection(nameof(Database))]
public class TriggerTests(Database db)
{
    private Trigger SaveTrigger(params TriggerAction[] actions)
    {
        var owner = Sample.Owner();
        // The owner is set on the trigger and on both units, so saving creates a single accounting
        // unit. Settings is raw JSON checked later through OverspeedTriggerParameters.
        var trigger = new Trigger
        {
            Name = "Speeding",
            Type = TriggerType.Overspeed,
            AccountingUnit = owner,
            IsInstant = true,
            CreatedBy = "admin",
            CreatedAt = DateTimeOffset.UtcNow,
            Settings = """{"MinSpeed": 90.5, "MinTimeSeconds": 30, "TimeZone": "03:00:00", "Filters": {"MinAlt": 10}}""",
        };
        trigger.Objects.Add(new TriggerObject { Object = Sample.Unit(owner, "Bus") });
        trigger.Objects.Add(new TriggerObject { Object = Sample.Unit(owner, "Van") });
        foreach (var action in actions)
        {
            trigger.Actions.Add(action);
        }
        using var context = db.Save(trigger);
        // Single runs the query before the context is disposed at return, so the returned graph is
        // already loaded.
        return context.Triggers
            .Include(x => x.AccountingUnit).Include(x => x.Actions)
            .Include(x => x.Objects).ThenInclude(x => x.Object)
            .Single(x => x.Id == trigger.Id);
    }

    [Fact]
    public void TriggerIsStoredWithObjectsActionsAndSettings()
    {
        var read = SaveTrigger(new TriggerAction { ActionType = TriggerActionType.SendUI, Settings = "{}" });

        Assert.Equal(["Bus", "Van"], read.Objects.Select(x => x.Object.Name).Order());
        Assert.Equal(TriggerActionType.SendUI, read.Actions.Single().ActionType);
        // "03:00:00" becomes a three-hour TimeSpan, and the nested Filters object gives MinAlt =
        // 10.
        var settings = JsonConvert.DeserializeObject<OverspeedTriggerParameters>(read.Settings);
        Assert.Equal(90.5, settings.MinSpeed);
        Assert.Equal(30, settings.MinTimeSeconds);
        Assert.Equal(TimeSpan.FromHours(3), settings.TimeZone);
        Assert.Equal(10, settings.Filters.MinAlt);

        var clone = read.Clone();
        Assert.Equal((read.Id, read.Name, read.Type, read.Settings), (clone.Id, clone.Name, clone.Type, clone.Settings));
        Assert.Equal((true, "admin", read.CreatedAt), (clone.IsInstant, clone.CreatedBy, clone.CreatedAt));
        Assert.Same(read.AccountingUnit, clone.AccountingUnit);
        // Equal items but a separate collection. Clearing the clone's list leaves the read trigger
        // with its two units.
        Assert.Equal(read.Objects, clone.Objects);
        Assert.NotSame(read.Objects, clone.Objects);
        clone.Objects.Clear();
        Assert.Equal(2, read.Objects.Count);

        var action = read.Actions.Single();
        var actionClone = action.Clone();
        Assert.Equal((action.Id, action.TriggerId, action.ActionType, action.Settings),
            (actionClone.Id, actionClone.TriggerId, actionClone.ActionType, actionClone.Settings));
        // The action clone keeps a reference to the same trigger, not a copy of it.
        Assert.Same(read, actionClone.Trigger);
    }

    [Fact]
    public void ActionSettingsAreParsed()
    {
        var read = SaveTrigger(
            new TriggerAction
            {
                ActionType = TriggerActionType.SendEmail,
                Settings = """{"Emails": ["a@example.org", "b@example.org"], "Subject": "Alarm"}""",
            },
            new TriggerAction
            {
                ActionType = TriggerActionType.Webhook,
                Settings = """{"Url": "http://127.0.0.1/hook", "Method": "POST", "BodyMediaType": "application/json"}""",
            });

        var email = SendEmailActionSettings.Parse(read.Actions.Single(x => x.ActionType == TriggerActionType.SendEmail).Settings);
        Assert.Equal(["a@example.org", "b@example.org"], email.Emails);
        Assert.Equal("Alarm", email.Subject);
        // Keys absent from the JSON stay null after Parse, here Body for both settings types.
        Assert.Null(email.Body);

        var hook = WebhookActionSettings.Parse(read.Actions.Single(x => x.ActionType == TriggerActionType.Webhook).Settings);
        Assert.Equal("http://127.0.0.1/hook", hook.Url);
        Assert.Equal("POST", hook.Method);
        Assert.Equal("application/json", hook.BodyMediaType);
        Assert.Null(hook.Body);
    }

    [Fact]
    public void EventParametersGiveEveryValueThatTheTemplateNames()
    {
        foreach (var type in Enum.GetValues<TriggerType>())
        {
            // The Display description of each enum member is its message template. A placeholder
            // such as {ObjectName} needs a matching key in the dictionary the factory's parameters
            // return.
            var template = typeof(TriggerType).GetField(type.ToString()).GetCustomAttribute<DisplayAttribute>().Description;
            var values = TriggerEventParametersFactory.Create(type).GetEventParameters();
            foreach (Match name in Regex.Matches(template, @"\{(\w+)\}"))
            {
                Assert.True(values.ContainsKey(name.Groups[1].Value), $"{type} lacks {name.Value}");
            }
        }

        var parameters = TriggerEventParametersFactory.Create(TriggerType.ParkingGeofence);
        parameters.UnitName = "Bus";
        ((GeofenceTriggerEventParameters)parameters).GeofenceName = "Depot";
        var filled = parameters.GetEventParameters();
        Assert.Equal("Bus", filled["ObjectName"]);
        Assert.Equal("Depot", filled["GeofenceName"]);
    }

    [Theory]
    [InlineData(TriggerType.ParkingGeofence, typeof(GeofenceTriggerEventParameters))]
    [InlineData(TriggerType.OutOfGeofence, typeof(GeofenceTriggerEventParameters))]
    [InlineData(TriggerType.EnterGeofence, typeof(GeofenceTriggerEventParameters))]
    [InlineData(TriggerType.IsInGeofences, typeof(GeofenceTriggerEventParameters))]
    [InlineData(TriggerType.LostCoords, typeof(LostCoordsTriggerEventParameters))]
    [InlineData(TriggerType.TrackGap, typeof(TrackGapTriggerEventParameters))]
    [InlineData(TriggerType.ChangeState, typeof(ChangeStateTriggerEventParameters))]
    [InlineData(TriggerType.Overspeed, typeof(OverspeedTriggerEventParameters))]
    [InlineData(TriggerType.BinarySensorEvent, typeof(BinarySensorEventTriggerEventParameters))]
    [InlineData(TriggerType.Warning, typeof(TriggerEventParameters))]
    [InlineData(TriggerType.NoPower, typeof(TriggerEventParameters))]
    [InlineData((TriggerType)99, typeof(TriggerEventParameters))]
    public void FactoryPicksTheClassOfTheType(TriggerType type, Type expected)
    {
        // Assert.IsType needs the exact type, so a subclass where the base class is expected
        // fails.
        Assert.IsType(expected, TriggerEventParametersFactory.Create(type));
    }

    [Fact]
    public void ZeroCoordinateBecomesNullAndTrackGapGivesKilometres()
    {
        // A Lat of 0 is reported as null while Lon keeps its value. DistanceKm is Distance divided
        // by 1000, so 2500 gives 2.5, and Distance itself stays as a double.
        var parameters = new TrackGapTriggerEventParameters { Lat = 0, Lon = 37.6, Distance = 2500 };
        var values = parameters.GetEventParameters();

        Assert.Null(values["Lat"]);
        Assert.Equal(37.6, values["Lon"]);
        Assert.Equal(2.5, values["DistanceKm"]);
        Assert.Equal(2500d, values["Distance"]);
    }
}

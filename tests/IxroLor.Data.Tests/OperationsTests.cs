/*
 * Checks that the operational entities are stored and read back and that their Clone methods work:
 * iButton keys in groups, repeaters with their objects, tasks and log, tracker command templates,
 * events and tasks, and report schedules, tasks, details and datasets. Each test saves a graph
 * through Database.Save, reads it with a fresh context and compares the result with what was
 * written. Several tests also check values that the mapping fills in or leaves out, such as
 * timestamps the database generates and properties that are not stored.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IxroLor.Data.Tests;

[Collection(nameof(Database))]
public class OperationsTests(Database db)
{
    [Fact]
    public void KeysInGroupsAreStoredAndCloned()
    {
        var owner = Sample.Owner();
        // The keys are added only through group.Keys; saving the group inserts them along with it.
        var group = new IButtonKeyGroup { Name = "Drivers", AccountingUnit = owner };
        foreach (var name in new[] { "Anna", "Boris" })
        {
            group.Keys.Add(new IButtonKey { Name = name, DecimalKey = "255", HexadecimalKey = "FF", AccountingUnit = owner });
        }
        using var context = db.Save(group);

        var read = context.IButtonKeyGroups.Include(x => x.Keys).Single(x => x.Id == group.Id);
        Assert.Equal(["Anna", "Boris"], read.Keys.Select(x => x.Name).Order());
        var key = read.Keys.First();
        // Loading through Include sets each key's KeyGroup back to the loaded group instance.
        Assert.Same(read, key.KeyGroup);
        // The clone copies the key's scalar values and keeps the same KeyGroup reference, not a
        // copy of it.
        var keyClone = key.Clone();
        Assert.Equal((key.Id, key.Name, key.GroupId, key.DecimalKey), (keyClone.Id, keyClone.Name, keyClone.GroupId, keyClone.DecimalKey));
        Assert.Same(read, keyClone.KeyGroup);
        // The keys point back to their group; serializing the group must not loop.
        Assert.Contains("\"Boris\"", System.Text.Json.JsonSerializer.Serialize(read));

        // The group clone starts with equal keys but has a list of its own, so clearing the
        // original list leaves the clone with both keys.
        var groupClone = read.Clone();
        Assert.Equal(read.Keys, groupClone.Keys);
        read.Keys.Clear();
        Assert.Equal(2, groupClone.Keys.Count);
    }

    [Fact]
    public void RepeaterIsStoredWithLinksTasksAndLog()
    {
        var owner = Sample.Owner();
        var unit = Sample.Unit(owner);
        var repeater = new Repeater { Name = "Out", Protocol = "wialon", Server = "127.0.0.1:20332", AccountingUnit = owner };
        repeater.Objects.Add(new ObjectInRepeater { Object = unit, ObjectUniqueId = unit.UniqueId });
        var task = new RepeaterTask
        {
            Repeater = repeater, State = "Running", CreateDate = DateTime.UtcNow,
            PeriodBegin = DateTime.UtcNow.AddDays(-10), PeriodEnd = DateTime.UtcNow, FinishDate = DateTime.UtcNow,
        };
        // ObjectId is a plain number here; it is not linked to the saved unit.
        task.Details.Add(new RepeaterTaskDetail { ObjectId = 1, ProcessedDays = 3, TotalDays = 10 });
        // EditorName is set here, but it reads back as null, so the mapping does not store it.
        var log = new RepeaterLog { Operation = 'U', Name = "Out", Protocol = "wialon", Server = "x", EditorName = "anna" };
        using (var saved = db.Save(task))
        {
            // repeater.Id exists only after Save has inserted the task graph, so the log is added
            // in a second step.
            log.RepeaterId = repeater.Id;
            saved.Add(log);
            saved.SaveChanges();
        }

        using var context = db.NewContext();
        var read = context.Repeaters.Include(x => x.Objects).ThenInclude(x => x.Object).Single(x => x.Id == repeater.Id);
        Assert.Equal(unit.UniqueId, read.Objects.Single().Object.UniqueId);
        Assert.Equal(3, context.RepeaterTasks.Include(x => x.Details).Single(x => x.Id == task.Id).Details.Single().ProcessedDays);
        var readLog = context.RepeaterLogs.Single(x => x.Id == log.Id);
        Assert.Equal('U', readLog.Operation);
        // The log's Timestamp is not set here; its value comes from the database default on
        // insert.
        Assert.NotEqual(default, readLog.Timestamp);
        Assert.Null(readLog.EditorName);

        // The repeater clone copies its own columns, but leaves AccountingUnit null and Objects
        // empty even though the source has loaded objects.
        var clone = read.Clone();
        Assert.Equal((read.Id, read.Name, read.Server, read.AccountingUnitId), (clone.Id, clone.Name, clone.Server, clone.AccountingUnitId));
        Assert.Null(clone.AccountingUnit);
        Assert.Empty(clone.Objects);
    }

    [Fact]
    public void TrackerCommandsAreStoredAndStatesWrittenAsStrings()
    {
        var unit = Sample.Unit();
        var user = Sample.User();
        // TimeoutSeconds 120 is read back below as a Timeout of two minutes.
        var template = new TrackerCommandTaskTemplate
        {
            Name = "Reboot", CommandText = "RESET", ObjectIds = [1, 2], TimeoutSeconds = 120, AccountingUnitId = 1,
        };
        var taskEvent = new TrackerCommandTaskEvent
        {
            Template = template, User = user, Timestamp = DateTime.UtcNow, State = TrackerCommandState.InProgress,
        };
        taskEvent.Tasks.Add(new TrackerCommandTask
        {
            Imei = unit.UniqueId, CommandText = "RESET", ProtocolName = "teltonika", Unit = unit, UserId = 1,
            BestBefore = DateTime.UtcNow.AddHours(1), State = TrackerCommandState.Completed,
        });
        // The template and the unit are reached through the event and its task, so only the user
        // and the event are passed.
        using var context = db.Save(user, taskEvent);

        var read = context.TrackerCommandTaskEvents.Include(x => x.Template).Include(x => x.Tasks).ThenInclude(x => x.Unit)
            .Single(x => x.Id == taskEvent.Id);
        Assert.Equal(TimeSpan.FromMinutes(2), read.Template.Timeout);
        // DeleteDate is not set and is expected to stay null, while CreateDate is expected to be
        // filled on insert.
        Assert.Null(read.Template.DeleteDate);
        Assert.NotEqual(default, read.Template.CreateDate);
        var task = read.Tasks.Single();
        Assert.Equal(unit.Name, task.Unit.Name);
        Assert.Equal(TrackerCommandState.Completed, task.State);
        Assert.NotEqual(default, task.UpdateDate);

        var clone = read.Template.Clone();
        Assert.Equal((read.Template.Id, 120), (clone.Id, clone.TimeoutSeconds));
        Assert.Equal(read.Template.ObjectIds, clone.ObjectIds);
        // The template clone gets its own ObjectIds array with equal values.
        Assert.NotSame(read.Template.ObjectIds, clone.ObjectIds);

        // The state serializes as its name, not its number, with both System.Text.Json and
        // Newtonsoft.Json, and it deserializes from that name as well.
        Assert.Equal("\"Completed\"", System.Text.Json.JsonSerializer.Serialize(task.State));
        Assert.Equal("\"Completed\"", Newtonsoft.Json.JsonConvert.SerializeObject(task.State));
        Assert.Equal(TrackerCommandState.Timeout, System.Text.Json.JsonSerializer.Deserialize<TrackerCommandState>("\"Timeout\""));
    }

    [Fact]
    public void TimeoutSecondsDropsTheFraction()
    {
        // 90.7 seconds gives 90, not 91, so the fraction is cut off rather than rounded.
        var template = new TrackerCommandTaskTemplate { Timeout = TimeSpan.FromSeconds(90.7) };
        Assert.Equal(90, template.TimeoutSeconds);
    }

    [Fact]
    public void ReportsAreStoredWithSchedulesTasksAndDatasets()
    {
        var owner = Sample.Owner();
        var unit = Sample.Unit(owner);
        var user = Sample.User();
        var schedule = new ReportSchedule
        {
            User = user, AccountingUnit = owner, ReportType = 1, CronSchedule = "0 6 * * *", Parameters = "{}",
            PeriodType = ReportPeriodType.LastWeek, FileType = "pdf", Objects = { unit },
        };
        // The report task key is a Guid set here and not by the database.
        var task = new ReportTask { Id = Guid.NewGuid(), UserId = 1, Schedule = schedule, FinishDate = DateTime.UtcNow, State = TaskState.Done };
        // A detail in the Running state reads back with Done false; the task in the Done state
        // reads back with Done true.
        task.Details.Add(new ReportDetail { Id = Guid.NewGuid(), Unit = unit, State = TaskState.Running, Result = "[]" });
        var settings = new ReportSettings
        {
            Name = "Mileage", Group = new ReportGroups { Name = "Standard" }, Author = 1, LaunchSettings = """{"days": 7}""",
        };
        // Saving the dataset also inserts its report settings and their group; the schedule, unit
        // and user are reached through the task.
        var dataset = new ReportDataset { Report = settings, DatasetId = "rides", SqlQuery = "select 1", Author = 1, CreatedAt = DateTime.UtcNow };
        using var context = db.Save(task, dataset);

        var readSchedule = context.ReportSchedules.Include(x => x.Objects).Include(x => x.Tasks).ThenInclude(x => x.Details)
            .Single(x => x.Id == schedule.Id);
        Assert.Equal(unit.Id, readSchedule.Objects.Single().Id);
        Assert.NotEqual(default, readSchedule.CreateDate);
        var readTask = readSchedule.Tasks.Single();
        Assert.True(readTask.Done);
        Assert.NotEqual(default, readTask.CreateDate);
        var detail = readTask.Details.Single();
        Assert.Equal(unit.Id, detail.ObjectId);
        Assert.False(detail.Done);

        var readDataset = context.ReportDatasets.Include(x => x.Report).ThenInclude(x => x.Group).Single(x => x.Id == dataset.Id);
        Assert.Equal(("Mileage", "Standard"), (readDataset.Report.Name, readDataset.Report.Group.Name));
        // The settings' CreatedAt is not set here and is expected to be filled on insert.
        Assert.NotEqual(default, readDataset.Report.CreatedAt);
    }
}

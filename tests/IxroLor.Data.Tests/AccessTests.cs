/*
 * Checks that access-control rows are stored and read back: users, locators, user groups, resource
 * sets, private and shared object and geofence groups, object permissions, and the bit code that
 * Permission packs its flags into. Each database test builds an object graph with the Sample
 * helpers, saves it in one context through Database.Save and asserts against a fresh context, so
 * the values come from the database and not from tracked instances. All test classes share one
 * database, so every query filters by the ids that saving generated.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IxroLor.Data.Tests;

/// <summary>
/// Classes in this collection share one Database fixture, and xUnit does not run them in parallel
/// with each other.
/// </summary>
[Collection(nameof(Database))]
public class AccessTests(Database db)
{
    [Fact]
    public void UsersGroupsSetsAndPermissionsAreStored()
    {
        var owner = Sample.Owner();
        var user = Sample.User("anna");
        var locator = Sample.User("locator");
        var unit = Sample.Unit(owner);
        var geofence = new Geofence { Name = "Depot" };
        var group = new UserGroup { Name = "Drivers", AccountingUnit = owner, Users = { user } };
        var set = new ResourcesSet
        {
            Name = "North", AccountingUnit = owner, Users = { user }, Geofences = { geofence }, UserGroups = { group },
        };
        var privateObjects = new PrivateObjectsGroup { Name = "Mine", User = user, Objects = { unit } };
        var shared = new SharedObjectsGroup { Name = "All", AccountingUnit = owner, Objects = { unit } };
        var privateGeofences = new PrivateGeofencesGroup { Name = "My zones", User = user, Geofences = { geofence } };
        var sharedGeofences = new SharedGeofencesGroup { Name = "Zones", AccountingUnit = owner, Geofences = { geofence } };
        // Each permission links a different subject to a different target: a user to the unit, a
        // user group to the shared group, and a resources set to the unit.
        var permissions = new[]
        {
            new ObjectPermission { User = user, Object = unit, Permissions = 1 },
            new ObjectPermission { UserGroup = group, SharedObjectsGroup = shared, Permissions = 3 },
            new ObjectPermission { ResourcesSet = set, Object = unit, Permissions = 255 },
        };

        // Only some roots are passed; the unit, group, geofence and shared group are reached
        // through them and inserted with the graph.
        using var context = db.Save(
            new UserLocator { User = user, Locator = locator, IsBlocked = true },
            set, privateObjects, privateGeofences, sharedGeofences, permissions[0], permissions[1], permissions[2]);

        Assert.Equal("locator", context.UserLocators.Include(x => x.Locator).Single(x => x.UserId == user.Id).Locator.UserName);
        Assert.Equal("anna", context.UserGroups.Include(x => x.Users).Single(x => x.Id == group.Id).Users.Single().UserName);
        var readSet = context.ResourcesSets.Include(x => x.Users).Include(x => x.Geofences).Include(x => x.UserGroups)
            .Single(x => x.Id == set.Id);
        Assert.Equal(("anna", "Depot", "Drivers"),
            (readSet.Users.Single().UserName, readSet.Geofences.Single().Name, readSet.UserGroups.Single().Name));
        // Reads the explicit join row, which has a composite key of object and private group ids.
        Assert.Single(context.ObjectPrivateObjectsGroup.Where(x => x.ObjectsId == unit.Id && x.PrivateGroupsId == privateObjects.Id));
        var readUnit = context.Objects.Include(x => x.PrivateGroups).Include(x => x.SharedGroups)
            .Include(x => x.ObjectPermissions).Single(x => x.Id == unit.Id);
        Assert.Equal("Mine", readUnit.PrivateGroups.Single().Name);
        Assert.Equal("All", readUnit.SharedGroups.Single().Name);
        // Only codes 1 and 255 point at the unit directly; code 3 reaches it only through the
        // shared group, so it is not in this list.
        Assert.Equal([1, 255], readUnit.ObjectPermissions.Select(x => x.Permissions).Order());
        Assert.Equal("Depot", context.PrivateGeofencesGroups.Include(x => x.Geofences).Single(x => x.Id == privateGeofences.Id).Geofences.Single().Name);
        Assert.Equal("Depot", context.SharedGeofencesGroups.Include(x => x.Geofences).Single(x => x.Id == sharedGeofences.Id).Geofences.Single().Name);
        var groupPermission = context.SharedObjectsGroups.Include(x => x.ObjectPermissions).ThenInclude(x => x.UserGroup)
            .Single(x => x.Id == shared.Id).ObjectPermissions.Single();
        Assert.Equal("Drivers", groupPermission.UserGroup.Name);
    }

    [Fact]
    public void StoredPermissionCodeReadsBackAsFlags()
    {
        var unit = Sample.Unit();
        // Read is bit 0 and Sensors is bit 4, so the stored code is 1 + 16 = 17.
        var permission = new Permission { Read = true, Sensors = true };
        var row = new ObjectPermission { User = Sample.User(), Object = unit, Permissions = permission.PermissionCode };
        using var context = db.Save(row);

        // The int constructor decodes the stored code back into the separate flags.
        var read = new Permission(context.ObjectPermissions.Single(x => x.Id == row.Id).Permissions);
        Assert.True(read.Read);
        Assert.True(read.Sensors);
        Assert.False(read.MainProperties);
        Assert.False(read.HasAllPermissions);
        Assert.False(read.IsEmpty);
    }

    [Fact]
    public void PermissionFlagsAreTheLowEightBits()
    {
        // The setters run in bit order, so the loop expects codes 1, 2, 4, … 128.
        var setters = new Action<Permission>[]
        {
            p => p.Read = true, p => p.MainProperties = true, p => p.RideDetector = true, p => p.DrainDetector = true,
            p => p.Sensors = true, p => p.CustomFields = true, p => p.AssignPermissions = true, p => p.Repeater = true,
        };
        for (var bit = 0; bit < setters.Length; bit++)
        {
            var permission = new Permission();
            setters[bit](permission);
            Assert.Equal(1 << bit, permission.PermissionCode);
        }

        // Setting all eight flags gives 255.
        var all = new Permission(true);
        Assert.Equal(255, all.PermissionCode);
        Assert.True(all.HasAllPermissions);
        // 127 leaves out the Repeater bit (128), so not every permission is held.
        Assert.False(new Permission(127).HasAllPermissions);
        Assert.True(new Permission(false).IsEmpty);

        // 256 sets none of the eight named flags, yet the code keeps it and the permission does
        // not count as empty.
        var high = new Permission(256);
        Assert.False(high.IsEmpty);
        Assert.Equal(256, high.PermissionCode);
        Assert.False(high.Read || high.Repeater);
    }
}

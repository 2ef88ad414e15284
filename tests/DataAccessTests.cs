/*
 * Tests the SubSonic data classes against a fresh database. Static Insert and Update write session
 * rows, and the constructors load them by key or by column value, or set defaults on request. The
 * city and dehestan controllers are taken through insert, fetch, update, delete and destroy. A
 * role collection's Where/Filter keeps only the roles whose name matches.
 */
using System;
using DataAccess;
using SubSonic;
using Xunit;

namespace Tests {
    public class DataAccessTests : DbTest {
        /// <summary>
        /// A fixed timestamp, so that loaded dates can be compared for exact equality.
        /// </summary>
        static readonly DateTime Now = new DateTime(2020, 3, 20, 10, 30, 0);

        [Fact]
        public void SessionRowIsInsertedLoadedAndUpdated() {
            // The 7 is read back below as LockCookie and the 20 as Timeout, and the two-byte array
            // lands in SessionItemShort.
            ASPStateTempSession.Insert("s1", Now, Now.AddMinutes(20), Now, Now, 7, 20, false, new byte[] { 1, 2 }, null, 0);

            // The cast to object selects the overload that loads by primary key, not the bool
            // overload used later for defaults.
            ASPStateTempSession byKey = new ASPStateTempSession((object)"s1");
            Assert.True(byKey.IsLoaded);
            Assert.Equal(Now, byKey.Created);
            Assert.Equal(20, byKey.Timeout);
            Assert.Equal(new byte[] { 1, 2 }, byKey.SessionItemShort);
            // Loads by a column-value pair instead of the key, and finds the row through the lock
            // cookie 7 given at insert.
            Assert.Equal("s1", new ASPStateTempSession(ASPStateTempSession.Columns.LockCookie, 7).SessionId);

            // Update rewrites every column, so the null item clears SessionItemShort and Locked
            // becomes true.
            ASPStateTempSession.Update("s1", Now, Now.AddMinutes(40), Now, Now, 8, 40, true, null, null, 1);
            ASPStateTempSession updated = new ASPStateTempSession((object)"s1");
            Assert.Equal(40, updated.Timeout);
            Assert.True(updated.Locked);
            Assert.Null(updated.SessionItemShort);

            // A missing key yields an object with IsLoaded false rather than an exception.
            Assert.False(new ASPStateTempSession((object)"unknown").IsLoaded);
            // Inserting a second row with the key "s1" must fail.
            Assert.ThrowsAny<Exception>(() => ASPStateTempSession.Insert("s1", Now, Now, Now, Now, 0, 20, false, null, null, 0));
        }

        [Fact]
        public void SessionDefaultsAreSetOnlyWhenAsked() {
            ASPStateTempSession withDefaults = new ASPStateTempSession(true);
            Assert.Equal(0, withDefaults.Flags);
            // Created defaults to the current UTC time, so the test accepts any value from the
            // last minute.
            Assert.InRange(withDefaults.Created, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
            Assert.Equal(default(DateTime), new ASPStateTempSession(false).Created);
        }

        [Fact]
        public void CityControllerInsertsFetchesUpdatesAndDeletes() {
            TblCityController cities = new TblCityController();
            Guid tehran = Guid.NewGuid(), shiraz = Guid.NewGuid();
            cities.Insert(tehran, "Tehran");
            cities.Insert(shiraz, "Shiraz");

            // Delete and Destroy both return true for an existing row and both remove it, so
            // FetchAll is empty afterwards.
            Assert.Equal(2, cities.FetchAll().Count);
            Assert.Equal("Tehran", Assert.Single(cities.FetchByID(tehran)).Name);
            Query query = new Query(TblCity.Schema);
            query.AddWhere(TblCity.Columns.Name, "Shiraz");
            Assert.Equal(shiraz, Assert.Single(cities.FetchByQuery(query)).Id);

            cities.Update(tehran, "Tabriz");
            Assert.Equal("Tabriz", Assert.Single(cities.FetchByID(tehran)).Name);

            Assert.True(cities.Delete(tehran));
            Assert.True(cities.Destroy(shiraz));
            Assert.Empty(cities.FetchAll());
            // Deleting a row that is already gone returns false.
            Assert.False(cities.Delete(tehran));
        }

        [Fact]
        public void DehestanControllerKeepsAndClearsBakhsh() {
            TblDehestanController dehestans = new TblDehestanController();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), bakhsh = Guid.NewGuid();
            dehestans.Insert(first, bakhsh, "First");
            // A null BakhshId is accepted and read back as null.
            dehestans.Insert(second, null, "Second");

            Assert.Equal(2, dehestans.FetchAll().Count);
            Assert.Equal(bakhsh, Assert.Single(dehestans.FetchByID(first)).BakhshId);
            Query query = new Query(TblDehestan.Schema);
            query.AddWhere(TblDehestan.Columns.Name, "Second");
            Assert.Null(Assert.Single(dehestans.FetchByQuery(query)).BakhshId);

            // Passing null on update clears a BakhshId that was set at insert.
            dehestans.Update(first, null, "Renamed");
            TblDehestan updated = Assert.Single(dehestans.FetchByID(first));
            Assert.Equal("Renamed", updated.Name);
            Assert.Null(updated.BakhshId);

            Assert.True(dehestans.Delete(first));
            Assert.True(dehestans.Destroy(second));
            Assert.False(dehestans.Delete(first));
        }

        [Fact]
        public void RoleFilterKeepsOnlyMatchingRoles() {
            foreach (string name in new[] { "Admin", "Advisor", "Guest" })
                new AspnetRole { RoleId = Guid.NewGuid(), RoleName = name }.Save("test");

            AspnetRoleCollection roles = new AspnetRoleCollection();
            roles.LoadAndCloseReader(AspnetRole.FetchAll());
            Assert.Equal(3, roles.Count);
            // The nameless role is added only in memory after loading, and Filter drops it along
            // with Admin and Guest.
            roles.Add(new AspnetRole { RoleId = Guid.NewGuid() });
            Assert.Equal("Advisor", Assert.Single(roles.Where("RoleName", "Advisor").Filter()).RoleName);
        }
    }
}

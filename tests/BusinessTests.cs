/*
 * Tests the business layer on rows seeded through the data classes. Local helpers save villages,
 * advisor users and contracts and return their new ids, so contracts can point at both. The tests
 * then check that the ProjectDetails queries join those rows and filter them by user and by
 * village. They also check the Calender conversions, and that VillageDetails keeps its village id
 * through a view-state save and load. Each test gets a fresh database from the DbTest constructor.
 */
using System;
using System.Linq;
using Business;
using DataAccess;
using Xunit;

namespace Tests {
    public class BusinessTests : DbTest {
        [Fact]
        public void ContractGridCarriesVillageAdvisorAndPersianDate() {
            // The three contracts are spread so that each filter picks a different set: rahimi has
            // C-1 and C-2, Masuleh has C-2 and C-3, and only C-2 matches both.
            Guid abyaneh = Village("Abyaneh", 120, 480), masuleh = Village("Masuleh", 200, 900);
            Guid rahimi = Advisor("rahimi"), karimi = Advisor("karimi");
            Contract(abyaneh, rahimi, new DateTime(2020, 3, 20), "C-1");
            Contract(masuleh, rahimi, new DateTime(2021, 3, 21), "C-2");
            Contract(masuleh, karimi, new DateTime(2021, 3, 21), "C-3");

            // C-1 is dated 2020-03-20, and the grid must show that date as "1399/01/01",
            // zero-padded and year first, unlike the "1/1/1399" text that MiladiToPersian gives
            // below.
            GridTypeContract row = ProjectDetails.GetProjectAll().Single(r => r.ContractNumber == "C-1");
            Assert.Equal(3, ProjectDetails.GetProjectAll().Count);
            Assert.Equal(new object[] { "Abyaneh", 120, 480, "rahimi", "1399/01/01" },
                new object[] { row.VillageName, row.Khanevar, row.Population, row.AdvisorName, row.ContractDate });

            Assert.Equal(new[] { "C-1", "C-2" }, ProjectDetails.GetProjectByUserId(rahimi).Select(r => r.ContractNumber).OrderBy(n => n));
            Assert.Equal("C-2", Assert.Single(ProjectDetails.GetProjectByUserIdVillageId(rahimi, masuleh)).ContractNumber);
            Assert.Equal(new[] { "C-2", "C-3" }, ProjectDetails.GetProjectVillageIdVillageName(masuleh).Select(r => r.ContractNumber).OrderBy(n => n));
            // An unknown user yields an empty result, not null.
            Assert.Empty(ProjectDetails.GetProjectByUserId(Guid.NewGuid()));
        }

        [Fact]
        public void CalenderConvertsBothWays() {
            Calender calender = new Calender();
            DateTime nowruz = calender.PersianToMiladi("1399", "1", "1");
            Assert.Equal(new DateTime(2020, 3, 20), nowruz);
            Assert.Equal("1/1/1399", calender.MiladiToPersian(nowruz));
        }

        [Fact]
        public void VillageIdSurvivesPostBack() {
            PostBackVillageDetails before = new PostBackVillageDetails();
            // Tracking starts before the assignment because a StateBag only saves values that
            // change while tracking is on, and the round trip relies on that.
            before.Track();
            before.VillageId = "v-42";
            PostBackVillageDetails after = new PostBackVillageDetails();
            after.Restore(before.Save());
            Assert.Equal("v-42", after.VillageId);
        }

        /// <summary>
        /// Makes the protected Control view-state methods callable from the test.
        /// </summary>
        class PostBackVillageDetails : VillageDetails {
            public void Track() { TrackViewState(); }
            public object Save() { return SaveViewState(); }
            public void Restore(object state) { LoadViewState(state); }
        }

        static Guid Village(string name, int khanevar, int population) {
            TblVillage village = new TblVillage { Id = Guid.NewGuid(), Name = name, Khanevar = khanevar, Population = population };
            village.Save("test");
            return village.Id;
        }

        static Guid Advisor(string userName) {
            AspnetUser user = new AspnetUser { UserId = Guid.NewGuid(), UserName = userName };
            user.Save("test");
            return user.UserId;
        }

        /// <summary>
        /// The contract is saved straight away and its id is discarded, since no test looks it up
        /// again.
        /// </summary>
        static void Contract(Guid villageId, Guid userId, DateTime date, string number) {
            new TblContract { Id = Guid.NewGuid(), VillageId = villageId, UserId = userId, ContractDate = date, ContractNumber = number }.Save("test");
        }
    }
}

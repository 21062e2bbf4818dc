/*
 * Tests the global user registry and the application data file. Each test but the last two starts
 * from Reset, then looks users up, changes them, or saves and reloads the data into
 * CsApplicationData.Data, and checks what the static FmGlobalUsers members report. Saves go to a
 * fresh NewAppPath folder, so tests don't read each other's files.
 */
using System.Collections.Generic;
using System.IO;
using LorroMex.GameHelper.Data;
using Xunit;

namespace LorroMex.GameHelper.Tests
{
    public class UserTests
    {
        [Fact]
        public void UsersAreCreatedAndLookedUp()
        {
            TestEnvironment.Reset();
            // Lookup ignores case: ANNA and bert find the users created as Anna and Bert.
            CsUser anna = FmGlobalUsers.GetUserObjectFromName("ANNA");
            CsUser bert = FmGlobalUsers.GetUserObjectFromName("bert");
            Assert.True(FmGlobalUsers.IsUserDefined);
            Assert.Equal(2, FmGlobalUsers.NumUser);
            Assert.Same(anna, FmGlobalUsers.FirstUser);
            Assert.Same(anna, FmGlobalUsers.CurrentUser);
            Assert.NotEqual(anna.Id, bert.Id);
            Assert.Same(bert, FmGlobalUsers.GetUserObject(bert.Id));
            Assert.True(FmGlobalUsers.UserExists(bert.Id));
            Assert.False(FmGlobalUsers.SetCurrentUserFromUsername("Carla"));

            bert.Password = "geheim";
            Assert.Null(FmGlobalUsers.FindUserFromPassword(""));
            Assert.Same(bert, FmGlobalUsers.FindUserFromPassword("geheim"));
            // The user passed in is left out: Bert holds geheim, so it counts when checking for
            // Anna but not for Bert himself.
            Assert.True(FmGlobalUsers.ExistsPassword("geheim", anna));
            Assert.False(FmGlobalUsers.ExistsPassword("geheim", bert));

            FmGlobalUsers.CreateNewUser("Aaron");
            // Names come back sorted, Aaron first though created last.
            Assert.Equal(new List<string> { "Aaron", "Anna", "Bert" }, FmGlobalUsers.GetUserNameList());

            anna.AnredeMitDu = true;
            // The flag set on Anna shows here because Anna is the current user.
            Assert.True(FmGlobalUsers.CurrentUserAnredeMitDu);
            Assert.Equal("Bert", FmGlobalUsers.GetUser(bert.Id));
            // With HideOtherUsers, names other than the current user's read as a dash; the global
            // config keeps this until the next Reset.
            FmApplicationConfig.Data.HideOtherUsers = true;
            Assert.Equal("-", FmGlobalUsers.GetUser(bert.Id));
            Assert.Equal("Anna", FmGlobalUsers.GetUser(anna.Id));
        }

        [Fact]
        public void ApplicationDataIsSavedAndLoaded()
        {
            TestEnvironment.Reset();
            FmAppPath appPath = TestEnvironment.NewAppPath();
            FmGlobalUsers.SetCurrentUserFromUsername("Bert");
            CsApplicationData saved = CsApplicationData.Data;
            int counter = saved.AppCounter;
            Assert.True(FmApplicationDataIO.Save(saved, appPath));

            // Loading puts a new object into CsApplicationData.Data, marks it as saved and raises
            // AppCounter by one; Bert comes back as current user.
            FmApplicationDataIO.LoadIntoStaticDataMember(appPath);
            Assert.NotSame(saved, CsApplicationData.Data);
            Assert.True(CsApplicationData.Data.IsEverSaved);
            Assert.Equal(counter + 1, CsApplicationData.Data.AppCounter);
            Assert.Equal(new List<string> { "Anna", "Bert" }, FmGlobalUsers.GetUserNameList());
            Assert.Equal("Bert", FmGlobalUsers.CurrentUser.Name);
        }

        [Fact]
        public void MissingApplicationDataIsRecoveredFromTheBackup()
        {
            TestEnvironment.Reset();
            FmAppPath appPath = TestEnvironment.NewAppPath();
            FmApplicationDataIO.Save(CsApplicationData.Data, appPath);
            FmGlobalUsers.CreateNewUser("Carla");
            FmApplicationDataIO.Save(CsApplicationData.Data, appPath);
            // Only the main file is removed, leaving the backup for the load to fall back on.
            File.Delete(FmApplicationDataIO.GetPath(appPath));

            // The backup is the state before the last save.
            FmApplicationDataIO.LoadIntoStaticDataMember(appPath);
            Assert.Equal(new List<string> { "Anna", "Bert" }, FmGlobalUsers.GetUserNameList());
        }

        [Fact]
        public void WithoutFilesTheDataStartsWithOneDefaultUser()
        {
            // A folder with no data files gives fresh data: one user, counter 1, never saved.
            FmApplicationDataIO.LoadIntoStaticDataMember(TestEnvironment.NewAppPath());
            Assert.Equal(1, FmGlobalUsers.NumUser);
            Assert.Equal("Common.AnwenderOhneNamen", FmGlobalUsers.CurrentUser.Name);
            Assert.Equal(1, CsApplicationData.Data.AppCounter);
            Assert.False(CsApplicationData.Data.IsEverSaved);
        }

        [Fact]
        public void UserViewDataTellsDeletedAndNewUsers()
        {
            // A name without Id means a new user, an Id without name reads as deleted, Id, name
            // and IsDeleted together still count as new, and Id with name alone is not deleted.
            Assert.True(new FmUserViewData { UserName = "Neu" }.IsNewUser);
            Assert.False(new FmUserViewData().IsNewUser);
            FmUserViewData cleared = new FmUserViewData { Id = "1" };
            Assert.True(cleared.IsDeleted);
            Assert.False(cleared.IsNewUser);
            FmUserViewData replaced = new FmUserViewData { Id = "1", UserName = "Neu", IsDeleted = true };
            Assert.True(replaced.IsNewUser);
            Assert.False(new FmUserViewData { Id = "1", UserName = "Alt" }.IsDeleted);
        }
    }
}

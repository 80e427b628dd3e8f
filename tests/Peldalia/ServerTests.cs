/*
 * Checks the static ServerManager facade against World's shared TestServer, which the fixture
 * registers with the manager. Each test reads the server's call log to see which calls reached the
 * server and in what order. Every test shares that one server, so tests that change LockAnswer or
 * Fail put them back in finally.
 */
using PELDALIA.Common;
using PELDALIA.Common.Exceptions;
using PELDALIA.Common.Server;
using Xunit;

namespace LorbeDex.Tests.Peldalia
{
    public class ServerTests
    {
        [Fact]
        public void FacadeHandsEachCallToTheServer()
        {
            TestServer server = World.Server;
            server.Calls.Clear();
            // TestServer doubles the request number, so TuneRequest(3) comes back as a reply that
            // prints "reply 6".
            Assert.Equal("reply 6", ServerManager.Perform(1, new TuneRequest(3), false, false).ToString());
            Assert.Equal(LockResult.SUCCESS, ServerManager.Lock(1, LockType.READ));
            Assert.True(ServerManager.TurnOn(1));
            Assert.True(ServerManager.TurnOff(1));
            Assert.Equal(LockResult.SUCCESS, ServerManager.UnLock(1));
            // UnLock reaches the server as a Lock with LockType.NONE, hence the last entry.
            Assert.Equal(new[] { "perform 1 3", "lock 1 READ", "on 1", "off 1", "lock 1 NONE" }, server.Calls);
        }

        [Fact]
        public void LockResultsAndServerErrorsComeBackToTheCaller()
        {
            TestServer server = World.Server;
            try
            {
                server.LockAnswer = LockResult.LOCK_ALREADY_LOCKED;
                Assert.Equal(LockResult.LOCK_ALREADY_LOCKED, ServerManager.Lock(1, LockType.RW));
                server.Calls.Clear();
                // A LockType value outside the enum yields FAILURE without any call reaching the
                // server.
                Assert.Equal(LockResult.FAILURE, ServerManager.Lock(1, (LockType)42));
                Assert.Empty(server.Calls);
                server.Fail = new ServerInternalException();
                // An exception from the server's Lock becomes FAILURE. Perform rethrows it unless
                // its third argument is true, and then it returns null.
                Assert.Equal(LockResult.FAILURE, ServerManager.Lock(1, LockType.READ));
                Assert.Throws<ServerInternalException>(() => ServerManager.Perform(1, new TuneRequest(1), false, false));
                Assert.Null(ServerManager.Perform(1, new TuneRequest(1), true, false));
            }
            finally
            {
                server.LockAnswer = LockResult.SUCCESS;
                server.Fail = null;
            }
        }

        [Fact]
        public void AfterLogoutCallsFailUntilAServerIsSetAgain()
        {
            // Raising LoggedOut leaves the facade with no server. SetServer in finally registers
            // it again so later tests still find it.
            World.Server.LogOut();
            try
            {
                Assert.False(ServerManager.HasServer);
                Assert.Null(ServerManager.Perform(1, new TuneRequest(1), false, false));
                Assert.Equal(LockResult.FAILURE, ServerManager.Lock(1, LockType.READ));
                Assert.False(ServerManager.TurnOn(1));
            }
            finally
            {
                Assert.True(PELDALIAManager.SetServer(World.Server));
            }
            Assert.True(ServerManager.HasServer);
        }
    }
}

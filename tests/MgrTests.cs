using System.Collections.Generic;
using System.Reflection;
using BrataLix.CommonTypes;
using BrataLix.SystemManager;
using Xunit;

namespace BrataLix.SystemManager.Tests
{
    /// <summary>
    /// Tests of Mgr; one class, so that its static state is never shared by two tests at once
    /// </summary>
    public class MgrTests
    {
        /// <summary>
        /// An authority with a fixed mask, as a caller hands it in
        /// </summary>
        private class Authority : IAuthority
        {
            public Authority(short mask) { Get = mask; }

            public short Get { get; }
        }

        /// <summary>
        /// Puts Mgr back in its starting state
        /// </summary>
        public MgrTests()
        {
            Mgr.AllowIfNoCameras = true;
            Mgr.LorlaviaClient = false;
            var data = (Dictionary<string, short>)typeof(Mgr)
                .GetField("data", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            data.Clear();
        }

        private static bool Check(string serialNumber, short function)
        {
            bool allowed = false;
            Mgr.CheckCamera(serialNumber, function, ref allowed);
            return allowed;
        }

        [Fact]
        public void RegisteredMasksDecide()
        {
            Mgr.RegisterCamera("A1", new Authority(5));
            Mgr.RegisterCamera("B2", new Authority(2));
            Assert.True(Check("A1", 4));
            Assert.False(Check("A1", 2));
            Assert.True(Check("A1", 6));
            Assert.True(Check("B2", 2));
            Assert.False(Check("C3", 4));
            Mgr.RegisterCamera("A1", new Authority(2));
            Assert.True(Check("A1", 2));
            Assert.False(Check("A1", 4));
        }

        [Fact]
        public void EmptyTableFollowsFlags()
        {
            Assert.True(Check("A1", 4));
            Mgr.AllowIfNoCameras = false;
            Assert.False(Check("A1", 4));
            Mgr.LorlaviaClient = true;
            Assert.True(Check("A1", 4));
        }

        [Fact]
        public void ClientPassesWithCamerasRegistered()
        {
            Mgr.RegisterCamera("A1", new Authority(5));
            Mgr.LorlaviaClient = true;
            Assert.True(Check("C3", 4));
            Assert.True(Check("A1", 2));
        }
    }
}

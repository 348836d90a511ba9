using System.IO;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class HostTests
    {
        public static string Boot()
        {
            string run = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
            Session.Boot(Session.FindProjectRoot(), run);
            return run;
        }

        [Fact]
        public void FirstSceneStartsRunsItsFramesAndKeepsTheClientAcrossSceneLoads()
        {
            Boot();
            Session.Execute("run 2");
            Assert.True(Time.frameCount >= 99);
            Assert.Empty(Engine.Exceptions);
            Assert.Contains("BtnJumpCG", Session.Screen());

            Engine.Scenes["Level"] = () => new GameObject("LevelRoot");
            Application.LoadLevel("Level");
            Session.Execute("run 0.1");
            Assert.NotNull(GameObject.Find("Client"));
            Assert.NotNull(GameObject.Find("UIRoot"));
            Assert.NotNull(GameObject.Find("LevelRoot"));
        }
    }
}

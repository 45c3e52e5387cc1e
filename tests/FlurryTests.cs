/*
 * Checks the analytics events raised when tagged properties of a ContextBoundObject are set, with
 * FlurryMessageHandler and PrefMessageHandler attached through AopClass.
 * FlurryAgent.Instance.Events is static and shared, so only events added after the test starts are
 * compared, each rendered as its key, then a colon and key=value pairs when a parameter set
 * exists. The last lines check that an AopPref property on the same class still defaults and
 * stores.
 */
using System;
using System.Linq;
using Jalrinor.Aop;
using UnityEngine;
using Xunit;

namespace Jalrinor.Tests
{
    public class FlurryTests
    {
        public class Result
        {
            public int Stage = 3;
            public string Hero = "jal";
        }

        [AopClass(MessageHandlerTypes = new Type[] { typeof(FlurryMessageHandler), typeof(PrefMessageHandler) })]
        public class Game : ContextBoundObject
        {
            [AopFlurry(Key = "FlurryTests.Open")]
            public int Opened { get; set; }

            [AopFlurry(Key = "FlurryTests.FirstWin", LogOnce = true)]
            public int Wins { get; set; }

            [AopFlurryBool(Key = "FlurryTests.Sound")]
            public bool Sound { get; set; }

            [AopFlurryInt(Key = "FlurryTests.Score", Range = new int[] { 10, 20, 30 })]
            public int Score { get; set; }

            [AopFlurryClass(Key = "FlurryTests.Result")]
            public Result LastResult { get; set; }

            [AopFlurryBool(Key = "FlurryTests.Tutorial", LogOnce = true)]
            public bool Tutorial { get; set; }

            [AopFlurryInt(Key = "FlurryTests.FirstScore", Range = new int[] { 10 }, LogOnce = true)]
            public int FirstScore { get; set; }

            [AopFlurryClass(Key = "FlurryTests.FirstResult", LogOnce = true)]
            public Result FirstResult { get; set; }

            [AopPref(Key = "FlurryTests.Name", DefaultValue = "none")]
            public string Name { get; set; }
        }

        [Fact]
        public void SettingTaggedPropertiesLogsTheirEvents()
        {
            var before = FlurryAgent.Instance.Events.Count;
            var game = new Game();
            game.Opened = 1;
            game.Wins = 1;
            // LogOnce: the second set of Wins adds no event, so FirstWin appears once.
            game.Wins = 2;
            game.Sound = true;
            // Range 10,20,30 buckets the scores: 5 gives 10-, 15 gives 10~20, 25 gives 20~30 and
            // 35 gives 30+.
            foreach (var score in new[] { 5, 15, 25, 35 })
            {
                game.Score = score;
            }
            // Class events use the object's fields as parameters, named without the key prefix.
            game.LastResult = new Result();
            game.LastResult = new Result { Hero = null };
            // A null object still logs an event, with an empty parameter set, hence the bare
            // colon; a null field above gives an empty value.
            game.LastResult = null;
            // Setting each LogOnce property twice yields one event each, and FirstScore 5 falls
            // below the single bound 10.
            for (var n = 0; n < 2; n++)
            {
                game.Tutorial = true;
                game.FirstScore = 5;
                game.FirstResult = new Result();
            }

            var events = FlurryAgent.Instance.Events.Skip(before)
                .Select(e => e.Key + (e.Value == null ? "" : ":" + string.Join(",", e.Value.Select(p => p.Key + "=" + p.Value))));
            Assert.Equal(new[]
            {
                "FlurryTests.Open",
                "FlurryTests.FirstWin",
                "FlurryTests.Sound:FlurryTests.Sound=True",
                "FlurryTests.Score:FlurryTests.Score=10-",
                "FlurryTests.Score:FlurryTests.Score=10~20",
                "FlurryTests.Score:FlurryTests.Score=20~30",
                "FlurryTests.Score:FlurryTests.Score=30+",
                "FlurryTests.Result:Stage=3,Hero=jal",
                "FlurryTests.Result:Stage=3,Hero=",
                "FlurryTests.Result:",
                "FlurryTests.Tutorial:FlurryTests.Tutorial=True",
                "FlurryTests.FirstScore:FlurryTests.FirstScore=10-",
                "FlurryTests.FirstResult:Stage=3,Hero=jal",
            }, events);

            Assert.Equal("none", game.Name);
            game.Name = "jal";
            Assert.Equal("jal", PlayerPrefs.GetString("FlurryTests.Name"));
        }
    }
}

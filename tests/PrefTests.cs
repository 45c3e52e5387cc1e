/*
 * Checks the AopPref properties of a ContextBoundObject: each reads its DefaultValue until set,
 * then every instance reads the stored value back, for string, int, long, float, bool and
 * DateTime. A property without a Key is stored under the class's full name, two underscores and
 * the property name, as the Level check shows.
 */
using System;
using Jalrinor.Aop;
using UnityEngine;
using Xunit;

namespace Jalrinor.Tests
{
    public class PrefTests
    {
        [AopClass(MessageHandlerTypes = new Type[] { typeof(TestMessageHandler), typeof(PrefMessageHandler) })]
        public class Profile : ContextBoundObject
        {
            [AopPref(Key = "PrefTests.Name", DefaultValue = "none")]
            public string Name { get; set; }

            [AopPref(DefaultValue = 3)]
            public int Level { get; set; }

            [AopPref(DefaultValue = 5L)]
            public long Coins { get; set; }

            [AopPref(DefaultValue = 0.5f)]
            public float Volume { get; set; }

            [AopPref(DefaultValue = true)]
            public bool Sound { get; set; }

            [AopPref(DefaultValue = "2014-01-01 05:05:05")]
            public DateTime LastPlay { get; set; }

            // Score has no AopPref, so its own backing value of 42 must come through untouched.
            private long score = 42;

            public long Score
            {
                get { return score; }
                set { score = value; }
            }
        }

        [Fact]
        public void DefaultsUntilSetThenStoredForEveryInstance()
        {
            var first = new Profile();
            Assert.Equal("none", first.Name);
            Assert.Equal(3, first.Level);
            Assert.Equal(5L, first.Coins);
            Assert.Equal(0.5f, first.Volume);
            Assert.True(first.Sound);
            // The string default 2014-01-01 05:05:05 is expected to arrive as that DateTime.
            Assert.Equal(new DateTime(2014, 1, 1, 5, 5, 5), first.LastPlay);

            var date = new DateTime(2020, 2, 3, 4, 5, 6);
            first.Name = "jal";
            first.Level = 9;
            // A value beyond the int range checks that a long is stored without truncation.
            first.Coins = 1234567890123L;
            first.Volume = 0.25f;
            first.Sound = false;
            first.LastPlay = date;

            var second = new Profile();
            Assert.Equal("jal", second.Name);
            Assert.Equal(9, second.Level);
            Assert.Equal(1234567890123L, second.Coins);
            Assert.Equal(0.25f, second.Volume);
            Assert.False(second.Sound);
            Assert.Equal(date, second.LastPlay);

            Assert.Equal("jal", PlayerPrefs.GetString("PrefTests.Name"));
            Assert.Equal(9, PlayerPrefs.GetInt(typeof(Profile).FullName + "__Level"));

            // The test expects the count in AopAttributeHelper's private sAttrDict to stay the
            // same across a further set and get of Level, which were already looked up above.
            var cache = (System.Collections.IDictionary)typeof(AopAttributeHelper)
                .GetField("sAttrDict", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            var cached = cache.Count;
            second.Level = 10;
            Assert.Equal(10, second.Level);
            Assert.Equal(cached, cache.Count);
        }

        [Fact]
        public void LongWithNothingStoredKeepsThePropertysOwnValue()
        {
            var profile = new Profile();
            Assert.Equal(42L, profile.Score);
        }
    }
}

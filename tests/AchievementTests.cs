/*
 * Checks that setting an AopPref property on an AbsAchievement both reports the new value to
 * Social under the property name and stores it, so a second instance reads 10 instead of the
 * default 2.
 */
using System.Collections.Generic;
using System.Linq;
using Jalrinor.Achievements;
using Jalrinor.Aop;
using UnityEngine;
using Xunit;

namespace Jalrinor.Tests
{
    public class AchievementTests
    {
        public class Hunter : AbsAchievement
        {
            [AopPref(DefaultValue = 2)]
            public int Kills { get; set; }
        }

        [Fact]
        public void SettingAnAchievementReportsAndStoresIt()
        {
            var first = new Hunter();
            Assert.Equal(2, first.Kills);

            first.Kills = 10;
            Assert.Equal(new KeyValuePair<string, double>("Kills", 10), Social.Reports.Last());

            var second = new Hunter();
            Assert.Equal(10, second.Kills);
        }
    }
}

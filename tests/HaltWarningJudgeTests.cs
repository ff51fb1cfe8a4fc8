/*
 * Tests judging through HaltWarningJudge, created by defect name, with each case first setting the
 * shared camera scale and that name's settings item. Each test feeds points panel by panel and
 * checks what HALT, WARNING or tip returns, so the order of calls matters. Each test uses its own
 * defect name so that runs and items do not carry over between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using aoi.Camera;
using DalleVia;
using IHaltWarningPlugIn;
using Xunit;

namespace DalleVia.Tests
{
    /// <summary>
    /// Judging and settings, through HaltWarningJudge as Judge creates it; one class, since the
    /// tests share HaltWarningSetting.Instance and the camera's scale.
    /// 通过Judge创建的HaltWarningJudge测试判别和配置；测试共享配置实例和相机比例，故放在同一类中。
    /// </summary>
    public class HaltWarningJudgeTests
    {
        /// <summary>
        /// Set the scale and the item of a defect type, then create its judge by name.
        /// 设置比例和缺点配置后按名称创建判别模块。
        /// </summary>
        private static IHaltWarning Create(string name, double scale, Action<IJudgeItem> set)
        {
            ((MergeImage)MultiFovBroadImage.GetInstance())._scale = scale;
            set(HaltWarningSetting.Instance.GetItem(name));
            // The item is set before the judge is made; the scale goes on the MergeImage that
            // GetInstance creates.
            return new HaltWarningJudge(name);
        }

        /// <summary>
        /// Points from x,y pairs. 由x,y坐标对构成的点列表。
        /// </summary>
        private static List<Point> Pts(params double[] xy)
        {
            // Takes x,y pairs, so the count must be even; no arguments gives an empty panel.
            List<Point> points = new List<Point>();
            for (int i = 0; i < xy.Length; i += 2)
            {
                points.Add(new Point(xy[i], xy[i + 1]));
            }
            return points;
        }

        [Fact]
        public void HaltReturnsPlaceOnThirdPanelWithScaledTolerance()
        {
            // A run is returned once its count passes HaltCnt, here on the third panel. The
            // expected results put the same-place limit at 25 or more but under 30, which fits 100
            // over the scale of 4.
            IHaltWarning judge = Create("broke", 4, i => { i.IsHaltEnable = true; i.HaltCnt = 2; i.Tolerance = 100; });
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(100, 100)));
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(115, 120)));
            Assert.Equal(Pts(100, 100), (List<Point>)judge.JudgeHalt(Pts(100, 100, 130, 100)));
            // 30 away is a place of its own, so the run at 100,100 is broken.
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(130, 100)));
        }

        [Fact]
        public void WarningCountsAgainstWarningCntAndHaltAgainstHaltCnt()
        {
            IHaltWarning judge = Create("leakage", 1, i =>
            {
                i.IsHaltEnable = true; i.HaltCnt = 2; i.IsWarningEnable = true; i.WarningCnt = 1; i.Tolerance = 10;
            });
            // Each judge kind counts by itself: halt reaches 2, not over HaltCnt 2, while warning
            // reaches 2, over WarningCnt 1.
            judge.JudgeHalt(Pts(0, 0));
            judge.JudgeWarning(Pts(0, 0));
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(0, 0)));
            Assert.Equal(Pts(0, 0), (List<Point>)judge.JudgeWarning(Pts(0, 0)));
        }

        [Fact]
        public void TipUsesTipToleranceAndTipCnt()
        {
            // TipTolerance 8 over scale 4 gives 2: 2,0 joins the run at 0,0 and returns that first
            // point, while 5,0 breaks it.
            IHaltWarning judge = Create("wide", 4, i =>
            {
                i.IsTipEnable = true; i.TipCnt = 1; i.TipTolerance = 8; i.Tolerance = 100;
            });
            Assert.Empty((List<Point>)judge.JudgeTip(Pts(0, 0)));
            Assert.Equal(Pts(0, 0), (List<Point>)judge.JudgeTip(Pts(2, 0)));
            Assert.Empty((List<Point>)judge.JudgeTip(Pts(5, 0)));
        }

        [Fact]
        public void SwitchOffReturnsNullAndCountsNothing()
        {
            IHaltWarning judge = Create("break", 1, i => { i.HaltCnt = 1; i.Tolerance = 10; });
            Assert.Null(judge.JudgeHalt(Pts(0, 0)));
            Assert.Null(judge.JudgeWarning(Pts(0, 0)));
            Assert.Null(judge.JudgeTip(Pts(0, 0)));
            // The switch is read at call time, and the first enabled panel counts 1, showing the
            // calls made while off counted nothing.
            HaltWarningSetting.Instance.GetItem("break").IsHaltEnable = true;
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(0, 0)));
        }

        [Fact]
        public void ResetClearsRuns()
        {
            IHaltWarning judge = Create("offset", 1, i => { i.IsHaltEnable = true; i.HaltCnt = 1; i.Tolerance = 10; });
            judge.JudgeHalt(Pts(0, 0));
            judge.Reset();
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(0, 0)));
        }

        [Fact]
        public void CounterRulesForPlacesPanelsAndPoints()
        {
            // On the first panel 0,0 and 3,0 lie within 10 and start one run; 100,0 starts
            // another. By the third panel both runs reach 3, over HaltCnt 2.
            IHaltWarning judge = Create("weak", 1, i => { i.IsHaltEnable = true; i.HaltCnt = 2; i.Tolerance = 10; });
            // Several points at one place on one panel count once.
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(0, 0, 3, 0, 100, 0)));
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(1, 0, 2, 0, 100, 0)));
            // Two places count apart.
            Assert.Equal(Pts(0, 0, 100, 0), (List<Point>)judge.JudgeHalt(Pts(0, 0, 100, 0)));
            // A panel without the defect breaks the run.
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts()));
            Assert.Empty((List<Point>)judge.JudgeHalt(Pts(0, 0)));
        }

        [Fact]
        public void SettingsFileRoundTripsAndFallsBackToDefaults()
        {
            string file = Path.GetTempFileName();
            try
            {
                // HaltCnt 0 makes the first enabled panel return its place.
                IHaltWarning judge = Create("nodal", 1, i => { i.IsHaltEnable = true; i.HaltCnt = 0; i.Tolerance = 10; });
                HaltWarningSetting.Instance.Save(file);
                HaltWarningSetting.Read(file + ".missing");
                // A missing file gives defaults, under which halt returns off.
                Assert.Null(judge.JudgeHalt(Pts(0, 0)));
                // At startup Read may come before any use of Instance.
                typeof(HaltWarningSetting).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                HaltWarningSetting.Read(file);
                // The judge made earlier sees the read values, so it looks its item up after Read.
                Assert.Equal(Pts(5, 5), (List<Point>)judge.JudgeHalt(Pts(5, 5)));
                File.WriteAllText(file, "not a settings file");
                HaltWarningSetting.Read(file);
                // An unreadable file also falls back to defaults.
                Assert.Null(judge.JudgeHalt(Pts(0, 0)));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

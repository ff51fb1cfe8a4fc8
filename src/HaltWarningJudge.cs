using System.Collections.Generic;
using System.Windows;
using IHaltWarningPlugIn;
using NgSuccession;
using aoi.Camera;

namespace DalleVia
{
    /// <summary>
    /// HaltWarningJudge is the specific implementation of HALT and WARNING function judge. 
    /// HaltWarningJudge的功能说明：HALT, WARNING功能模块具体实现类。
    /// </summary>
    public class HaltWarningJudge : IHaltWarning
    {
        /// <summary>
        /// _succHalt is about tolerance statistics of halting of the accumulated defects in the same location. 
        /// _succHalt:停机判别缺点的同处误差集计。
        /// </summary>
        private NgSuccessionSameLoc _succHalt;

        /// <summary>
        /// _succWarning is about tolerance statistics of warning of the accumulated defects in the same location. 
        /// _succWarning:警告判别缺点的同处误差集计。
        /// </summary>
        private NgSuccessionSameLoc _succWarning;

        /// <summary>
        /// _succTip is about tolerance statistics of tip flag of the accumulated defects in the same location. 
        /// _succTip:提示标志判别缺点的同处误差集计。
        /// </summary>
        private NgSuccessionSameLoc _succTip;

        /// <summary>
        /// Property of item name. 缺点名称属性。
        /// </summary>
        public string Name{get;set;}       

        /// <summary>
        /// Set all tolerance of all defects. 设置所有缺点的误差。
        /// </summary>
        /// <param name="toler">Tolerance of defect judge. 缺点判别的误差。</param>
        /// <param name="toler2">Tip flag tolerance. 提示标识的误差。</param>
        public void SetTolerance(double toler, double toler2)
        {
            // The scale comes from the shared image instance, which must exist and be a
            // MergeImage, or the cast throws.
            double scale = ((MergeImage)MultiFovBroadImage.GetInstance())._scale;
            // Only the halt and warning tolerance is scaled, for example 100 / 2 = 50; toler2 is
            // given to the tip counter unscaled.
            toler = toler / scale;

            this._succHalt.Tolerance = toler;
            this._succWarning.Tolerance = toler;
            this._succTip.Tolerance = toler2;
        }

        /// <summary>
        /// Constructor. 构造函数。
        /// </summary>
        /// <param name="name">name of defect, 缺点名称</param>
        public HaltWarningJudge(string name)
        {
            this.Name = name;
            IJudgeItem item = HaltWarningSetting.Instance.GetItem(this.Name);

            // The constructor uses the tolerance as stored, without the image scale and without
            // Count; Reset or the judge calls apply both.
            _succHalt = new NgSuccessionSameLoc(item.Tolerance);
            _succWarning = new NgSuccessionSameLoc(item.Tolerance);
            _succTip = new NgSuccessionSameLoc(item.TipTolerance);
        }

        /// <summary>
        /// Reset. 重置。
        /// </summary>
        public void Reset()
        {
            // Clears all three counters and loads counts and scaled tolerances from the current
            // settings; each judge method reapplies the same values before pushing.
            IJudgeItem item = HaltWarningSetting.Instance.GetItem(this.Name);

            double scale = ((MergeImage)MultiFovBroadImage.GetInstance())._scale;
            // Halt and warning share one tolerance; with Tolerance 100 and scale 4 each gets 25.
            double halttoler = item.Tolerance / scale;
            double tiptoler = item.TipTolerance / scale;

            this._succHalt.Clear();
            this._succHalt.Tolerance = halttoler;
            this._succHalt.Count = item.HaltCnt;
            this._succWarning.Clear();
            this._succWarning.Tolerance = halttoler;
            this._succWarning.Count = item.WarningCnt;
            this._succTip.Clear();
            this._succTip.Tolerance = tiptoler;
            this._succTip.Count = item.TipCnt;
        }

        /// <summary>
        /// Execute a HALT interface. 执行一次HALT的接口。
        /// </summary>
        /// <param name="para">list of locations of defects, 缺点位置的列表</param>
        /// <returns>list of statistics consequence, 统计结果缺点位置的列表。</returns>
        public object JudgeHalt(object para)
        {
            // para must be a List<Point>; any other type throws InvalidCastException.
            return ImplHalt((List<Point>)para);
        }

        /// <summary>
        /// Execute a HALT impelementation. 执行一次HALT的实现。
        /// </summary>
        /// <param name="locs">list of locations of defects, 缺点位置的列表</param>
        /// <returns>list of statistics consequence, 统计结果缺点位置的列表。</returns>
        public List<Point> ImplHalt(List<Point> locs)
        {
            // Count and tolerance are applied again on every call, so a changed setting takes
            // effect on the next push even without Reset.
            IJudgeItem item = HaltWarningSetting.Instance.GetItem(this.Name);
            if (item.IsHaltEnable)
            {
                this._succHalt.Count = item.HaltCnt; 
                double scale = ((MergeImage)MultiFovBroadImage.GetInstance())._scale;
                this._succHalt.Tolerance = item.Tolerance / scale;
                this._succHalt.Push(locs);
                return this._succHalt.Locations;
            }
            // With halting off nothing is pushed, so the counter keeps its old state, and callers
            // must handle null.
            return null;
        }

        /// <summary>
        /// Execute a WARNING interface. 执行一次WARNING的接口。
        /// </summary>
        /// <param name="para">list of locations of defects, 缺点位置的列表</param>
        /// <returns>list of statistics consequence, 统计结果缺点位置的列表。</returns>
        public object JudgeWarning(object para)
        {
            return WarningImpl((List<Point>)para);
        }

        /// <summary>
        /// Execute a WARNING implementation. 执行一次WARNING的实现。
        /// </summary>
        /// <param name="locs">list of locations of defects, 缺点位置的列表</param>
        /// <returns>list of statistics consequence, 统计结果缺点位置的列表。</returns>
        public List<Point> WarningImpl(List<Point> locs)
        {
            IJudgeItem item = HaltWarningSetting.Instance.GetItem(this.Name);
            if (item.IsWarningEnable)
            {
                this._succWarning.Count = item.WarningCnt; 
                double scale = ((MergeImage)MultiFovBroadImage.GetInstance())._scale;
                this._succWarning.Tolerance = item.Tolerance / scale;
                this._succWarning.Push(locs);
                return this._succWarning.Locations;
            }
            // With warning off nothing is pushed and null is returned.
            return null;
        }

        /// <summary>
        /// Execute a JudgeTip interface. 执行一次JudgeTip的接口。
        /// </summary>
        /// <param name="para">list of locations of defects, 缺点位置的列表</param>
        /// <returns>list of statistics consequence, 统计结果缺点位置的列表。</returns>
        public object JudgeTip(object para)
        {
            // The cast selects the List<Point> overload; without it the call would resolve to this
            // same method and recurse.
            return JudgeTip((List<Point>)para);
        }

        /// <summary>
        /// Execute a Tip impelementations. 执行一次提示标识的实现。
        /// </summary>
        /// <param name="locs">list of locations of defects,缺点位置的列表</param>
        /// <returns>list of statistics consequence, 统计结果缺点位置的列表。</returns>
        public List<Point> JudgeTip(List<Point> locs)
        {
            IJudgeItem item = HaltWarningSetting.Instance.GetItem(this.Name);
            if (item.IsTipEnable)
            {
                this._succTip.Count = item.TipCnt;
                double scale = ((MergeImage)MultiFovBroadImage.GetInstance())._scale;
                // The tip tolerance is scaled here and in Reset, unlike in SetTolerance.
                this._succTip.Tolerance = item.TipTolerance / scale;
                this._succTip.Push(locs);
                return this._succTip.Locations;
            }
            // With tip off nothing is pushed and null is returned.
            return null;
        }
    }
}

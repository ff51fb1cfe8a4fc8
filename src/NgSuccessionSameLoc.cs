using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NgSuccession
{
    /// <summary>
    /// NgSuccessionSameLoc counts, panel after panel, the defects that come back at the same location.
    /// NgSuccessionSameLoc的功能说明：逐个面板集计在同一位置连续出现的缺点。
    /// </summary>
    public class NgSuccessionSameLoc
    {
        /// <summary>
        /// Locations of the last push, each with the number of pushes in a row that had a defect there.
        /// 上次集计的缺点位置，及各位置连续出现缺点的次数。
        /// </summary>
        private List<KeyValuePair<Point, int>> _runs;

        /// <summary>
        /// Two locations within this distance are the same location. 距离在该误差以内的两个位置视为同一位置。
        /// </summary>
        public double Tolerance { get; set; }

        /// <summary>
        /// A location is returned when its successive count is more than Count. 连续次数大于Count的位置被返回。
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Constructor. 构造函数。
        /// </summary>
        /// <param name="tolerance">tolerance of the same location, 同一位置的误差</param>
        public NgSuccessionSameLoc(double tolerance)
        {
            this.Tolerance = tolerance;
            this._runs = new List<KeyValuePair<Point, int>>();
        }

        /// <summary>
        /// Forget all locations. 清除所有位置。
        /// </summary>
        public void Clear()
        {
            this._runs.Clear();
        }

        /// <summary>
        /// Push the defect locations of one panel. 集计一个面板的缺点位置。
        /// </summary>
        /// <param name="locs">list of locations of defects, 缺点位置的列表</param>
        public void Push(List<Point> locs)
        {
            List<KeyValuePair<Point, int>> runs = new List<KeyValuePair<Point, int>>();
            // A kept location that no defect falls on is dropped: its run is broken.
            foreach (KeyValuePair<Point, int> run in this._runs)
            {
                if (locs.Any(p => this.IsSameLoc(p, run.Key)))
                {
                    runs.Add(new KeyValuePair<Point, int>(run.Key, run.Value + 1));
                }
            }
            // A defect on no location of runs, which holds the kept locations it could fall on and
            // the ones started in this push, starts a run of 1.
            foreach (Point p in locs)
            {
                if (!runs.Any(r => this.IsSameLoc(p, r.Key)))
                {
                    runs.Add(new KeyValuePair<Point, int>(p, 1));
                }
            }
            this._runs = runs;
        }

        /// <summary>
        /// Locations whose successive count is more than Count. 连续次数大于Count的缺点位置。
        /// </summary>
        public List<Point> Locations
        {
            get
            {
                return this._runs.Where(r => r.Value > this.Count).Select(r => r.Key).ToList();
            }
        }

        /// <summary>
        /// Whether two locations are the same location. 两个位置是否为同一位置。
        /// </summary>
        private bool IsSameLoc(Point a, Point b)
        {
            return (a - b).Length <= this.Tolerance;
        }
    }
}

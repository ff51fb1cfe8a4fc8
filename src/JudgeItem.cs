using System.Runtime.Serialization;

namespace DalleVia
{
    /// <summary>
    /// JudgeItem is the class containing configuration-related functionalities of halting and warning functions of defects. 
    /// JudgeItem功能说明：一种非功能性的缺点警告或停机特性名称下配置信息的存储和管理。
    /// </summary>
    public class JudgeItem : IJudgeItem
    {

        /// <summary>
        /// Attrubute to whether warning is turned on. IsWarningEnable:警告功能开关,true为开启警告功能。
        /// </summary>
        [DataMember]
        public bool IsWarningEnable { get; set; }
        /// <summary>
        /// Defect number threshold to trigger warning. WarningCnt:警告时缺点数目的阀值。
        /// </summary>
        [DataMember]
        public int WarningCnt { get; set; }
        /// <summary>
        /// Attrubute to whether halting is turned on. IsHaltEnable:停机功能开关，true为开启停机功能。
        /// </summary>
        [DataMember]
        public bool IsHaltEnable { get; set; }
        /// <summary>
        /// Defect number threshold to trigger halting. HaltCnt:停机时缺点数目的阀值。
        /// </summary>
        [DataMember]
        public int HaltCnt { get; set; }
        /// <summary>
        /// Tolerance when amalgamating defects. Tolerance:死灯数目误差的阀值。
        /// </summary>
        [DataMember]
        public double Tolerance { get; set; }

        /// <summary>
        /// Whther tip flag is turned on. IsTipEnable:是否允许发生弱缺点提示标识。
        /// </summary>
        [DataMember]
        public bool IsTipEnable { get; set; }
        /// <summary>
        /// Number of successive tip defects is above this thresh, tip flag is set. TipCnt:弱缺点集数阀值，表示对应缺点不间断出现次数大于TipCnt对应数值时，提示标识出现。
        /// </summary>
        [DataMember]
        public int TipCnt { get; set; }
        /// <summary>
        /// Tolerance for tip defect amalgamation. To number of defects are judged as one defect. 
        /// TipTolerance:弱缺点集计的误差阀值。该阀值表的意义与Tolerance相同，但是针对于弱缺点特性设立的单独阀值。
        /// </summary>
        [DataMember]
        public double TipTolerance { get; set; }

        /// <summary>
        /// Default constructor. defaulf值的构造函数
        /// </summary>
        public JudgeItem()
        {
            // All switches start off, so a fresh item never raises a warning, halt or tip until it
            // is enabled in the panel or read from the file.
            IsWarningEnable = false;
            WarningCnt = 3;
            IsHaltEnable = false;
            HaltCnt = 3;
            // Tolerance and TipTolerance are stored in the same unit the panel shows; the judge
            // divides them by the image scale before use, so 100 here becomes 100 / scale in image
            // units.
            Tolerance = 100;

            IsTipEnable = false;
            TipCnt = 5;
            TipTolerance = 2;
        }

        /// <summary>
        /// Set all parameters. 设置所有的参数，包括开关标识。
        /// </summary>
        /// <param name="item">parameters, 各参数的集合</param>
        public void Set(IJudgeItem item)
        {
            // Only a JudgeItem is accepted; any other IJudgeItem makes j null and the next line
            // throws.
            JudgeItem j = item as JudgeItem;
            // Every field is copied, switches included, so this item ends up equal to the panel's
            // values and keeps no old setting.
            IsWarningEnable = j.IsWarningEnable;
            WarningCnt = j.WarningCnt;
            IsHaltEnable = j.IsHaltEnable;
            HaltCnt = j.HaltCnt;
            Tolerance = j.Tolerance;

            IsTipEnable = j.IsTipEnable;
            TipCnt = j.TipCnt;
            TipTolerance = j.TipTolerance;
        }
    }
}

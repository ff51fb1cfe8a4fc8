using System.Linq;

namespace DalleVia
{
    /// <summary>
    /// IJudgeItem is the operable interface of configuration information of defect halting and warning. 缺点停机警告的配置信息的接口的操作接口。
    /// </summary>
    public interface IJudgeItem
    {
        /// <summary>
        /// Attrubute to whether warning is turned on. IsWarningEnable:警告功能开关,true为开启警告功能。
        /// </summary>
        bool IsWarningEnable { get; set; }
        /// <summary>
        /// Defect number threshold to trigger warning. WarningCnt:警告时缺点数目的阀值。
        /// </summary>
        int WarningCnt { get; set; }
        /// <summary>
        /// Attrubute to whether halting is turned on. IsHaltEnable:停机功能开关，true为开启停机功能。
        /// </summary>
        bool IsHaltEnable { get; set; }
        /// <summary>
        /// Defect number threshold to trigger halting. HaltCnt:停机时缺点数目的阀值。
        /// </summary>
        int HaltCnt { get; set; }
        /// <summary>
        /// Tolerance when amalgamating defects. Tolerance:死灯数目误差的阀值。
        /// </summary>
        double Tolerance { get; set; }

        /// <summary>
        /// Whther tip flag is turned on. IsTipEnable:是否允许发生弱缺点提示标识。
        /// </summary>
        bool IsTipEnable { get; set; }
        /// <summary>
        /// Number of successive tip defects is above this thresh, tip flag is set. TipCnt:弱缺点集数阀值，表示对应缺点不间断出现次数大于TipCnt对应数值时，提示标识出现。
        /// </summary>
        int TipCnt { get; set; }
        /// <summary>
        /// Tolerance for tip defect amalgamation. To number of defects are judged as one defect. 
        /// TipTolerance:弱缺点集计的误差阀值。该阀值表的意义与Tolerance相同，但是针对于弱缺点特性设立的单独阀值。
        /// </summary>
        double TipTolerance { get; set; }

        /// <summary>
        /// Set all parameters. 设置所有的参数，包括开关标识。
        /// </summary>
        /// <param name="item">parameters, 各参数的集合</param>
        void Set(IJudgeItem item);
    }

    /// <summary>
    /// IParamUC is the interface where all defect type configured apparatuses need to implement. 
    /// IParamUC功能说明：缺点名称的配置界面均需要实现的接口。
    /// </summary>
    public interface IParamUC
    {
        /// <summary>
        /// Acquire so all safety additional parameter fields is from UI. 把界面上所有安全附加参数字段的值取出放到IJudgeItem中返回。
        /// </summary>
        /// <returns>set of configuration parameter of defects. 缺点配置参数的集合。</returns>
        IJudgeItem GetParam();

        /// <summary>
        /// Property of defect name. 缺点的名称属性。
        /// </summary>
        string ParamName { get; }
    }
}

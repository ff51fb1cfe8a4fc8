// Stand-in for the plug-in contract that the inspection program hands in; it is not the real
// one and holds only the members that this plug-in implements.
// 检查程序提供的插件接口的替代品，并非真实接口，只包含本插件实现的成员。
using System.Collections.Generic;
using System.Windows.Controls;

namespace IHaltWarningPlugIn
{
    /// <summary>
    /// HALT, WARNING and tip judge of one defect type. 一种缺点的HALT, WARNING及提示判别接口。
    /// </summary>
    public interface IHaltWarning
    {
        /// <summary>
        /// Set the tolerances. 设置误差。
        /// </summary>
        /// <param name="toler">Tolerance of defect judge. 缺点判别的误差。</param>
        /// <param name="toler2">Tip flag tolerance. 提示标识的误差。</param>
        void SetTolerance(double toler, double toler2);

        /// <summary>
        /// Reset. 重置。
        /// </summary>
        void Reset();

        /// <summary>
        /// Execute a HALT. 执行一次HALT。
        /// </summary>
        /// <param name="para">list of locations of defects, 缺点位置的列表</param>
        /// <returns>locations that call for a halt, 需停机的缺点位置。</returns>
        object JudgeHalt(object para);

        /// <summary>
        /// Execute a WARNING. 执行一次WARNING。
        /// </summary>
        /// <param name="para">list of locations of defects, 缺点位置的列表</param>
        /// <returns>locations that call for a warning, 需警告的缺点位置。</returns>
        object JudgeWarning(object para);

        /// <summary>
        /// Execute a tip judge. 执行一次提示标识判别。
        /// </summary>
        /// <param name="para">list of locations of defects, 缺点位置的列表</param>
        /// <returns>locations that call for a tip flag, 需提示标识的缺点位置。</returns>
        object JudgeTip(object para);
    }

    /// <summary>
    /// Manager of the judges of all defect types. 各缺点判别模块的管理接口。
    /// </summary>
    public interface IHaltWarningManager
    {
        /// <summary>
        /// Names of the defect types. 全部缺点名称。
        /// </summary>
        List<string> GetJudges();

        /// <summary>
        /// Configuration picture of a defect type. 缺点的配置界面。
        /// </summary>
        UserControl GetUI(string name);

        /// <summary>
        /// Judge of a defect type. 缺点的判别模块。
        /// </summary>
        IHaltWarning GetJudge(string name);

        /// <summary>
        /// Read configuration file. 读取配置信息。
        /// </summary>
        void Read(string fileName);

        /// <summary>
        /// Save configuration file. 存盘操作。
        /// </summary>
        void Save(string fileName);
    }
}

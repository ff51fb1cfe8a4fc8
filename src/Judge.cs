using System;
using System.Collections.Generic;
using System.Linq;
using IHaltWarningPlugIn;
using System.Windows.Controls;
using NgSuccession;
using System.Windows;
using aoi.Camera;

namespace DalleVia
{
    /// <summary>
    /// Judge is unified management interface of halting and warning of various defects. 
    /// 各缺点停机警告系列的统一管理器。
    /// </summary>
    public class Judge : IHaltWarningManager
    {
        /// <summary>
        /// list of specific warning or halting, 具体的HALT, WARNING功能模块列表。   
        /// </summary>
        private Dictionary<string, IHaltWarning> _judges;

        /// <summary>
        /// configuration picture, 配置界面。
        /// </summary>
        private UserControl _uc;

        /// <summary>
        /// constructor, fill in _judges.构造函数, 里面填充_judges。
        /// </summary>
        public Judge()
        {
            // These names must be the same keys as in HaltWarningSetting, since each
            // HaltWarningJudge looks up its item by name in its constructor.
            _judges = new Dictionary<string, IHaltWarning>();
            _judges.Add("broke", new HaltWarningJudge("broke"));
            _judges.Add("leakage", new HaltWarningJudge("leakage"));
            _judges.Add("wide", new HaltWarningJudge("wide"));
            _judges.Add("break", new HaltWarningJudge("break"));
            _judges.Add("offset", new HaltWarningJudge("offset"));
            _judges.Add("maindefect",new HaltWarningJudge("maindefect"));
            _judges.Add("weak",new HaltWarningJudge("weak"));
            _judges.Add("dpoffset",new HaltWarningJudge("dpoffset"));
            _judges.Add("nodal",new HaltWarningJudge("nodal"));
            _judges.Add("edgebroke",new HaltWarningJudge("edgebroke"));
            _judges.Add("any",new HaltWarningJudge("any"));
            _judges.Add("rough",new HaltWarningJudge("rough"));
            _judges.Add("niuqu", new HaltWarningJudge("niuqu"));
            _judges.Add("poserror", new HaltWarningJudge("poserror"));
        }

        /// <summary>
        /// Acquire the name of specific HALT or WARNING judge. 获得全部HALT, WARNING缺点名称。
        /// </summary>
        /// <returns>names, 各名称的集合。</returns>
        public List<string> GetJudges()
        {
            return this._judges.Keys.ToList();
        }

        /// <summary>
        /// Get configuration picture of specific HALT or WARNING judges. 获得具体的HALT, WARNING缺点名称的配置界面。
        /// </summary>
        /// <param name="name">name of specific defect , 缺点名称。例如，broke,leakage等。</param>
        /// <returns>UserControl</returns>
        public UserControl GetUI(string name)
        {
            // The last panel created is kept in _uc; Save later reads its values, so Save only
            // stores the defect whose panel was shown last.
            if (name == "broke")
            {
                this._uc = new UC("broke");
            }
            else if (name == "leakage")
            {
                this._uc = new UC("leakage");
            }
            else if (name == "wide")
            {
                this._uc = new UC("wide");
            }
            else if (name == "break")
            {
                this._uc = new UC("break");
            }
            else if (name == "offset")
            {
                this._uc = new UC("offset");
            }
            else if (name == "maindefect")
            {
                this._uc = new UC("maindefect");
            }
            else if (name == "weak")
            {
                this._uc = new UC("weak");
            }
            else if (name == "dpoffset")
            {
                this._uc = new UC("dpoffset");
            }
            else if (name == "nodal")
            {
                this._uc = new UC("nodal");
            }
            else if (name == "edgebroke")
            {
                this._uc = new UC("edgebroke");
            }
            else if (name == "any")
            {
                this._uc = new UC("any");
            }
            else if (name == "rough")
            {
                this._uc = new UC("rough");
            }
            else if (name == "niuqu")
            {
                this._uc = new UC("niuqu");
            }
            else if (name == "poserror")
            {
                this._uc = new UC("poserror");
            }
            // For an unknown name no new panel is made and the previous one, or null, is returned.
            return this._uc;
        } 

        /// <summary>
        /// Acquire the specific HALT or WARNING judges through defect names. 通过缺点名称，获得具体的HALT, WARNING缺点判别模块。
        /// </summary>
        /// <param name="name">defect names</param>
        /// <returns>IHaltWarning,a unified interface for all defect types, from which full-functionality defect type can be derived from. 通过该接口，可以获得相应的缺点的功能。如离死灯个数报警，弱缺点集数统计等。</returns>
        public IHaltWarning GetJudge(string name)
        {
            return _judges[name];
        }

        /// <summary>
        /// read configuration file. 读取配置信息。
        /// </summary>
        /// <param name="fileName">filepath，配置文件路径名。</param>
        public void Read(string fileName)
        {
            // Settings are loaded first so that Reset below reads the new thresholds and
            // tolerances into each judge and clears its counts.
            HaltWarningSetting.Read(fileName);
            foreach (KeyValuePair<string, IHaltWarning> kv in this._judges)
            {
                kv.Value.Reset();
            }
        }

        /// <summary>
        /// save configuration file. 存盘操作。
        /// </summary>
        /// <param name="fileName">filepath，配置文件路径名。</param>
        public void Save(string fileName)
        {
            // Without a panel from GetUI there is nothing to take over and nothing is written to
            // the file.
            if(!(this._uc is IParamUC))
            {
                return;
            }
            IParamUC uiParam = this._uc as IParamUC;
            // GetParam builds a new item on each call, so the three calls here parse the panel
            // text three times.
            HaltWarningSetting.Instance.GetItem(uiParam.ParamName).Set(uiParam.GetParam());
            GetJudge(uiParam.ParamName).SetTolerance(uiParam.GetParam().Tolerance, uiParam.GetParam().TipTolerance);
            // Reset clears the counts and applies the new thresholds, so counting restarts after
            // each save of this defect.
            GetJudge(uiParam.ParamName).Reset();
            // Writes all items, including ones not changed by this save.
            HaltWarningSetting.Instance.Save(fileName);
        }
    }
}

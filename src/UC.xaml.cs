using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DalleVia
{
    /// <summary>
    /// UC implements the configuration picture of specific defect type. 
    /// UC的功能说明：一种非功能性的实现类，用于UI的记录和保存。
    /// </summary>
    public partial class UC : UserControl, IParamUC
    {
        /// <summary>
        /// Property of defect name. 缺点的名称属性。
        /// </summary>
        public string ParamName { get; private set; }

        /// <summary>
        /// Constructor. 构造函数。
        /// </summary>
        /// <param name="name">name of defect, 缺点名称</param>
        public UC(string name)
        {
            InitializeComponent();
            this.ParamName = name;
            // The fields are filled on Loaded, after InitializeComponent has created the named
            // controls.
            this.Loaded += new RoutedEventHandler(UC_Loaded);      
        }
        
        /// <summary>
        /// Function called when loading. 加载该界面的时候掉用的函数。
        /// </summary>
        /// <param name="sender">none, 无</param>
        /// <param name="e">paarameter of event, 无</param>
        private void UC_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.ParamName == null)
            {
                return;
            }
            // Values are read when the panel loads, so edits to the settings after that are not
            // shown until it is loaded again.
            IJudgeItem param = HaltWarningSetting.Instance.GetItem(this.ParamName);
            this.chkEnableWarning.IsChecked = param.IsWarningEnable;
            this.txtSuccessCnt1.Text = param.WarningCnt.ToString();
            this.chkEnableHalting.IsChecked = param.IsHaltEnable;
            this.txtSuccessCnt2.Text = param.HaltCnt.ToString();
            this.txtTolerance.Text = param.Tolerance.ToString();

            this.txtSuccTipCnt.Text = param.TipCnt.ToString();
            this.txtTipToler.Text = param.TipTolerance.ToString();
            this.chkEnableTip.IsChecked = param.IsTipEnable;
        }

        /// <summary>
        /// Acquire so all safety additional parameter fields is from UI. 把界面上所有安全附加参数字段的值取出放到IJudgeItem中返回。
        /// </summary>
        /// <returns>set of configuration parameter of defects. 缺点配置参数的集合。</returns>
        public IJudgeItem GetParam()
        {
            JudgeItem item = new JudgeItem();
            int i = 0;
            // Text that does not parse gives 0, which is stored as the count.
            int.TryParse(this.txtSuccessCnt1.Text,out i);
            item.WarningCnt = i;

            int j = 0;
            int.TryParse(this.txtSuccessCnt2.Text,out j);
            item.HaltCnt = j;

            double d = 0.0;
            // double.TryParse uses the current culture, the same as ToString in UC_Loaded, so
            // the decimal separator matches.
            double.TryParse(this.txtTolerance.Text,out d);
            item.Tolerance = d;

            // IsChecked is read with Value; a checkbox in the indeterminate state is null there
            // and throws.
            item.IsWarningEnable = this.chkEnableWarning.IsChecked.Value;
            item.IsHaltEnable = this.chkEnableHalting.IsChecked.Value;

            int k = 0;
            int.TryParse(this.txtSuccTipCnt.Text, out k);
            item.TipCnt = k;

            double e = 0.0;
            double.TryParse(this.txtTipToler.Text, out e);
            item.TipTolerance = e;

            item.IsTipEnable = this.chkEnableTip.IsChecked.Value;

            return item;
        }

    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using DalleVia;
using IHaltWarningPlugIn;

namespace Host
{
    /// <summary>
    /// Example host that does the inspection program's part: it loads Judge, reads the settings,
    /// judges panels or shows the settings panel of a defect type.
    /// 示例宿主，代替检查程序：加载Judge，读取配置，判别面板或显示缺点的配置界面。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point. 入口函数。
        /// </summary>
        /// <param name="args">SETTINGS.xml [PANELS.txt | edit TYPE]</param>
        /// <returns>0 on success, 1 on wrong arguments. 成功为0，参数错误为1。</returns>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 3 || (args.Length == 3 && args[1] != "edit"))
            {
                Console.Error.WriteLine("usage: Host.exe SETTINGS.xml [PANELS.txt | edit TYPE]");
                return 1;
            }
            IHaltWarningManager manager = new Judge();
            manager.Read(args[0]);
            if (args.Length == 1)
            {
                foreach (string name in manager.GetJudges())
                {
                    Console.WriteLine(name);
                }
            }
            else if (args.Length == 3)
            {
                Window window = new Window();
                window.Title = args[2];
                window.Content = manager.GetUI(args[2]);
                window.SizeToContent = SizeToContent.WidthAndHeight;
                window.ShowDialog();
                manager.Save(args[0]);
            }
            else
            {
                // Each line is one panel: a defect type, then the x,y of each of its defects.
                foreach (string line in File.ReadAllLines(args[1]))
                {
                    string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0)
                    {
                        continue;
                    }
                    List<Point> locs = parts.Skip(1).Select(Point.Parse).ToList();
                    IHaltWarning judge = manager.GetJudge(parts[0]);
                    Console.WriteLine(line);
                    Print("halt", judge.JudgeHalt(locs));
                    Print("warning", judge.JudgeWarning(locs));
                    Print("tip", judge.JudgeTip(locs));
                }
            }
            return 0;
        }

        /// <summary>
        /// Print the places a judge returned, or that its switch is off. 打印返回的位置，或开关关闭。
        /// </summary>
        private static void Print(string kind, object result)
        {
            List<Point> locs = result as List<Point>;
            string text = locs == null ? "off" : string.Join(" ", locs.Select(p => p.ToString()));
            Console.WriteLine("  " + kind + ": " + text);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;

namespace DalleVia
{
    /// <summary>
    /// HaltWarningSetting is operations of configuration-related operations for halting and warning functions. 
    /// HALT,WARNING特性配置信息的管理类。
    /// </summary>
    [DataContract]
    [KnownType(typeof(JudgeItem))]
    public class HaltWarningSetting
    {
        /// <summary>
        /// invoke instance accordingly，获得该累的唯一实例
        /// </summary>
        private static HaltWarningSetting _Instance;

        /// <summary>
        /// Instance of dictionary, whose key is item name, value is specific item. 
        /// 以缺点名称为key,以IJudgeItem接口类的实例为值构成的字典。
        /// </summary>
        [DataMember]
        private Dictionary<string,IJudgeItem> _dic ;

        /// <summary>
        /// Constructor is hidden to forbidden the target instance can be created outside, 
        /// but must be gotten by Instance method.
        /// 构造函数是私有的，不允许外部随便创建类的实例。
        /// </summary>
        private HaltWarningSetting()
        {          
            // The key set is fixed here and must match the names in Judge and the ones GetItem is
            // called with; an unknown name throws KeyNotFoundException.
            _dic = new Dictionary<string,IJudgeItem>();
            _dic.Add("broke",new JudgeItem());           
            _dic.Add("leakage",new JudgeItem());
            _dic.Add("wide",new JudgeItem());
            _dic.Add("break", new JudgeItem());
            _dic.Add("offset",new JudgeItem());
            _dic.Add("maindefect",new JudgeItem());

            _dic.Add("weak",new JudgeItem());

            _dic.Add("dpoffset",new JudgeItem());
            _dic.Add("nodal",new JudgeItem());
            _dic.Add("edgebroke",new JudgeItem());
            _dic.Add("any",new JudgeItem());
            _dic.Add("rough",new JudgeItem());
            _dic.Add("niuqu", new JudgeItem());
            _dic.Add("poserror", new JudgeItem());

        }

        /// <summary>
        /// Get single instances of this class, get it through this method.
        /// 获得该类的唯一实例。
        /// </summary>
        public static HaltWarningSetting Instance
        {
            get
            {
                // Not guarded by a lock, so the first call is expected from one thread.
                if (_Instance == null)
                {
                    _Instance = new HaltWarningSetting();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Read configuration from disc file. 从光盘文件中读取配置信息。
        /// </summary>
        /// <param name="fileName">file path, 文件路径</param>
        public static void Read(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    using (Stream stream = new MemoryStream())
                    {
                        // The file is read as text and turned back into UTF-8 bytes so the
                        // serializer always gets UTF-8, whatever encoding ReadAllText detected.
                        string str = File.ReadAllText(fileName);
                        byte[] bytes = Encoding.UTF8.GetBytes(str);
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Position = 0;
                        DataContractSerializer ser = new DataContractSerializer(typeof(HaltWarningSetting));
                        HaltWarningSetting d = (HaltWarningSetting)ser.ReadObject(stream);
                        // Existing keys are overwritten one by one instead of replacing the
                        // instance, so judges that already hold _Instance see the new items. A
                        // name missing from the file throws and lands in the catch.
                        Instance._dic["broke"] = d.GetItem("broke");
                        Instance._dic["leakage"] = d.GetItem("leakage");
                        Instance._dic["wide"] = d.GetItem("wide");
                        Instance._dic["break"] = d.GetItem("break");
                        Instance._dic["offset"] = d.GetItem("offset");
                        Instance._dic["maindefect"] = d.GetItem("maindefect");

                        Instance._dic["weak"] = d.GetItem("weak");

                        Instance._dic["dpoffset"] = d.GetItem("dpoffset");
                        Instance._dic["nodal"] = d.GetItem("nodal");
                        Instance._dic["edgebroke"] = d.GetItem("edgebroke");
                        Instance._dic["any"] = d.GetItem("any");
                        Instance._dic["rough"] = d.GetItem("rough");
                        Instance._dic["niuqu"] = d.GetItem("niuqu");
                        Instance._dic["poserror"] = d.GetItem("poserror");
                    }
                }
                else
                {
                    // With no file, every item falls back to the JudgeItem defaults.
                    _Instance = new HaltWarningSetting();
                }
            }
            catch (Exception)
            {
                // Any read or parse failure resets all items to defaults; items already copied
                // before the failure are lost as well.
                _Instance = new HaltWarningSetting();
            }
        }

        /// <summary>
        /// Save configuration from disc file. 把配置信息存储到光盘文件。
        /// </summary>
        /// <param name="fileName">file path, 文件路径</param>
        public void Save(string fileName)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(HaltWarningSetting));
            string txt;
            using (StringWriter str = new StringWriter())
            {
                using (XmlTextWriter writer = new XmlTextWriter(str))
                {
                    writer.Formatting = System.Xml.Formatting.Indented;
                    // The whole dictionary is written, so the file always holds all defect types,
                    // not only the one just edited.
                    ser.WriteObject(writer, this);
                    writer.Flush();
                    // The text is taken after Flush so that buffered XML is included.
                    txt = str.ToString();
                    writer.Close();
                }
                File.WriteAllText(fileName, txt);
            }
        }

        /// <summary>
        /// Get item. 获得缺点的参数。
        /// </summary>
        /// <param name="name">name of item,缺点名称</param>
        /// <returns></returns>
        public IJudgeItem GetItem(string name)
        {
            return _dic[name];
        }
    }
}

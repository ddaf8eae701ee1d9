using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Belvato.Core.Base
{
    /// <summary>
    /// 配置项类
    /// </summary>
    public class 配置项
    {
        /// <summary>
        /// 文档对象
        /// </summary>
        public XmlDocument 文档对象 { get; } = new XmlDocument();

        /// <summary>
        /// 配置节点
        /// </summary>
        public XmlNode 配置节点 { get; }

        /// <summary>
        /// 配置文件
        /// </summary>
        public string 配置文件 { get; set; }

        /// <summary>
        /// 配置目录
        /// </summary>
        public string 配置目录
        {
            get { return Path.GetDirectoryName(配置文件) + "\\"; }
        }

        /// <summary>
        /// 配置版本
        /// </summary>
        public int 配置版本
        {
            get { return 读配置项("版本", 0); }
            set { 写配置项("版本", value); }
        }

        /// <summary>
        /// 自动保存
        /// </summary>
        public bool 自动保存
        {
            get => _自动保存;
            set { _自动保存 = value; 存到文件(); }
        }
        private bool _自动保存 { get; set; } = true;

        /// <summary>
        /// 打开配置文件
        /// </summary>
        /// <param name="文件路径"></param>
        public 配置项(string 文件路径, int 配置版本 = 0)
        {
            配置文件 = 文件路径;
            if (文件路径.Contains("\\"))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(文件路径)); //创建所有父目录
            }

            bool 文件不存在 = !File.Exists(配置文件);
            if (!文件不存在)
            {
                try
                {
                    文档对象.Load(配置文件);
                    配置节点 = 文档对象.SelectSingleNode("配置");
                }
                catch
                { 
                    文件不存在 = true;
                }
            }
            if (文件不存在)
            {
                文档对象.AppendChild(文档对象.CreateXmlDeclaration("1.0", "UTF-8", "yes"));
                XmlElement 根元素 = 文档对象.CreateElement("配置");
                配置节点 = 文档对象.AppendChild(根元素);
                写配置项("版本", 配置版本);
            }
        }

        /// <summary>
        /// 存到文件
        /// </summary>
        /// <param name="强制保存">强制保存</param>
        public void 存到文件(bool 强制保存 = false)
        {
            if (_自动保存 | 强制保存)
            {
                try { 文档对象.Save(配置文件); } catch { }
            }
        }


        /// <summary>
        /// 枚举指定节点下的子节点的节点名
        /// </summary>
        /// <param name="节点路径"></param>
        /// <returns></returns>
        public List<string> 枚举节点(string 节点路径 = "*")
        {
            XmlNodeList 直接子节点 = 节点路径 == "*" ? 配置节点.SelectNodes(节点路径) : 配置节点.SelectSingleNode(节点路径)?.ChildNodes;
            if (直接子节点 == null) { return new List<string>(); }
            List<string> 节点名集合 = new List<string>(直接子节点.Count);
            for (int i = 0; i < 直接子节点.Count; i++)
            {
                节点名集合.Add(直接子节点.Item(i).Name);
            }
            return 节点名集合;
        }


        /// <summary>
        /// 创建节点
        /// </summary>
        /// <param name="节点路径"></param>
        public XmlNode 创建节点(string 节点路径)
        {
            string[] 节点名队列 = 节点路径.Split(new string[]{"/"}, StringSplitOptions.RemoveEmptyEntries);
            XmlNode 最表层节点 = 配置节点.SelectSingleNode(节点名队列[0]);
            if (最表层节点 == null)
            {
                最表层节点 = 文档对象.CreateElement(节点名队列[0]);
                配置节点.AppendChild(最表层节点);
            }
            if (节点名队列.Length == 1) { return 最表层节点; }

            string 拼接节点路径 = 节点名队列[0];
            XmlNode 父节点 = 最表层节点;
            XmlNode 当前节点 = null;

            for (int i = 1; i < 节点名队列.Length; i++)
            {
                拼接节点路径 += "/" + 节点名队列[i];
                当前节点 = 配置节点.SelectSingleNode(拼接节点路径);
                if (当前节点 == null)
                {
                    当前节点 = 文档对象.CreateElement(节点名队列[i]);
                    父节点.AppendChild(当前节点);
                }
                父节点 = 当前节点;
            }
            return 当前节点;
        }

        /// <summary>
        /// 寻找节点
        /// </summary>
        /// <param name="节点路径"></param>
        public XmlNode 寻找节点(string 节点路径)
        {
            return 配置节点.SelectSingleNode(节点路径);
        }


        /// <summary>
        /// 存在节点
        /// </summary>
        /// <param name="节点路径"></param>
        public bool 存在节点(string 节点路径)
        {
            return 配置节点.SelectSingleNode(节点路径) != null;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        public void 删除节点(string 节点路径)
        {
            XmlNode 目标节点 = 寻找节点(节点路径);
            if (目标节点 == null) { return; }
            目标节点.ParentNode.RemoveChild(目标节点);
            存到文件();
        }

        /// <summary>
        /// 改名节点
        /// </summary>
        /// <param name="节点路径"></param>
        /// <param name="新节点名"></param>
        public void 改名节点(string 节点路径, string 新节点名)
        {
            XmlNode 目标节点 = 寻找节点(节点路径);
            if (目标节点 == null) { return; }
            XmlNode 重命名后的新节点 = 文档对象.CreateElement(新节点名);
            重命名后的新节点.InnerXml = 目标节点.InnerXml;
            目标节点.ParentNode.ReplaceChild(重命名后的新节点, 目标节点);
            存到文件();
        }

        /// <summary>
        /// 删配置项
        /// </summary>
        /// <param name="节点路径"></param>
        public void 删配置项(string 节点路径)
        {
            XmlNode 目标节点 = 寻找节点(节点路径);
            if (目标节点 == null) { return; }

            string[] 节点名队列 = 节点路径.Split(new string[]{"/"}, StringSplitOptions.RemoveEmptyEntries);
            if (节点名队列.Length == 0)
            {
                配置节点.RemoveChild(目标节点);
            }
            else
            {
                int 迭代次数 = 节点名队列.Length + 1;
                XmlNode 下级节点 = 目标节点;
                XmlNode 上级节点 = 目标节点.ParentNode;
                for (int i = 0; i < 迭代次数; i++)
                {
                    上级节点.RemoveChild(下级节点);
                    下级节点 = 上级节点;
                    上级节点 = 上级节点.ParentNode;
                    if (下级节点.SelectNodes("*").Count > 0) { break; }
                }
            }
            存到文件();
        }

        /// <summary>
        /// 删表格项
        /// </summary>
        /// <param name="节点路径"></param>
        public void 删表格项(string 节点路径)
        {
            删配置项(节点路径 + "/表格");
        }


        /// <summary>
        /// 写配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="写入的值">写入的值</param>
        public void 写配置项(string 节点路径, object 写入的值)
        {
            创建节点(节点路径).InnerText = 写入的值 != null ? 写入的值.ToString() : null;
            存到文件();
        }


        /// <summary>
        /// 读配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="默认的值">默认的值</param>
        public string 读配置项(string 节点路径, string 默认的值 = "")
        {
            XmlNode 节点 = 寻找节点(节点路径);
            if (节点 != null)  { return 节点.InnerText; }
            else               { return 默认的值; }
        }
        /// <summary>
        /// 读配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="默认的值">默认的值</param>
        public bool 读配置项(string 节点路径, bool 默认的值)
        {
            string 文本值 = 读配置项(节点路径, "");
            return (文本值 != string.Empty) ? bool.Parse(文本值) : 默认的值;
        }
        /// <summary>
        /// 读配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="默认的值">默认的值</param>
        public int 读配置项(string 节点路径, int 默认的值)
        {
            string 文本值 = 读配置项(节点路径, "");
            return (文本值 != string.Empty) ? int.Parse(文本值) : 默认的值;
        }
        /// <summary>
        /// 读配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="默认的值">默认的值</param>
        public float 读配置项(string 节点路径, float 默认的值)
        {
            string 文本值 = 读配置项(节点路径, "");
            return (文本值 != string.Empty) ? float.Parse(文本值) : 默认的值;
        }
        /// <summary>
        /// 读配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="默认的值">默认的值</param>
        public double 读配置项(string 节点路径, double 默认的值)
        {
            string 文本值 = 读配置项(节点路径, "");
            return (文本值 != string.Empty) ? double.Parse(文本值) : 默认的值;
        }
        /// <summary>
        /// 读配置项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="默认的值">默认的值</param>
        public decimal 读配置项(string 节点路径, decimal 默认的值)
        {
            string 文本值 = 读配置项(节点路径, "");
            return (文本值 != string.Empty) ? decimal.Parse(文本值) : 默认的值;
        }


        /// <summary>
        /// 写列表项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="列表">列表</param>
        public void 写列表项(string 节点路径, List<string> 列表)
        {
            XmlNode 列表节点 = 创建节点(节点路径);
            列表节点.RemoveAll();

            for (int 行数 = 0; 行数 < 列表.Count; 行数++)
            {
                XmlElement 行节点 = 文档对象.CreateElement("行数");
                行节点.SetAttribute("H", 行数.ToString());
                行节点.InnerText = 列表[行数];
                列表节点.AppendChild(行节点);
            }
            存到文件();
        }
        /// <summary>
        /// 写列表项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="列表">列表</param>
        public void 写列表项(string 节点路径, List<List<string>> 列表)
        {
            XmlNode 列表节点 = 创建节点(节点路径);
            列表节点.RemoveAll();

            for (int 行 = 0; 行 < 列表.Count; 行++)
            {
                XmlNode 行节点 = 文档对象.CreateElement("行数");
                ((XmlElement)行节点).SetAttribute("H", 行.ToString());

                for (int 列 = 0; 列 < 列表[行].Count; 列++)
                {
                    XmlElement 列节点 = 文档对象.CreateElement("列数");
                    列节点.SetAttribute("L", 列.ToString());
                    列节点.InnerText = 列表[行][列];
                    行节点.AppendChild(列节点);
                }
                列表节点.AppendChild(行节点);
            }
            存到文件();
        }
        /// <summary>
        /// 读列表项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="列表">返回的列表</param>
        public bool 读列表项(string 节点路径, out List<string> 列表)
        {
            XmlNode 列表节点 = 寻找节点(节点路径);
            if (列表节点 == null)
            {
                列表 = null;
                return false;
            }

            XmlNodeList 行节点s = 列表节点.SelectNodes("行数");
            列表 = new List<string>(行节点s.Count);
            if (行节点s.Count == 0) { return false; }

            for (int 行数 = 0; 行数 < 行节点s.Count; 行数++)
            {
                列表.Add(行节点s.Item(行数).InnerText);
            }
            return true;
        }
        /// <summary>
        /// 读列表项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="列表">返回的列表</param>
        public bool 读列表项(string 节点路径, out List<List<string>> 列表)
        {
            XmlNode 列表节点 = 寻找节点(节点路径);
            if (列表节点 == null)
            {
                列表 = null;
                return false;
            }

            XmlNodeList 行节点s = 列表节点.SelectNodes("行数");
            列表 = new List<List<string>>(行节点s.Count);
            if (行节点s.Count == 0) { return false; }

            for (int 行 = 0; 行 < 行节点s.Count; 行++)
            {
                XmlNodeList 列节点s = 行节点s.Item(行).SelectNodes("列数");
                List<string> 临时列表 = new List<string>(列节点s.Count);
                for (int 列 = 0; 列 < 列节点s.Count; 列++)
                {
                    临时列表.Add(列节点s.Item(列).InnerText);
                }
                列表.Add(临时列表);
            }
            return true;
        }


        /// <summary>
        /// 写表格项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="表格">列表</param>
        public void 写表格项(string 节点路径, DataGridView 表格)
        {
            int 有效的数据量 = 表格.RowCount - (表格.AllowUserToAddRows ? 1 : 0);
            List<List<string>> 二维临时缓冲集合 = new List<List<string>>(有效的数据量);

            for (int 行 = 0; 行 < 有效的数据量; 行++)
            {
                List<string> 一维临时缓冲集合 = new List<string>(表格.ColumnCount);
                for (int 列 = 0; 列 < 表格.ColumnCount; 列++)
                {
                    一维临时缓冲集合.Add(表格.Rows[行].Cells[列].Value?.ToString());
                }
                二维临时缓冲集合.Add(一维临时缓冲集合);
            }

            if (有效的数据量 == 0)
            {
                删配置项(节点路径 + "/表格");
                return;
            }
            写列表项(节点路径 + "/表格", 二维临时缓冲集合);
        }

        /// <summary>
        /// 读表格项
        /// </summary>
        /// <param name="节点路径">节点路径</param>
        /// <param name="表格">表格对象</param>
        /// <returns></returns>
        public bool 读表格项(string 节点路径, DataGridView 表格)
        {
            表格.Rows.Clear();
            if (!读列表项(节点路径 + "/表格", out List<List<string>> 行列表)) { return false; }

            int 列数 = 行列表[0].Count;
            for (int 行 = 0; 行 < 行列表.Count; 行++)
            {
                object[] 行数据 = new object[列数];
                for (int 列 = 0; 列 < 列数; 列++)
                {
                    if (表格.Columns[列] is DataGridViewCheckBoxColumn)
                    {
                        行数据[列] = (行列表[行][列] != string.Empty) ? bool.Parse(行列表[行][列]) : false;
                    }
                    else
                    {
                        行数据[列] = 行列表[行][列];
                    }
                }
                表格.Rows.Add(行数据);
            }
            return true;
        }
    }
}

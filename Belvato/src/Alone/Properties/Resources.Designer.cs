namespace Belvato.Alone.Properties
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belvato.Alone.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找类似 (图标) 的 System.Drawing.Icon 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Icon Icon
        {
            get
            {
                object obj = ResourceManager.GetObject("Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Logo
        {
            get
            {
                object obj = ResourceManager.GetObject("Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 保存
        {
            get
            {
                object obj = ResourceManager.GetObject("保存", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 全部
        {
            get
            {
                object obj = ResourceManager.GetObject("全部", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 全部取消
        {
            get
            {
                object obj = ResourceManager.GetObject("全部取消", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 全部收缩
        {
            get
            {
                object obj = ResourceManager.GetObject("全部收缩", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 删除
        {
            get
            {
                object obj = ResourceManager.GetObject("删除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 刷新
        {
            get
            {
                object obj = ResourceManager.GetObject("刷新", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 历史 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 历史
        {
            get
            {
                object obj = ResourceManager.GetObject("历史", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 号码验证
        {
            get
            {
                object obj = ResourceManager.GetObject("号码验证", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 向上箭头
        {
            get
            {
                object obj = ResourceManager.GetObject("向上箭头", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 向下箭头
        {
            get
            {
                object obj = ResourceManager.GetObject("向下箭头", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 圆点灰色
        {
            get
            {
                object obj = ResourceManager.GetObject("圆点灰色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 圆点红色
        {
            get
            {
                object obj = ResourceManager.GetObject("圆点红色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 圆点绿色
        {
            get
            {
                object obj = ResourceManager.GetObject("圆点绿色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 圆点黄色
        {
            get
            {
                object obj = ResourceManager.GetObject("圆点黄色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 在线人数
        {
            get
            {
                object obj = ResourceManager.GetObject("在线人数", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 坐标灰色
        {
            get
            {
                object obj = ResourceManager.GetObject("坐标灰色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 坐标红色
        {
            get
            {
                object obj = ResourceManager.GetObject("坐标红色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 坐标绿色
        {
            get
            {
                object obj = ResourceManager.GetObject("坐标绿色", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 复制
        {
            get
            {
                object obj = ResourceManager.GetObject("复制", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 大底集合
        {
            get
            {
                object obj = ResourceManager.GetObject("大底集合", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 左右切换
        {
            get
            {
                object obj = ResourceManager.GetObject("左右切换", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 帮助
        {
            get
            {
                object obj = ResourceManager.GetObject("帮助", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 恢复
        {
            get
            {
                object obj = ResourceManager.GetObject("恢复", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 探测准星
        {
            get
            {
                object obj = ResourceManager.GetObject("探测准星", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 探测窗口
        {
            get
            {
                object obj = ResourceManager.GetObject("探测窗口", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 提示消息
        {
            get
            {
                object obj = ResourceManager.GetObject("提示消息", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 放弃
        {
            get
            {
                object obj = ResourceManager.GetObject("放弃", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 更多功能
        {
            get
            {
                object obj = ResourceManager.GetObject("更多功能", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 查询
        {
            get
            {
                object obj = ResourceManager.GetObject("查询", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 校对数据
        {
            get
            {
                object obj = ResourceManager.GetObject("校对数据", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 格式号码
        {
            get
            {
                object obj = ResourceManager.GetObject("格式号码", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 模拟开奖
        {
            get
            {
                object obj = ResourceManager.GetObject("模拟开奖", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 出错 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 消息出错
        {
            get
            {
                object obj = ResourceManager.GetObject("消息出错", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 异常 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 消息异常
        {
            get
            {
                object obj = ResourceManager.GetObject("消息异常", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 未知 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 消息未知
        {
            get
            {
                object obj = ResourceManager.GetObject("消息未知", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 正常 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 消息正常
        {
            get
            {
                object obj = ResourceManager.GetObject("消息正常", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 添加
        {
            get
            {
                object obj = ResourceManager.GetObject("添加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 清空
        {
            get
            {
                object obj = ResourceManager.GetObject("清空", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 生成胆码
        {
            get
            {
                object obj = ResourceManager.GetObject("生成胆码", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 目录 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 目录
        {
            get
            {
                object obj = ResourceManager.GetObject("目录", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 空白窗口 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 空白窗口
        {
            get
            {
                object obj = ResourceManager.GetObject("空白窗口", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 箭头右向 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 箭头右向
        {
            get
            {
                object obj = ResourceManager.GetObject("箭头右向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 箭头左向 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 箭头左向
        {
            get
            {
                object obj = ResourceManager.GetObject("箭头左向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 粘贴
        {
            get
            {
                object obj = ResourceManager.GetObject("粘贴", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 红箭四向
        {
            get
            {
                object obj = ResourceManager.GetObject("红箭四向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 绿箭右向
        {
            get
            {
                object obj = ResourceManager.GetObject("绿箭右向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 绿箭左向
        {
            get
            {
                object obj = ResourceManager.GetObject("绿箭左向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 编辑 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 编辑
        {
            get
            {
                object obj = ResourceManager.GetObject("编辑", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 缩水功能
        {
            get
            {
                object obj = ResourceManager.GetObject("缩水功能", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 范围一项
        {
            get
            {
                object obj = ResourceManager.GetObject("范围一项", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 范围不限
        {
            get
            {
                object obj = ResourceManager.GetObject("范围不限", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 蓝箭上向
        {
            get
            {
                object obj = ResourceManager.GetObject("蓝箭上向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 蓝箭下向
        {
            get
            {
                object obj = ResourceManager.GetObject("蓝箭下向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 蓝箭右向
        {
            get
            {
                object obj = ResourceManager.GetObject("蓝箭右向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 蓝箭左向
        {
            get
            {
                object obj = ResourceManager.GetObject("蓝箭左向", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 表格
        {
            get
            {
                object obj = ResourceManager.GetObject("表格", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 计算倍投
        {
            get
            {
                object obj = ResourceManager.GetObject("计算倍投", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 计算机
        {
            get
            {
                object obj = ResourceManager.GetObject("计算机", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 工具栏 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 选择框_已选中
        {
            get
            {
                object obj = ResourceManager.GetObject("选择框_已选中", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 工具栏 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 选择框_未选中
        {
            get
            {
                object obj = ResourceManager.GetObject("选择框_未选中", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 配置
        {
            get
            {
                object obj = ResourceManager.GetObject("配置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 钥匙 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 钥匙
        {
            get
            {
                object obj = ResourceManager.GetObject("钥匙", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 锁定 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 锁定
        {
            get
            {
                object obj = ResourceManager.GetObject("锁定", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 位图样式 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 黄金分割
        {
            get
            {
                object obj = ResourceManager.GetObject("黄金分割", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化的 默认横幅 资源。
        /// </summary>
        internal static System.Drawing.Bitmap 默认横幅
        {
            get
            {
                object obj = ResourceManager.GetObject("默认横幅", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

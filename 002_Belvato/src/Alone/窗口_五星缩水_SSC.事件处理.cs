using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvato.Core;

namespace Belvato.Alone
{
    partial class 窗口_五星缩水_SSC
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动代码

        /// <summary>
        /// 处理 <see cref="按钮_零一二_添加" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_零一二_添加_Click(object sender, EventArgs e)
        {
            string temp = string.Empty;
            temp += 按钮换色.选中状态(按钮_零一二_万位_零) ? "0" : "";
            temp += 按钮换色.选中状态(按钮_零一二_万位_一) ? "1" : "";
            temp += 按钮换色.选中状态(按钮_零一二_万位_二) ? "2" : "";
            temp += 按钮换色.选中状态(按钮_零一二_千位_零) ? "0" : "";
            temp += 按钮换色.选中状态(按钮_零一二_千位_一) ? "1" : "";
            temp += 按钮换色.选中状态(按钮_零一二_千位_二) ? "2" : "";
            temp += 按钮换色.选中状态(按钮_零一二_百位_零) ? "0" : "";
            temp += 按钮换色.选中状态(按钮_零一二_百位_一) ? "1" : "";
            temp += 按钮换色.选中状态(按钮_零一二_百位_二) ? "2" : "";
            temp += 按钮换色.选中状态(按钮_零一二_十位_零) ? "0" : "";
            temp += 按钮换色.选中状态(按钮_零一二_十位_一) ? "1" : "";
            temp += 按钮换色.选中状态(按钮_零一二_十位_二) ? "2" : "";
            temp += 按钮换色.选中状态(按钮_零一二_个位_零) ? "0" : "";
            temp += 按钮换色.选中状态(按钮_零一二_个位_一) ? "1" : "";
            temp += 按钮换色.选中状态(按钮_零一二_个位_二) ? "2" : "";
            if (temp.Length == 5)
            {
                编辑框_零一二.AppendText(temp + " ");
            }
        }

        /// <summary>
        /// 处理 <see cref="按钮_零一二_清空" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_零一二_清空_Click(object sender, EventArgs e)
        {
            按钮换色 专属 = new 按钮换色(零一二路_按钮数组());
            专属.取消选中();
        }

        /// <summary>
        /// 按当前条件执行缩水，并返回缩水结果。
        /// </summary>
        /// <returns>缩水后的号码.</returns>
        private string 按钮_缩水_被点击()
        {
            string 大底号码 = string.Empty, 垃圾号码 = string.Empty;
            Core.Base.界面.同步更新(() =>
            {
                编辑框_缩水结果.Text = string.Empty;
                大底号码 = 组件_缩水控制.大底号码;
                垃圾号码 = 组件_缩水控制.垃圾号码;
            });
            缩水操作.初始化值(this.组件_缩水控制.缓存标记, 大底号码, 垃圾号码);
            string 型态, 效况;
            List<string> 型态容器 = new List<string>(6), 效况容器 = new List<string>(6);
            型态 = this.组件_胆码行一.组合号码;
            if (型态 != string.Empty)
            {
                型态容器.Add(型态);
                效况 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行一_出现零次)) { 效况 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现一次)) { 效况 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现二次)) { 效况 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现三次)) { 效况 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现四次)) { 效况 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现五次)) { 效况 += "5"; }
                if (效况 == string.Empty) { 效况 = "12345"; }
                效况容器.Add(效况);
            }
            效况 = string.Empty;
            型态 = this.组件_胆码行二.组合号码;
            if (型态 != string.Empty)
            {
                型态容器.Add(型态);
                效况 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行二_出现零次)) { 效况 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现一次)) { 效况 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现二次)) { 效况 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现三次)) { 效况 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现四次)) { 效况 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现五次)) { 效况 += "5"; }
                if (效况 == string.Empty) { 效况 = "12345"; }
                效况容器.Add(效况);
            }
            型态 = this.组件_胆码行三.组合号码;
            if (型态 != string.Empty)
            {
                型态容器.Add(型态);
                效况 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行三_出现零次)) { 效况 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现一次)) { 效况 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现二次)) { 效况 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现三次)) { 效况 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现四次)) { 效况 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现五次)) { 效况 += "5"; }
                if (效况 == string.Empty) { 效况 = "12345"; }
                效况容器.Add(效况);
            }
            型态 = this.组件_胆码行四.组合号码;
            if (型态 != string.Empty)
            {
                型态容器.Add(型态);
                效况 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行四_出现零次)) { 效况 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现一次)) { 效况 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现二次)) { 效况 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现三次)) { 效况 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现四次)) { 效况 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现五次)) { 效况 += "5"; }
                if (效况 == string.Empty) { 效况 = "12345"; }
                效况容器.Add(效况);
            }
            型态 = this.组件_胆码行五.组合号码;
            if (型态 != string.Empty)
            {
                型态容器.Add(型态);
                效况 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行五_出现零次)) { 效况 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现一次)) { 效况 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现二次)) { 效况 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现三次)) { 效况 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现四次)) { 效况 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现五次)) { 效况 += "5"; }
                if (效况 == string.Empty) { 效况 = "12345"; }
                效况容器.Add(效况);
            }
            型态 = this.组件_胆码行六.组合号码;
            if (型态 != string.Empty)
            {
                型态容器.Add(型态);
                效况 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行六_出现零次)) { 效况 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现一次)) { 效况 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现二次)) { 效况 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现三次)) { 效况 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现四次)) { 效况 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现五次)) { 效况 += "5"; }
                if (效况 == string.Empty) { 效况 = "12345"; }
                效况容器.Add(效况);
            }
            bool 重量 = this.选择框_胆码_胆码计重.Checked;
            this.缩水操作.留胆码(重量, 型态容器, 效况容器, this.组件_容错_胆码.最少容错, this.组件_容错_胆码.最多容错);
            this.缩水操作.杀定位(new string[]{
                this.组件_定位万位.组合号码,
                this.组件_定位千位.组合号码,
                this.组件_定位百位.组合号码,
                this.组件_定位十位.组合号码,
                this.组件_定位个位.组合号码}
            , this.组件_容错_定位.最少容错, this.组件_容错_定位.最多容错);
            this.缩水操作.杀复式(new string[]{
                this.组件_复式万位.组合号码,
                this.组件_复式千位.组合号码,
                this.组件_复式百位.组合号码,
                this.组件_复式十位.组合号码,
                this.组件_复式个位.组合号码});
            int temp;
            List<Button> array = 和值按钮_按钮数组();
            List<int> 旋儿 = new List<int>(array.Count);
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    旋儿.Add(int.Parse(array[temp].Text));
                }
            }
            this.缩水操作.杀和值(旋儿);
            this.缩水操作.杀和尾(this.组件_和尾.组合号码);
            this.缩水操作.杀跨度(this.组件_跨度.整型号码);
            this.缩水操作.留范围(this.组件_最小号.组合号码, this.组件_最大号.组合号码);
            string 保留大号 = string.Empty;
            array = 大小按钮_按钮数组();
            List<string> 旋转 = new List<string>(array.Count);
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    旋转.Add(array[temp].Text);
                }
            }
            array = 保留大号按钮_按钮数组();
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    保留大号 += temp.ToString();
                }
            }
            if (保留大号 == string.Empty) { 保留大号 = "012345"; }
            this.缩水操作.杀大小(旋转, 保留大号);
            string 保留奇号 = string.Empty;
            array = 奇偶按钮_按钮数组();
            List<string> 奇 = new List<string>(array.Count);
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    奇.Add(array[temp].Text);
                }
            }
            array = 保留奇号按钮_按钮数组();
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    保留奇号 += temp.ToString();
                }
            }
            if (保留奇号 == string.Empty) { 保留奇号 = "012345"; }
            this.缩水操作.杀奇偶(奇, 保留奇号);
            string 保留质号 = string.Empty;
            array = 质合按钮_按钮数组();
            List<string> 质 = new List<string>(array.Count);
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    质.Add(array[temp].Text);
                }
            }
            array = 保留质号按钮_按钮数组();
            for (temp = 0; temp < array.Count; temp++)
            {
                if (按钮换色.选中状态(array[temp]))
                {
                    保留质号 += temp.ToString();
                }
            }
            if (保留质号 == string.Empty) { 保留质号 = "012345"; }
            this.缩水操作.杀质合(质, 保留质号);
            List<string> 零一二路 = new List<string>(编辑框_零一二.Text.空格分割());
            this.缩水操作.零一二路(零一二路.Distinct().ToList());
            if (按钮换色.选中状态(按钮_排除_组5))
            {
                this.缩水操作.杀组5();
            }
            if (按钮换色.选中状态(按钮_排除_组10))
            {
                this.缩水操作.杀组10();
            }
            if (按钮换色.选中状态(按钮_排除_组20))
            {
                this.缩水操作.杀组20();
            }
            if (按钮换色.选中状态(按钮_排除_组30))
            {
                this.缩水操作.杀组30();
            }
            if (按钮换色.选中状态(按钮_排除_组60))
            {
                this.缩水操作.杀组60();
            }
            if (按钮换色.选中状态(按钮_排除_组120))
            {
                this.缩水操作.杀组120();
            }
            if (按钮换色.选中状态(按钮_排除_豹子))
            {
                this.缩水操作.杀豹子();
            }
            if (按钮换色.选中状态(按钮_排除_二码))
            {
                this.缩水操作.杀二码();
            }
            if (按钮换色.选中状态(按钮_排除_三码))
            {
                this.缩水操作.杀三码();
            }
            if (按钮换色.选中状态(按钮_排除_四码))
            {
                this.缩水操作.杀四码();
            }
            if (按钮换色.选中状态(按钮_排除_五码))
            {
                this.缩水操作.杀五码();
            }
            if (按钮换色.选中状态(按钮_排除_不连))
            {
                this.缩水操作.杀不连();
            }
            if (按钮换色.选中状态(按钮_排除_二连))
            {
                this.缩水操作.杀二连();
            }
            if (按钮换色.选中状态(按钮_排除_三连))
            {
                this.缩水操作.杀三连();
            }
            if (按钮换色.选中状态(按钮_排除_四连))
            {
                this.缩水操作.杀四连();
            }
            if (按钮换色.选中状态(按钮_排除_五连))
            {
                this.缩水操作.杀五连();
            }
            if (按钮换色.选中状态(按钮_排除_没牛))
            {
                this.缩水操作.杀没牛();
            }
            if (按钮换色.选中状态(按钮_排除_牛牛))
            {
                this.缩水操作.杀牛牛();
            }
            if (按钮换色.选中状态(按钮_排除_牛一))
            {
                this.缩水操作.杀牛一();
            }
            if (按钮换色.选中状态(按钮_排除_牛二))
            {
                this.缩水操作.杀牛二();
            }
            if (按钮换色.选中状态(按钮_排除_牛三))
            {
                this.缩水操作.杀牛三();
            }
            if (按钮换色.选中状态(按钮_排除_牛四))
            {
                this.缩水操作.杀牛四();
            }
            if (按钮换色.选中状态(按钮_排除_牛五))
            {
                this.缩水操作.杀牛五();
            }
            if (按钮换色.选中状态(按钮_排除_牛六))
            {
                this.缩水操作.杀牛六();
            }
            if (按钮换色.选中状态(按钮_排除_牛七))
            {
                this.缩水操作.杀牛七();
            }
            if (按钮换色.选中状态(按钮_排除_牛八))
            {
                this.缩水操作.杀牛八();
            }
            if (按钮换色.选中状态(按钮_排除_牛九))
            {
                this.缩水操作.杀牛九();
            }
            this.组件_缩水控制.注数(this.缩水操作.容错处理(this.组件_缩水控制.最少容错, this.组件_缩水控制.最多容错));
            string 缩水结果 = this.缩水操作.输出号码();
            Core.Base.界面.异步更新(() =>
            {
                this.组件_缩水结果.自动写出(缩水结果);
            });
            return 缩水结果;
        }

        /// <summary>
        /// 清空所有缩水条件。
        /// </summary>
        private void 按钮_清空条件_被点击()
        {
            this.选择框_胆码_胆码计重.Checked = false;
            this.组件_胆码行一_全选清空.清空();
            this.组件_胆码行二_全选清空.清空();
            this.组件_胆码行三_全选清空.清空();
            this.组件_胆码行四_全选清空.清空();
            this.组件_胆码行五_全选清空.清空();
            this.组件_胆码行六_全选清空.清空();
            this.组件_定位万位_全选清空.清空();
            this.组件_定位千位_全选清空.清空();
            this.组件_定位百位_全选清空.清空();
            this.组件_定位十位_全选清空.清空();
            this.组件_定位个位_全选清空.清空();
            this.组件_复式万位_全选清空.清空();
            this.组件_复式千位_全选清空.清空();
            this.组件_复式百位_全选清空.清空();
            this.组件_复式十位_全选清空.清空();
            this.组件_复式个位_全选清空.清空();
            this.组件_和尾_全选清空.清空();
            this.组件_跨度_全选清空.清空();
            this.组件_最大号_全选清空.清空();
            this.组件_最小号_全选清空.清空();
            按钮换色 专属 = new 按钮换色(和值按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(排除按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(大小按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(保留大号按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(奇偶按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(保留奇号按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(质合按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(保留质号按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(零一二路_按钮数组());
            专属.取消选中();
            编辑框_零一二.Text = string.Empty;
        }

        /// <summary>
        /// 处理 <see cref="按钮_清空_杀特殊" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            按钮换色 专属 = new 按钮换色(16);
            专属.添加按钮(按钮_排除_组5);
            专属.添加按钮(按钮_排除_组10);
            专属.添加按钮(按钮_排除_组20);
            专属.添加按钮(按钮_排除_组30);
            专属.添加按钮(按钮_排除_组60);
            专属.添加按钮(按钮_排除_组120);
            专属.添加按钮(按钮_排除_豹子);
            专属.添加按钮(按钮_排除_二码);
            专属.添加按钮(按钮_排除_三码);
            专属.添加按钮(按钮_排除_四码);
            专属.添加按钮(按钮_排除_五码);
            专属.添加按钮(按钮_排除_不连);
            专属.添加按钮(按钮_排除_二连);
            专属.添加按钮(按钮_排除_三连);
            专属.添加按钮(按钮_排除_四连);
            专属.添加按钮(按钮_排除_五连);
            专属.取消选中();
        }

        /// <summary>
        /// 处理 <see cref="按钮_清空_杀形态" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
        {
            按钮换色 专属 = new 按钮换色(保留大号按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(保留奇号按钮_按钮数组());
            专属.取消选中();
            专属 = new 按钮换色(保留质号按钮_按钮数组());
            专属.取消选中();
        }

        /// <summary>
        /// 在按钮处弹出形态菜单，按所选形态选中组件中的号码。
        /// </summary>
        /// <param name="按钮">弹出菜单的按钮.</param>
        /// <param name="组件">要选中号码的组件.</param>
        private void 十位数字_形态选中(Button 按钮, Core.组件_十个数字_从零开始 组件)
        {
            按钮菜单.弹出菜单(按钮, new Dictionary<string, Action>(6)
            {{
                "大号",
                () =>
                {
                    组件.选中大号();
                }
            }, {
                "小号",
                () =>
                {
                    组件.选中小号();
                }
            }, {
                "奇号",
                () =>
                {
                    组件.选中奇号();
                }
            }, {
                "偶号",
                () =>
                {
                    组件.选中偶号();
                }
            }, {
                "质号",
                () =>
                {
                    组件.选中质号();
                }
            }, {
                "合号",
                () =>
                {
                    组件.选中合号();
                }
            }});
        }

        /// <summary>
        /// 处理 <see cref="按钮_胆码行一_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_胆码行一_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_胆码行一_形态选中, this.组件_胆码行一);
        }

        /// <summary>
        /// 处理 <see cref="按钮_胆码行二_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_胆码行二_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_胆码行二_形态选中, this.组件_胆码行二);
        }

        /// <summary>
        /// 处理 <see cref="按钮_胆码行三_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_胆码行三_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_胆码行三_形态选中, this.组件_胆码行三);
        }

        /// <summary>
        /// 处理 <see cref="按钮_胆码行四_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_胆码行四_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_胆码行四_形态选中, this.组件_胆码行四);
        }

        /// <summary>
        /// 处理 <see cref="按钮_定位万位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_定位万位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_定位万位_形态选中, this.组件_定位万位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_定位千位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_定位千位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_定位千位_形态选中, this.组件_定位千位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_定位百位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_定位百位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_定位百位_形态选中, this.组件_定位百位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_定位十位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_定位十位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_定位十位_形态选中, this.组件_定位十位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_定位个位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_定位个位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_定位个位_形态选中, this.组件_定位个位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_复式万位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_复式万位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_复式万位_形态选中, this.组件_复式万位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_复式千位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_复式千位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_复式千位_形态选中, this.组件_复式千位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_复式百位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_复式百位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_复式百位_形态选中, this.组件_复式百位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_复式十位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_复式十位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_复式十位_形态选中, this.组件_复式十位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_复式个位_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_复式个位_形态选中_Click(object sender, EventArgs e)
        {
            this.十位数字_形态选中(this.按钮_复式个位_形态选中, this.组件_复式个位);
        }

        /// <summary>
        /// 处理 <see cref="按钮_斗牛_形态选中" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_杀斗牛_形态选中_Click(object sender, EventArgs e)
        {
            按钮菜单.弹出菜单(按钮_斗牛_形态选中, new Dictionary<string, Action>(4)
            {{
                "牛大",
                () =>
                {
                    this.wo("牛大");
                }
            }, {
                "牛小",
                () =>
                {
                    this.wo("牛小");
                }
            }, {
                "牛单",
                () =>
                {
                    this.wo("牛单");
                }
            }, {
                "牛双",
                () =>
                {
                    this.wo("牛双");
                }
            }});
        }
        #endregion
    }
}

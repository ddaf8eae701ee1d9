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
            string 路数 = string.Empty;
            路数 += 按钮换色.选中状态(按钮_零一二_万位_零) ? "0" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_万位_一) ? "1" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_万位_二) ? "2" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_千位_零) ? "0" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_千位_一) ? "1" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_千位_二) ? "2" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_百位_零) ? "0" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_百位_一) ? "1" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_百位_二) ? "2" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_十位_零) ? "0" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_十位_一) ? "1" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_十位_二) ? "2" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_个位_零) ? "0" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_个位_一) ? "1" : "";
            路数 += 按钮换色.选中状态(按钮_零一二_个位_二) ? "2" : "";
            if (路数.Length == 5)
            {
                编辑框_零一二.AppendText(路数 + " ");
            }
        }

        /// <summary>
        /// 处理 <see cref="按钮_零一二_清空" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_零一二_清空_Click(object sender, EventArgs e)
        {
            new 按钮换色(零一二路_按钮数组()).取消选中();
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
            string 号码, 次数;
            List<string> 胆码号码 = new List<string>(6), 出现次数 = new List<string>(6);
            号码 = this.组件_胆码行一.组合号码;
            if (号码 != string.Empty)
            {
                胆码号码.Add(号码);
                次数 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行一_出现零次)) { 次数 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现一次)) { 次数 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现二次)) { 次数 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现三次)) { 次数 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现四次)) { 次数 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现五次)) { 次数 += "5"; }
                if (次数 == string.Empty) { 次数 = "12345"; }
                出现次数.Add(次数);
            }
            次数 = string.Empty;
            号码 = this.组件_胆码行二.组合号码;
            if (号码 != string.Empty)
            {
                胆码号码.Add(号码);
                次数 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行二_出现零次)) { 次数 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现一次)) { 次数 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现二次)) { 次数 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现三次)) { 次数 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现四次)) { 次数 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现五次)) { 次数 += "5"; }
                if (次数 == string.Empty) { 次数 = "12345"; }
                出现次数.Add(次数);
            }
            号码 = this.组件_胆码行三.组合号码;
            if (号码 != string.Empty)
            {
                胆码号码.Add(号码);
                次数 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行三_出现零次)) { 次数 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现一次)) { 次数 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现二次)) { 次数 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现三次)) { 次数 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现四次)) { 次数 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现五次)) { 次数 += "5"; }
                if (次数 == string.Empty) { 次数 = "12345"; }
                出现次数.Add(次数);
            }
            号码 = this.组件_胆码行四.组合号码;
            if (号码 != string.Empty)
            {
                胆码号码.Add(号码);
                次数 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行四_出现零次)) { 次数 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现一次)) { 次数 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现二次)) { 次数 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现三次)) { 次数 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现四次)) { 次数 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现五次)) { 次数 += "5"; }
                if (次数 == string.Empty) { 次数 = "12345"; }
                出现次数.Add(次数);
            }
            号码 = this.组件_胆码行五.组合号码;
            if (号码 != string.Empty)
            {
                胆码号码.Add(号码);
                次数 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行五_出现零次)) { 次数 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现一次)) { 次数 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现二次)) { 次数 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现三次)) { 次数 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现四次)) { 次数 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现五次)) { 次数 += "5"; }
                if (次数 == string.Empty) { 次数 = "12345"; }
                出现次数.Add(次数);
            }
            号码 = this.组件_胆码行六.组合号码;
            if (号码 != string.Empty)
            {
                胆码号码.Add(号码);
                次数 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行六_出现零次)) { 次数 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现一次)) { 次数 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现二次)) { 次数 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现三次)) { 次数 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现四次)) { 次数 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现五次)) { 次数 += "5"; }
                if (次数 == string.Empty) { 次数 = "12345"; }
                出现次数.Add(次数);
            }
            bool 重量 = this.选择框_胆码_胆码计重.Checked;
            this.缩水操作.留胆码(重量, 胆码号码, 出现次数, this.组件_容错_胆码.最少容错, this.组件_容错_胆码.最多容错);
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
            int 下标;
            List<Button> 按钮列表 = 和值按钮_按钮数组();
            List<int> 杀和值列表 = new List<int>(按钮列表.Count);
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀和值列表.Add(int.Parse(按钮列表[下标].Text));
                }
            }
            this.缩水操作.杀和值(杀和值列表);
            this.缩水操作.杀和尾(this.组件_和尾.组合号码);
            this.缩水操作.杀跨度(this.组件_跨度.整型号码);
            this.缩水操作.留范围(this.组件_最小号.组合号码, this.组件_最大号.组合号码);
            string 保留大号 = string.Empty;
            按钮列表 = 大小按钮_按钮数组();
            List<string> 杀大小列表 = new List<string>(按钮列表.Count);
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀大小列表.Add(按钮列表[下标].Text);
                }
            }
            按钮列表 = 保留大号按钮_按钮数组();
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    保留大号 += 下标.ToString();
                }
            }
            if (保留大号 == string.Empty) { 保留大号 = "012345"; }
            this.缩水操作.杀大小(杀大小列表, 保留大号);
            string 保留奇号 = string.Empty;
            按钮列表 = 奇偶按钮_按钮数组();
            List<string> 杀奇偶列表 = new List<string>(按钮列表.Count);
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀奇偶列表.Add(按钮列表[下标].Text);
                }
            }
            按钮列表 = 保留奇号按钮_按钮数组();
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    保留奇号 += 下标.ToString();
                }
            }
            if (保留奇号 == string.Empty) { 保留奇号 = "012345"; }
            this.缩水操作.杀奇偶(杀奇偶列表, 保留奇号);
            string 保留质号 = string.Empty;
            按钮列表 = 质合按钮_按钮数组();
            List<string> 杀质合列表 = new List<string>(按钮列表.Count);
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀质合列表.Add(按钮列表[下标].Text);
                }
            }
            按钮列表 = 保留质号按钮_按钮数组();
            for (下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    保留质号 += 下标.ToString();
                }
            }
            if (保留质号 == string.Empty) { 保留质号 = "012345"; }
            this.缩水操作.杀质合(杀质合列表, 保留质号);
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
            new 按钮换色(和值按钮_按钮数组()).取消选中();
            new 按钮换色(排除按钮_按钮数组()).取消选中();
            new 按钮换色(大小按钮_按钮数组()).取消选中();
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();
            new 按钮换色(奇偶按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
            new 按钮换色(质合按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();
            new 按钮换色(零一二路_按钮数组()).取消选中();
            编辑框_零一二.Text = string.Empty;
        }

        /// <summary>
        /// 处理 <see cref="按钮_清空_杀特殊" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            按钮换色 换色 = new 按钮换色(16);
            换色.添加按钮(按钮_排除_组5);
            换色.添加按钮(按钮_排除_组10);
            换色.添加按钮(按钮_排除_组20);
            换色.添加按钮(按钮_排除_组30);
            换色.添加按钮(按钮_排除_组60);
            换色.添加按钮(按钮_排除_组120);
            换色.添加按钮(按钮_排除_豹子);
            换色.添加按钮(按钮_排除_二码);
            换色.添加按钮(按钮_排除_三码);
            换色.添加按钮(按钮_排除_四码);
            换色.添加按钮(按钮_排除_五码);
            换色.添加按钮(按钮_排除_不连);
            换色.添加按钮(按钮_排除_二连);
            换色.添加按钮(按钮_排除_三连);
            换色.添加按钮(按钮_排除_四连);
            换色.添加按钮(按钮_排除_五连);
            换色.取消选中();
        }

        /// <summary>
        /// 处理 <see cref="按钮_清空_杀形态" /> 控件的 <see cref="Control.Click" /> 项。
        /// </summary>
        /// <param name="sender">触发此事件的控件.</param>
        /// <param name="e">事件参数.</param>
        private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
        {
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();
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
                    this.斗牛形态选中("牛大");
                }
            }, {
                "牛小",
                () =>
                {
                    this.斗牛形态选中("牛小");
                }
            }, {
                "牛单",
                () =>
                {
                    this.斗牛形态选中("牛单");
                }
            }, {
                "牛双",
                () =>
                {
                    this.斗牛形态选中("牛双");
                }
            }});
        }
        #endregion
    }
}

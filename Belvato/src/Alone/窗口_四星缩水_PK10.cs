using Belvato.Common;
using Belvato.Core;
using Belvato.Core.Base;
using Belvato.Short;
using System;
using System.Windows.Forms;

namespace Belvato.Alone {
    public partial class 窗口_四星缩水_PK10 : Form {
        private System.ComponentModel.IContainer components;
        private Button 按钮_大小_小大小小;
        private Button 按钮_大小_小大小大;
        private Button 按钮_大小_小大大小;
        private Button 按钮_大小_小大大大;
        private Button 按钮_大小_大大小小;
        private Button 按钮_大小_大大小大;
        private Button 按钮_大小_大大大小;
        private Button 按钮_大小_大大大大;
        private GroupBox 分组框_杀定位;
        private 组件_全清左右 组件_定位_第四名_全选清空;
        private 组件_全清左右 组件_定位_第三名_全选清空;
        private 组件_全清左右 组件_定位_第二名_全选清空;
        private 组件_十个数字_从一开始 组件_定位_第四名;
        private 组件_十个数字_从一开始 组件_定位_第三名;
        private 组件_十个数字_从一开始 组件_定位_第二名;
        private 组件_十个数字_从一开始 组件_定位_第一名;
        private Label 标签_定位_第二名;
        private Label 标签_定位_第四名;
        private Label 标签_定位_第三名;
        private GroupBox 分组框_胆码组;
        private 组件_全清左右 组件_胆码行四_全选清空;
        private 组件_全清左右 组件_胆码行三_全选清空;
        private 组件_全清左右 组件_胆码行二_全选清空;
        private 组件_全清左右 组件_胆码行一_全选清空;
        private 组件_十个数字_从一开始 组件_胆码行四;
        private 组件_十个数字_从一开始 组件_胆码行三;
        private 组件_十个数字_从一开始 组件_胆码行二;
        private 组件_十个数字_从一开始 组件_胆码行一;
        private Button 按钮_胆码行四_出现三次;
        private Button 按钮_胆码行三_出现三次;
        private Button 按钮_胆码行二_出现三次;
        private Button 按钮_胆码行一_出现三次;
        private Button 按钮_胆码行四_出现二次;
        private Button 按钮_胆码行四_出现一次;
        private Button 按钮_胆码行四_出现零次;
        private Button 按钮_胆码行三_出现二次;
        private Button 按钮_胆码行三_出现一次;
        private Button 按钮_胆码行三_出现零次;
        private Button 按钮_胆码行二_出现二次;
        private Button 按钮_胆码行二_出现一次;
        private Button 按钮_胆码行二_出现零次;
        private Button 按钮_胆码行一_出现二次;
        private Button 按钮_胆码行一_出现一次;
        private Button 按钮_胆码行一_出现零次;
        private 组件_全清左右 组件_定位_第一名_全选清空;
        private Label 标签_定位_第一名;
        private Button 按钮_大小_小小小小;
        private Button 按钮_大小_小小小大;
        private Button 按钮_大小_小小大小;
        private Button 按钮_大小_小小大大;
        private Button 按钮_大小_大小小小;
        private Button 按钮_大小_大小小大;
        private Button 按钮_大小_大小大小;
        private Button 按钮_大小_大小大大;
        private Button 按钮_奇偶_偶偶偶偶;
        private Button 按钮_奇偶_偶偶偶奇;
        private Button 按钮_奇偶_偶偶奇偶;
        private Button 按钮_奇偶_偶偶奇奇;
        private Button 按钮_奇偶_奇偶偶偶;
        private Button 按钮_奇偶_奇偶偶奇;
        private Button 按钮_奇偶_奇偶奇偶;
        private Button 按钮_奇偶_偶奇偶偶;
        private Button 按钮_奇偶_偶奇偶奇;
        private Button 按钮_奇偶_偶奇奇偶;
        private Button 按钮_奇偶_偶奇奇奇;
        private Button 按钮_奇偶_奇奇偶偶;
        private Button 按钮_奇偶_奇奇偶奇;
        private Button 按钮_奇偶_奇奇奇偶;
        private Button 按钮_奇偶_奇奇奇奇;
        private Button 按钮_质合_合合合合;
        private Button 按钮_质合_合合合质;
        private Button 按钮_质合_合合质合;
        private Button 按钮_质合_合合质质;
        private Button 按钮_质合_质合合合;
        private Button 按钮_质合_质合合质;
        private Button 按钮_质合_质合质合;
        private Button 按钮_质合_质合质质;
        private Button 按钮_质合_合质合合;
        private Button 按钮_质合_合质合质;
        private Button 按钮_质合_合质质合;
        private Button 按钮_质合_合质质质;
        private Button 按钮_质合_质质合合;
        private Button 按钮_质合_质质合质;
        private Button 按钮_质合_质质质合;
        private Button 按钮_质合_质质质质;
        private Button 按钮_零一二_二二二二;
        private Button 按钮_零一二_二二二一;
        private Button 按钮_零一二_二二二零;
        private Button 按钮_零一二_二二一二;
        private Button 按钮_零一二_二二一一;
        private Button 按钮_零一二_二二一零;
        private Button 按钮_零一二_二二零二;
        private Button 按钮_零一二_二二零一;
        private Button 按钮_零一二_二二零零;
        private Button 按钮_零一二_二一二二;
        private Button 按钮_零一二_二一二一;
        private Button 按钮_零一二_二一二零;
        private Button 按钮_零一二_二一一二;
        private Button 按钮_零一二_二一一一;
        private Button 按钮_零一二_二一一零;
        private Button 按钮_零一二_二一零二;
        private Button 按钮_零一二_二一零一;
        private Button 按钮_零一二_二一零零;
        private Button 按钮_零一二_二零二二;
        private Button 按钮_零一二_二零二一;
        private Button 按钮_零一二_二零二零;
        private Button 按钮_零一二_二零一二;
        private Button 按钮_零一二_二零一一;
        private Button 按钮_零一二_二零一零;
        private Button 按钮_零一二_二零零二;
        private Button 按钮_零一二_二零零一;
        private Button 按钮_零一二_二零零零;
        private Button 按钮_零一二_一二二二;
        private Button 按钮_零一二_一二二一;
        private Button 按钮_零一二_一二二零;
        private Button 按钮_零一二_一二一二;
        private Button 按钮_零一二_一二一一;
        private Button 按钮_零一二_一二一零;
        private Button 按钮_零一二_一二零二;
        private Button 按钮_零一二_一二零一;
        private Button 按钮_零一二_一二零零;
        private Button 按钮_零一二_一一二二;
        private Button 按钮_零一二_一一二一;
        private Button 按钮_零一二_一一二零;
        private Button 按钮_零一二_一一一二;
        private Button 按钮_零一二_一一一一;
        private Button 按钮_零一二_一一一零;
        private Button 按钮_零一二_一一零二;
        private Button 按钮_零一二_一一零一;
        private Button 按钮_零一二_一一零零;
        private Button 按钮_零一二_一零二二;
        private Button 按钮_零一二_一零二一;
        private Button 按钮_零一二_一零二零;
        private Button 按钮_零一二_一零一二;
        private Button 按钮_零一二_一零一一;
        private Button 按钮_零一二_一零一零;
        private Button 按钮_零一二_一零零二;
        private Button 按钮_零一二_一零零一;
        private Button 按钮_零一二_一零零零;
        private Button 按钮_零一二_零二二二;
        private Button 按钮_零一二_零二二一;
        private Button 按钮_零一二_零二二零;
        private Button 按钮_零一二_零二一二;
        private Button 按钮_零一二_零二一一;
        private Button 按钮_零一二_零二一零;
        private Button 按钮_零一二_零二零二;
        private Button 按钮_零一二_零二零一;
        private Button 按钮_零一二_零二零零;
        private Button 按钮_零一二_零一二二;
        private Button 按钮_零一二_零一二一;
        private Button 按钮_零一二_零一二零;
        private Button 按钮_零一二_零一一二;
        private Button 按钮_零一二_零一一一;
        private Button 按钮_零一二_零一一零;
        private Button 按钮_零一二_零一零二;
        private Button 按钮_零一二_零一零一;
        private Button 按钮_零一二_零一零零;
        private Button 按钮_零一二_零零二二;
        private Button 按钮_零一二_零零二一;
        private Button 按钮_零一二_零零二零;
        private Button 按钮_零一二_零零一二;
        private Button 按钮_零一二_零零一一;
        private Button 按钮_零一二_零零一零;
        private Button 按钮_零一二_零零零二;
        private Button 按钮_零一二_零零零一;
        private Button 按钮_零一二_零零零零;
        private 组件_缩水控制 组件_缩水控制;
        private Button 按钮_奇偶_奇偶奇奇;
        private Button 按钮_胆码行四_出现四次;
        private Button 按钮_胆码行三_出现四次;
        private Button 按钮_胆码行二_出现四次;
        private Button 按钮_胆码行一_出现四次;
        private GroupBox 分组框_杀和值;
        private Button 按钮_和值_三十四;
        private Button 按钮_和值_三十三;
        private Button 按钮_和值_三十二;
        private Button 按钮_和值_三十一;
        private Button 按钮_和值_三十;
        private Button 按钮_和值_二十九;
        private Button 按钮_和值_二十八;
        private 组件_全清左右 组件_和值_全选清空;
        private Button 按钮_和值_二十七;
        private Button 按钮_和值_二十六;
        private Button 按钮_和值_二十五;
        private Button 按钮_和值_二十四;
        private Button 按钮_和值_二十三;
        private Button 按钮_和值_二十二;
        private Button 按钮_和值_二十一;
        private Button 按钮_和值_二十;
        private Button 按钮_和值_十九;
        private Button 按钮_和值_十八;
        private Button 按钮_和值_十七;
        private Button 按钮_和值_十六;
        private Button 按钮_和值_十五;
        private Button 按钮_和值_十四;
        private Button 按钮_和值_十三;
        private Button 按钮_和值_十二;
        private Button 按钮_和值_十一;
        private Button 按钮_和值_十;
        private Button 按钮_胆码行五_出现四次;
        private 组件_全清左右 组件_胆码行五_全选清空;
        private 组件_十个数字_从一开始 组件_胆码行五;
        private Button 按钮_胆码行五_出现三次;
        private Button 按钮_胆码行五_出现二次;
        private Button 按钮_胆码行五_出现一次;
        private Button 按钮_胆码行五_出现零次;
        private 组件_全清左右 组件_奇偶_全选清空;
        private 组件_全清左右 组件_大小_全选清空;
        private 组件_全清左右 组件_质合_全选清空;
        private GroupBox 分组框_杀跨度;
        private Label 标签_跨度_提示;
        private 组件_全清左右 组件_跨度_全选清空;
        private GroupBox 分组框_大小号;
        private Label 标签_最小号;
        private 组件_全清左右 组件_最大号_全选清空;
        private 组件_全清左右 组件_最小号_全选清空;
        private Label 标签_最大号;
        private 组件_全清左右 组件_和尾_全选清空;
        private Label 标签_和尾_提示;
        private 组件_十个数字_从零开始 组件_和尾;
        private TabControl 选择夹_杀号;
        private TabPage 子夹_杀形态;
        private TabPage 子夹_零一二;
        private GroupBox 分组框_杀特殊;
        private Button 按钮_排除_四连;
        private Button 按钮_排除_三连;
        private Button 按钮_排除_二连;
        private Button 按钮_排除_不连;
        private Button 按钮_清空_杀特殊;
        private Label 标签_大号_保留个数;
        private Button 按钮_质合_保留四个;
        private Button 按钮_质合_保留零个;
        private Button 按钮_质合_保留一个;
        private Button 按钮_质合_保留二个;
        private Button 按钮_质合_保留三个;
        private Label 标签_质号_保留个数;
        private Button 按钮_奇偶_保留四个;
        private Button 按钮_奇偶_保留零个;
        private Button 按钮_奇偶_保留一个;
        private Button 按钮_奇偶_保留二个;
        private Button 按钮_奇偶_保留三个;
        private Label 标签_奇号_保留个数;
        private Button 按钮_大小_保留四个;
        private Button 按钮_大小_保留零个;
        private Button 按钮_大小_保留一个;
        private Button 按钮_大小_保留二个;
        private Button 按钮_大小_保留三个;
        private Button 按钮_清空_杀形态;
        private 组件_全清左右 组件_零一二_全选清空;
        private RichTextBoxEX 编辑框_缩水结果;
        private 组件_缩水结果 组件_缩水结果;
        private Button 按钮_最小号_七;
        private Button 按钮_最小号_六;
        private Button 按钮_最小号_五;
        private Button 按钮_最小号_四;
        private Button 按钮_最小号_三;
        private Button 按钮_最小号_二;
        private Button 按钮_最小号_一;
        private Button 按钮_最大号_十;
        private Button 按钮_最大号_九;
        private Button 按钮_最大号_八;
        private Button 按钮_最大号_七;
        private Button 按钮_最大号_六;
        private Button 按钮_最大号_五;
        private Button 按钮_最大号_四;
        private Button 按钮_跨度_九;
        private Button 按钮_跨度_八;
        private Button 按钮_跨度_七;
        private Button 按钮_跨度_六;
        private Button 按钮_跨度_五;
        private Button 按钮_跨度_四;
        private Button 按钮_跨度_三;
        private 组件_容错范围 组件_容错_胆码;
        private 组件_容错范围 组件_容错_定位;
        private Panel 面板_上边;
        private Panel 面板_右边;
        private Panel 面板_控制;
        private Panel 面板_间隔_上;
        private Panel 面板_间隔_中;
        private Panel 面板_显隐;
        private Panel 面板_左边;
        private Panel 面板_下边;
        private Panel 面板_结果_间隔_上;
        private Panel 面板_结果_间隔_下;

        public 窗口_四星缩水_PK10() {
            InitializeComponent();
            //加载 配置
            this.组件_缩水结果.加载配置("PK10_四星",this,编辑框_缩水结果,面板_上边,面板_下边);
            组件_换背景色_绑定事件();
            按钮_全选清空_绑定事件();
            按钮_鼠标左键_点击换色();
            this.组件_缩水控制.容错(14);
            this.组件_缩水控制.匹配(Belvato.Core.号码星级.四星,彩种父类.PK10);
            this.组件_缩水控制.开始缩水事件 += 按钮_缩水_被点击;
            this.组件_缩水控制.清空条件事件 += 按钮_清空条件_被点击;
            this.组件_缩水控制.缩水结果通知 += this.组件_缩水结果.接收结果;
        }
        private 四星缩水_PK10 缩水操作 { get; set; }
        private void 窗口_四星缩水_PK10_Shown(object sender, EventArgs e) {
            this.组件_缩水控制.禁止缩水 = true;
            任务.开始任务(() => {
                缩水操作 = new 四星缩水_PK10();
                this.组件_缩水控制.禁止缩水 = false;
            }, false);
        }
        #region  胆码不能同时选中二次
        private void 组件_换背景色_绑定事件() {
            this.组件_胆码行一.保留绑定();
            this.组件_胆码行二.保留绑定();
            this.组件_胆码行三.保留绑定();
            this.组件_胆码行四.保留绑定();
            this.组件_胆码行五.保留绑定();
            this.组件_定位_第一名.杀号绑定();
            this.组件_定位_第二名.杀号绑定();
            this.组件_定位_第三名.杀号绑定();
            this.组件_定位_第四名.杀号绑定();
            this.组件_和尾.杀号绑定();
        }  
        private void 按钮_全选清空_绑定事件() {
            this.组件_胆码行一_全选清空.全选事件 += () => {
                this.组件_胆码行一.全选();
                胆码_全或清按钮_被点击("一" , true);
            }; 
            this.组件_胆码行一_全选清空.清空事件 += () => {
                this.组件_胆码行一.清空();
                胆码_全或清按钮_被点击("一" , false);
            };
            this.组件_胆码行二_全选清空.全选事件 += () => {
                this.组件_胆码行二.全选();
                胆码_全或清按钮_被点击("二" , true);
            };
            this.组件_胆码行二_全选清空.清空事件 += () => {
                this.组件_胆码行二.清空();
                胆码_全或清按钮_被点击("二" , false);
            };
            this.组件_胆码行三_全选清空.全选事件 += () => {
                this.组件_胆码行三.全选();
                胆码_全或清按钮_被点击("三" , true);
            };
            this.组件_胆码行三_全选清空.清空事件 += () => {
                this.组件_胆码行三.清空();
                胆码_全或清按钮_被点击("三" , false);
            };
            this.组件_胆码行四_全选清空.全选事件 += () => {
                this.组件_胆码行四.全选();
                胆码_全或清按钮_被点击("四" , true);
            };
            this.组件_胆码行四_全选清空.清空事件 += () => {
                this.组件_胆码行四.清空();
                胆码_全或清按钮_被点击("四" , false);
            };
            this.组件_胆码行五_全选清空.全选事件 += () => {
                this.组件_胆码行五.全选();
                胆码_全或清按钮_被点击("五" , true);
            };
            this.组件_胆码行五_全选清空.清空事件 += () => {
                this.组件_胆码行五.清空();
                胆码_全或清按钮_被点击("五" , false);
            };
            this.组件_定位_第一名_全选清空.全选事件 += () => {
                this.组件_定位_第一名.全选();
            };
            this.组件_定位_第一名_全选清空.清空事件 += () => {
                this.组件_定位_第一名.清空();
            };
            this.组件_定位_第二名_全选清空.全选事件 += () => {
                this.组件_定位_第二名.全选();
            };
            this.组件_定位_第二名_全选清空.清空事件 += () => {
                this.组件_定位_第二名.清空();
            };
            this.组件_定位_第三名_全选清空.全选事件 += () => {
                this.组件_定位_第三名.全选();
            };
            this.组件_定位_第三名_全选清空.清空事件 += () => {
                this.组件_定位_第三名.清空();
            };
            this.组件_定位_第四名_全选清空.全选事件 += () => {
                this.组件_定位_第四名.全选();
            };
            this.组件_定位_第四名_全选清空.清空事件 += () => {
                this.组件_定位_第四名.清空();
            };
            this.组件_和值_全选清空.全选事件 += () => {
                new 按钮换色(和值按钮_按钮数组()).设置选中();
            };
            this.组件_和值_全选清空.清空事件 += () => {
                new 按钮换色(和值按钮_按钮数组()).取消选中();
            };

            this.组件_和尾_全选清空.全选事件 += () => {
                this.组件_和尾.全选();
            };
            this.组件_和尾_全选清空.清空事件 += () => {
                this.组件_和尾.清空();
            };
            this.组件_跨度_全选清空.全选事件 += () => {
                new 按钮换色(跨度按钮_按钮数组()).设置选中();
            };
            this.组件_跨度_全选清空.清空事件 += () => {
                new 按钮换色(跨度按钮_按钮数组()).取消选中();
            };
            this.组件_最大号_全选清空.全选事件 += () => {
                new 按钮换色(大小号按钮_最大号_按钮数组()).置背景色(按钮换色.保留颜色).设置选中();
            };
            this.组件_最大号_全选清空.清空事件 += () => {
                new 按钮换色(大小号按钮_最大号_按钮数组()).置背景色(按钮换色.保留颜色).取消选中();
            };
            this.组件_最小号_全选清空.全选事件 += () => {
                new 按钮换色(大小号按钮_最小号_按钮数组()).置背景色(按钮换色.保留颜色).设置选中();
            };
            this.组件_最小号_全选清空.清空事件 += () => {
                new 按钮换色(大小号按钮_最小号_按钮数组()).置背景色(按钮换色.保留颜色).取消选中();
            };
            this.组件_大小_全选清空.全选事件 += () => {
                new 按钮换色(大小按钮_按钮数组()).设置选中();
            };
            this.组件_大小_全选清空.清空事件 += () => {
                new 按钮换色(大小按钮_按钮数组()).取消选中();
            };
            this.组件_奇偶_全选清空.全选事件 += () => {
                new 按钮换色(奇偶按钮_按钮数组()).设置选中();
            };
            this.组件_奇偶_全选清空.清空事件 += () => {
                new 按钮换色(奇偶按钮_按钮数组()).取消选中();
            };
            this.组件_质合_全选清空.全选事件 += () => {
                new 按钮换色(质合按钮_按钮数组()).设置选中();
            };
            this.组件_质合_全选清空.清空事件 += () => {
                new 按钮换色(质合按钮_按钮数组()).取消选中();
            };
            this.组件_零一二_全选清空.全选事件 += () => {
                new 按钮换色(零一二按钮_按钮数组()).设置选中();
            };
            this.组件_零一二_全选清空.清空事件 += () => {
                new 按钮换色(零一二按钮_按钮数组()).取消选中();
            };
        }
        #endregion
    }
}

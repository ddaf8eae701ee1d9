using System;
using System.ComponentModel;
using System.Windows.Forms;
using Belvato.Core;
using Belvato.Common;
using Belvato.Core.Base;
using Belvato.Short;
namespace Belvato.Alone {


    /// <summary> 十一选五 五星缩水窗体 </summary>
    public partial class 窗口_五星缩水_11X5 : Form {
        #region 控件

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox 分组框_杀和值;
        private System.Windows.Forms.Button 按钮_和值_三十六;
        private System.Windows.Forms.Button 按钮_和值_三十五;
        private System.Windows.Forms.Button 按钮_和值_三十四;
        private System.Windows.Forms.Button 按钮_和值_三十三;
        private System.Windows.Forms.Button 按钮_和值_三十二;
        private System.Windows.Forms.Button 按钮_和值_三十一;
        private System.Windows.Forms.Button 按钮_和值_三十;
        private System.Windows.Forms.Button 按钮_和值_二十九;
        private System.Windows.Forms.Button 按钮_和值_二十八;
        private Belvato.Core.组件_全清左右 组件_和值_全选清空;
        private System.Windows.Forms.Button 按钮_和值_二十七;
        private System.Windows.Forms.Button 按钮_和值_二十六;
        private System.Windows.Forms.Button 按钮_和值_二十五;
        private System.Windows.Forms.Button 按钮_和值_二十四;
        private System.Windows.Forms.Button 按钮_和值_二十三;
        private System.Windows.Forms.Button 按钮_和值_二十二;
        private System.Windows.Forms.Button 按钮_和值_二十一;
        private System.Windows.Forms.Button 按钮_和值_二十;
        private System.Windows.Forms.Button 按钮_和值_十九;
        private System.Windows.Forms.Button 按钮_和值_十八;
        private System.Windows.Forms.Button 按钮_和值_十七;
        private System.Windows.Forms.Button 按钮_和值_十六;
        private System.Windows.Forms.Button 按钮_和值_十五;
        private 组件_缩水控制 组件_缩水控制;
        private System.Windows.Forms.TabControl 选择夹_杀号;
        private System.Windows.Forms.TabPage 子夹_杀大小;
        private System.Windows.Forms.Button 按钮_大小_大大大大大;
        private System.Windows.Forms.Button 按钮_大小_大大大大小;
        private System.Windows.Forms.Button 按钮_大小_大大大小大;
        private System.Windows.Forms.Button 按钮_大小_大大大小小;
        private System.Windows.Forms.Button 按钮_大小_大小大大大;
        private System.Windows.Forms.Button 按钮_大小_大小大大小;
        private System.Windows.Forms.Button 按钮_大小_大小大小大;
        private System.Windows.Forms.Button 按钮_大小_大小大小小;
        private System.Windows.Forms.Button 按钮_大小_大大小大大;
        private System.Windows.Forms.Button 按钮_大小_大大小大小;
        private System.Windows.Forms.Button 按钮_大小_大大小小大;
        private System.Windows.Forms.Button 按钮_大小_大大小小小;
        private System.Windows.Forms.Button 按钮_大小_大小小大大;
        private System.Windows.Forms.Button 按钮_大小_大小小大小;
        private System.Windows.Forms.Button 按钮_大小_大小小小大;
        private System.Windows.Forms.Button 按钮_大小_大小小小小;
        private System.Windows.Forms.TabPage 子夹_零一二;
        private System.Windows.Forms.GroupBox 分组框_杀定位;
        private Belvato.Core.组件_全清左右 组件_定位_第二位_全选清空;
        private System.Windows.Forms.Label 标签_定位_第二位;
        private Belvato.Core.组件_全清左右 组件_定位_第五位_全选清空;
        private Belvato.Core.组件_全清左右 组件_定位_第四位_全选清空;
        private Belvato.Core.组件_全清左右 组件_定位_第三位_全选清空;
        private System.Windows.Forms.Label 标签_定位_第三位;
        private System.Windows.Forms.Label 标签_定位_第五位;
        private System.Windows.Forms.Label 标签_定位_第四位;
        private System.Windows.Forms.Button 按钮_和值_四十;
        private System.Windows.Forms.Button 按钮_和值_三十九;
        private System.Windows.Forms.Button 按钮_和值_三十八;
        private System.Windows.Forms.Button 按钮_和值_三十七;
        private Belvato.Core.组件_全清左右 组件_定位_第一位_全选清空;
        private System.Windows.Forms.Label 标签_定位_第一位;
        private System.Windows.Forms.TabPage 子夹_杀奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶偶偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶偶偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶偶奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶偶奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇奇奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇偶偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇奇奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇奇偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇偶偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇奇偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇偶奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶奇奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶奇奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇偶奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶奇偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶奇偶偶;
        private System.Windows.Forms.TabPage 子夹_杀质合;
        private System.Windows.Forms.Button 按钮_质合_质合合合合;
        private System.Windows.Forms.Button 按钮_质合_质合合合质;
        private System.Windows.Forms.Button 按钮_质合_质合合质合;
        private System.Windows.Forms.Button 按钮_质合_质合合质质;
        private System.Windows.Forms.Button 按钮_质合_质质合合合;
        private System.Windows.Forms.Button 按钮_质合_质质质质质;
        private System.Windows.Forms.Button 按钮_质合_质质合合质;
        private System.Windows.Forms.Button 按钮_质合_质质质质合;
        private System.Windows.Forms.Button 按钮_质合_质质合质合;
        private System.Windows.Forms.Button 按钮_质合_质质质合质;
        private System.Windows.Forms.Button 按钮_质合_质质合质质;
        private System.Windows.Forms.Button 按钮_质合_质质质合合;
        private System.Windows.Forms.Button 按钮_质合_质合质合合;
        private System.Windows.Forms.Button 按钮_质合_质合质质质;
        private System.Windows.Forms.Button 按钮_质合_质合质合质;
        private System.Windows.Forms.Button 按钮_质合_质合质质合;
        private System.Windows.Forms.Button 按钮_大小_小大大大大;
        private System.Windows.Forms.Button 按钮_大小_小大大大小;
        private System.Windows.Forms.Button 按钮_大小_小大大小大;
        private System.Windows.Forms.Button 按钮_大小_小大大小小;
        private System.Windows.Forms.Button 按钮_大小_小小大大大;
        private System.Windows.Forms.Button 按钮_大小_小小大大小;
        private System.Windows.Forms.Button 按钮_大小_小小大小大;
        private System.Windows.Forms.Button 按钮_大小_小小大小小;
        private System.Windows.Forms.Button 按钮_大小_小大小大大;
        private System.Windows.Forms.Button 按钮_大小_小大小大小;
        private System.Windows.Forms.Button 按钮_大小_小大小小大;
        private System.Windows.Forms.Button 按钮_大小_小大小小小;
        private System.Windows.Forms.Button 按钮_大小_小小小大大;
        private System.Windows.Forms.Button 按钮_大小_小小小大小;
        private System.Windows.Forms.Button 按钮_大小_小小小小大;
        private System.Windows.Forms.Button 按钮_大小_小小小小小;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶偶偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶偶偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶偶奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶偶奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇奇奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇偶偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇奇奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇奇偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇偶偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇奇偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇偶奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶奇奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶奇奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇偶奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶奇偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶奇偶偶;
        private System.Windows.Forms.Button 按钮_质合_合合合合合;
        private System.Windows.Forms.Button 按钮_质合_合合合合质;
        private System.Windows.Forms.Button 按钮_质合_合合合质合;
        private System.Windows.Forms.Button 按钮_质合_合合合质质;
        private System.Windows.Forms.Button 按钮_质合_合质合合合;
        private System.Windows.Forms.Button 按钮_质合_合质质质质;
        private System.Windows.Forms.Button 按钮_质合_合质合合质;
        private System.Windows.Forms.Button 按钮_质合_合质质质合;
        private System.Windows.Forms.Button 按钮_质合_合质合质合;
        private System.Windows.Forms.Button 按钮_质合_合质质合质;
        private System.Windows.Forms.Button 按钮_质合_合质合质质;
        private System.Windows.Forms.Button 按钮_质合_合质质合合;
        private System.Windows.Forms.Button 按钮_质合_合合质合合;
        private System.Windows.Forms.Button 按钮_质合_合合质质质;
        private System.Windows.Forms.Button 按钮_质合_合合质合质;
        private System.Windows.Forms.Button 按钮_质合_合合质质合;
        private System.Windows.Forms.Button 按钮_胆码行一_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现三次;
        private Belvato.Core.组件_全清左右 组件_胆码行一_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行二_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行三_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行四_全选清空;
        private System.Windows.Forms.Button 按钮_胆码行一_出现四次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现四次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现四次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现四次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现五次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现五次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现五次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现五次;
        private System.Windows.Forms.Button 按钮_胆码行五_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行五_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行五_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行五_出现三次;
        private Belvato.Core.组件_全清左右 组件_胆码行五_全选清空;
        private System.Windows.Forms.Button 按钮_胆码行五_出现四次;
        private System.Windows.Forms.Button 按钮_胆码行五_出现五次;
        private System.Windows.Forms.GroupBox 分组框_胆码组;
        private System.Windows.Forms.Button 按钮_胆码行六_出现五次;
        private System.Windows.Forms.Button 按钮_胆码行六_出现四次;
        private Belvato.Core.组件_全清左右 组件_胆码行六_全选清空;
        private System.Windows.Forms.Button 按钮_胆码行六_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行六_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行六_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行六_出现零次;
        private Belvato.Core.组件_全清左右 组件_和尾_全选清空;
        private Belvato.Core.组件_十个数字_从零开始 组件_和尾;
        private System.Windows.Forms.Label 标签_和尾_提示;
        private Belvato.Core.组件_全清左右 组件_大小_全选清空;
        private Belvato.Core.组件_全清左右 组件_奇偶_全选清空;
        private Belvato.Core.组件_全清左右 组件_质合_全选清空;
        private System.Windows.Forms.Button 按钮_零一二_万位_二;
        private System.Windows.Forms.Button 按钮_零一二_万位_一;
        private System.Windows.Forms.Button 按钮_零一二_万位_零;
        private System.Windows.Forms.Label 标签_零一二_万位;
        private System.Windows.Forms.Button 按钮_零一二_个位_二;
        private System.Windows.Forms.Button 按钮_零一二_个位_一;
        private System.Windows.Forms.Button 按钮_零一二_个位_零;
        private System.Windows.Forms.Label 标签_零一二_个位;
        private System.Windows.Forms.Button 按钮_零一二_十位_二;
        private System.Windows.Forms.Button 按钮_零一二_十位_一;
        private System.Windows.Forms.Button 按钮_零一二_十位_零;
        private System.Windows.Forms.Label 标签_零一二_十位;
        private System.Windows.Forms.Button 按钮_零一二_百位_二;
        private System.Windows.Forms.Button 按钮_零一二_百位_一;
        private System.Windows.Forms.Button 按钮_零一二_百位_零;
        private System.Windows.Forms.Label 标签_零一二_百位;
        private System.Windows.Forms.Button 按钮_零一二_千位_二;
        private System.Windows.Forms.Button 按钮_零一二_千位_一;
        private System.Windows.Forms.Button 按钮_零一二_千位_零;
        private System.Windows.Forms.Label 标签_零一二_千位;
        private Belvato.Core.RichTextBoxEX 编辑框_零一二;
        private System.Windows.Forms.Button 按钮_零一二_添加;
        private System.Windows.Forms.Label 标签_零一二_提示;
        private System.Windows.Forms.Button 按钮_零一二_清空;
        private System.Windows.Forms.GroupBox 分组框_杀跨度;
        private System.Windows.Forms.Label 标签_跨度_提示;
        private Belvato.Core.组件_全清左右 组件_跨度_全选清空;
        private System.Windows.Forms.GroupBox 分组框_大小号;
        private System.Windows.Forms.Label 标签_最小号;
        private Belvato.Core.组件_全清左右 组件_最大号_全选清空;
        private Belvato.Core.组件_全清左右 组件_最小号_全选清空;
        private System.Windows.Forms.Label 标签_最大号;
        private System.Windows.Forms.Button 按钮_排除_四连;
        private System.Windows.Forms.Button 按钮_排除_三连;
        private System.Windows.Forms.Button 按钮_排除_二连;
        private System.Windows.Forms.Button 按钮_排除_不连;
        private System.Windows.Forms.Button 按钮_排除_五连;
        private System.Windows.Forms.Button 按钮_清空_杀特殊;
        private System.Windows.Forms.Button 按钮_清空_杀形态;
        private System.Windows.Forms.Button 按钮_质合_保留四个;
        private System.Windows.Forms.Button 按钮_质合_保留零个;
        private System.Windows.Forms.Button 按钮_质合_保留一个;
        private System.Windows.Forms.Button 按钮_质合_保留二个;
        private System.Windows.Forms.Button 按钮_质合_保留三个;
        private System.Windows.Forms.Label 标签_质号_保留个数;
        private System.Windows.Forms.Button 按钮_奇偶_保留四个;
        private System.Windows.Forms.Button 按钮_奇偶_保留零个;
        private System.Windows.Forms.Button 按钮_奇偶_保留一个;
        private System.Windows.Forms.Button 按钮_奇偶_保留二个;
        private System.Windows.Forms.Button 按钮_奇偶_保留三个;
        private System.Windows.Forms.Label 标签_奇号_保留个数;
        private System.Windows.Forms.Button 按钮_大小_保留四个;
        private System.Windows.Forms.Button 按钮_大小_保留零个;
        private System.Windows.Forms.Button 按钮_大小_保留一个;
        private System.Windows.Forms.Button 按钮_大小_保留二个;
        private System.Windows.Forms.Button 按钮_大小_保留三个;
        private System.Windows.Forms.Label 标签_大号_保留个数;
        private System.Windows.Forms.Button 按钮_质合_保留五个;
        private System.Windows.Forms.Button 按钮_奇偶_保留五个;
        private System.Windows.Forms.Button 按钮_大小_保留五个;
        private Belvato.Core.RichTextBoxEX 编辑框_缩水结果;
        private 组件_缩水结果 组件_缩水结果;
        private System.Windows.Forms.GroupBox 分组框_杀特殊;
        private System.Windows.Forms.Button 按钮_最小号_六;
        private System.Windows.Forms.Button 按钮_最小号_五;
        private System.Windows.Forms.Button 按钮_最小号_四;
        private System.Windows.Forms.Button 按钮_最小号_三;
        private System.Windows.Forms.Button 按钮_最小号_二;
        private System.Windows.Forms.Button 按钮_最小号_一;
        private System.Windows.Forms.Button 按钮_最大号_十;
        private System.Windows.Forms.Button 按钮_最大号_九;
        private System.Windows.Forms.Button 按钮_最大号_八;
        private System.Windows.Forms.Button 按钮_最大号_七;
        private System.Windows.Forms.Button 按钮_最大号_六;
        private System.Windows.Forms.Button 按钮_最大号_五;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行六;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行五;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行四;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行三;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行二;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行一;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第五位;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第四位;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第三位;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第二位;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第一位;
        private System.Windows.Forms.Button 按钮_和值_四十五;
        private System.Windows.Forms.Button 按钮_和值_四十四;
        private System.Windows.Forms.Button 按钮_和值_四十三;
        private System.Windows.Forms.Button 按钮_和值_四十二;
        private System.Windows.Forms.Button 按钮_和值_四十一;
        private System.Windows.Forms.Button 按钮_跨度_十;
        private System.Windows.Forms.Button 按钮_跨度_九;
        private System.Windows.Forms.Button 按钮_跨度_八;
        private System.Windows.Forms.Button 按钮_跨度_七;
        private System.Windows.Forms.Button 按钮_跨度_六;
        private System.Windows.Forms.Button 按钮_跨度_五;
        private System.Windows.Forms.Button 按钮_跨度_四;
        private System.Windows.Forms.Button 按钮_最小号_七;
        private System.Windows.Forms.Button 按钮_最大号_十一;
        private System.Windows.Forms.RadioButton 单选框_小号_1_6;
        private System.Windows.Forms.RadioButton 单选框_小号_1_5;
        private System.Windows.Forms.Label 标签_小号定义;
        private Belvato.Core.组件_容错范围 组件_容错_胆码;
        private Belvato.Core.组件_容错范围 组件_容错_定位;
        private System.Windows.Forms.Panel 面板_上边;
        private System.Windows.Forms.Panel 面板_右边;
        private System.Windows.Forms.Panel 面板_控制;
        private System.Windows.Forms.Panel 面板_间隔_上;
        private System.Windows.Forms.Panel 面板_间隔_中;
        private System.Windows.Forms.Panel 面板_显隐;
        private System.Windows.Forms.Panel 面板_左边;
        private System.Windows.Forms.Panel 面板_下边;
        private System.Windows.Forms.Panel 面板_结果_间隔_上;
        private System.Windows.Forms.Panel 面板_结果_间隔_下;

        #endregion

        #region 私有变量与构造函数

        private Belvato.Short.五星缩水_11X5 缩水操作 { get; set; }

        /// <summary>十一选五　构造方法</summary>
        public 窗口_五星缩水_11X5() {
            InitializeComponent();

            this.组件_缩水结果.加载配置("L11X5_五星", this, 编辑框_缩水结果, 面板_上边, 面板_下边);

            组件_换背景色_绑定事件();
            按钮_全选清空_绑定事件();
            按钮_鼠标左键_点击换色();

            this.组件_缩水控制.容错(15);
            this.组件_缩水控制.匹配(号码星级.五星, 彩种父类.十一选五);
            this.组件_缩水控制.分组复制_开启功能();

            this.组件_缩水控制.开始缩水事件 += new Func<string>(按钮_缩水_被点击);
            this.组件_缩水控制.清空条件事件 += 按钮_清空条件_被点击;
            this.组件_缩水控制.缩水结果通知 += this.组件_缩水结果.接收结果;

            编辑框.双击清空(编辑框_零一二);
        }

        private void 窗口_五星缩水_11X5_Shown(object sender, EventArgs e) {
            this.组件_缩水控制.禁止缩水 = true;
            任务.开始任务(() => {
                缩水操作 = new Belvato.Short.五星缩水_11X5();
                this.组件_缩水控制.禁止缩水 = false;
            }, false);
        }
        private void 组件_换背景色_绑定事件() {
            组件_胆码行一.保留绑定();
            组件_胆码行二.保留绑定();
            组件_胆码行三.保留绑定();
            组件_胆码行四.保留绑定();
            组件_胆码行五.保留绑定();
            组件_胆码行六.保留绑定();

            组件_定位_第一位.杀号绑定();
            组件_定位_第二位.杀号绑定();
            组件_定位_第三位.杀号绑定();
            组件_定位_第四位.杀号绑定();
            组件_定位_第五位.杀号绑定();

            组件_和尾.杀号绑定();
        }
        private void 按钮_全选清空_绑定事件() {
            this.组件_胆码行一_全选清空.全选事件 += () => {
                this.组件_胆码行一.全选(); this.胆码_全或清按钮_被点击("一", true);
            };
            this.组件_胆码行一_全选清空.清空事件 += () => {
                this.组件_胆码行一.清空(); this.胆码_全或清按钮_被点击("一", false);
            };

            this.组件_胆码行二_全选清空.全选事件 += () => {
                this.组件_胆码行二.全选(); this.胆码_全或清按钮_被点击("二", true);
            };
            this.组件_胆码行二_全选清空.清空事件 += () => {
                this.组件_胆码行二.清空(); this.胆码_全或清按钮_被点击("二", false);
            };

            this.组件_胆码行三_全选清空.全选事件 += () => {
                this.组件_胆码行三.全选(); this.胆码_全或清按钮_被点击("三", true);
            };
            this.组件_胆码行三_全选清空.清空事件 += () => {
                this.组件_胆码行三.清空(); this.胆码_全或清按钮_被点击("三", false);
            };

            this.组件_胆码行四_全选清空.全选事件 += () => {
                this.组件_胆码行四.全选(); this.胆码_全或清按钮_被点击("四", true);
            };
            this.组件_胆码行四_全选清空.清空事件 += () => {
                this.组件_胆码行四.清空(); this.胆码_全或清按钮_被点击("四", false);
            };

            this.组件_胆码行五_全选清空.全选事件 += () => {
                this.组件_胆码行五.全选();
                this.胆码_全或清按钮_被点击("五", true);
            };
            this.组件_胆码行五_全选清空.清空事件 += () => {
                this.组件_胆码行五.清空();
                this.胆码_全或清按钮_被点击("五", false);
            };

            this.组件_胆码行六_全选清空.全选事件 += () => {
                this.组件_胆码行六.全选();
                this.胆码_全或清按钮_被点击("六", true);
            };
            this.组件_胆码行六_全选清空.清空事件 += () => {
                this.组件_胆码行六.清空();
                this.胆码_全或清按钮_被点击("六", false);
            };

            this.组件_定位_第一位_全选清空.全选事件 += () => {
                this.组件_定位_第一位.全选();
            };
            this.组件_定位_第一位_全选清空.清空事件 += () => {
                this.组件_定位_第一位.清空();
            };

            this.组件_定位_第二位_全选清空.全选事件 += () => {
                this.组件_定位_第二位.全选();
            };
            this.组件_定位_第二位_全选清空.清空事件 += () => {
                this.组件_定位_第二位.清空();
            };

            this.组件_定位_第三位_全选清空.全选事件 += () => {
                this.组件_定位_第三位.全选();
            };
            this.组件_定位_第三位_全选清空.清空事件 += () => {
                this.组件_定位_第三位.清空();
            };

            this.组件_定位_第四位_全选清空.全选事件 += () => {
                this.组件_定位_第四位.全选();
            };
            this.组件_定位_第四位_全选清空.清空事件 += () => {
                this.组件_定位_第四位.清空();
            };

            this.组件_定位_第五位_全选清空.全选事件 += () => {
                this.组件_定位_第五位.全选();
            };
            this.组件_定位_第五位_全选清空.清空事件 += () => {
                this.组件_定位_第五位.清空();
            };

            this.组件_和值_全选清空.全选事件 += () => {
                new 按钮换色(this.和值按钮_按钮数组()).设置选中();
            };
            this.组件_和值_全选清空.清空事件 += () => {
                new 按钮换色(this.和值按钮_按钮数组()).取消选中();
            };

            this.组件_和尾_全选清空.全选事件 += () => {
                this.组件_和尾.全选();
            };
            this.组件_和尾_全选清空.清空事件 += () => {
                this.组件_和尾.清空();
            };
            this.组件_跨度_全选清空.全选事件 += () => { new 按钮换色(this.跨度按钮_按钮数组()).设置选中(); };
            this.组件_跨度_全选清空.清空事件 += () => { new 按钮换色(this.跨度按钮_按钮数组()).取消选中(); };

            this.组件_最大号_全选清空.全选事件 += () => { new 按钮换色(this.大小号按钮_最大号_按钮数组()).置背景色(按钮换色.保留颜色).设置选中(); };
            this.组件_最大号_全选清空.清空事件 += () => { new 按钮换色(this.大小号按钮_最大号_按钮数组()).置背景色(按钮换色.保留颜色).取消选中(); };

            this.组件_最小号_全选清空.全选事件 += () => { new 按钮换色(this.大小号按钮_最小号_按钮数组()).置背景色(按钮换色.保留颜色).设置选中(); };
            this.组件_最小号_全选清空.清空事件 += () => { new 按钮换色(this.大小号按钮_最小号_按钮数组()).置背景色(按钮换色.保留颜色).取消选中(); };

            this.组件_大小_全选清空.全选事件 += () => { new 按钮换色(大小按钮_按钮数组()).设置选中(); };
            this.组件_大小_全选清空.清空事件 += () => { new 按钮换色(大小按钮_按钮数组()).取消选中(); };

            this.组件_奇偶_全选清空.全选事件 += () => { new 按钮换色(奇偶按钮_按钮数组()).设置选中(); };
            this.组件_奇偶_全选清空.清空事件 += () => { new 按钮换色(奇偶按钮_按钮数组()).取消选中(); };

            this.组件_质合_全选清空.全选事件 += () => { new 按钮换色(质合按钮_按钮数组()).设置选中(); };
            this.组件_质合_全选清空.清空事件 += () => { new 按钮换色(质合按钮_按钮数组()).取消选中(); };
        }
        #endregion
    }
}

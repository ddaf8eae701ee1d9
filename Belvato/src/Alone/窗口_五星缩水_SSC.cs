/*
 * Builds a Windows Forms window for five-position 时时彩 filtering. Designer fields hold the number
 * grids, pattern buttons and panels, and the constructor wires them together once
 * InitializeComponent has created them. The constructor hands the result edit box and the top and
 * bottom panels to 组件_缩水结果. It sets 组件_缩水控制 to 号码星级.五星 and 彩种父类.时时彩 and routes that control's
 * start, clear and result events to this form and to 组件_缩水结果. The Shown handler builds the 缩水操作
 * object inside a task and keeps 组件_缩水控制.禁止缩水 set until the object exists.
 */
using Belvato.Core;
using System;
using System.Windows.Forms;
using Belvato.Core.Base;
using Belvato.Common;
using Belvato.Short;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_SSC : Form
    {
        /// <summary>
        /// Container for designer-created components. Like every field below, it stays null until
        /// InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Group for the 和值 buttons, which are declared in two runs: 三十六 down to 零 here, and 四十五
        /// down to 三十七 further on.
        /// </summary>
        private GroupBox 分组框_杀和值;
        private Button 按钮_和值_三十六;
        private Button 按钮_和值_三十五;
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
        private Button 按钮_和值_九;
        private Button 按钮_和值_八;
        private Button 按钮_和值_七;
        private Button 按钮_和值_六;
        private Button 按钮_和值_五;
        private Button 按钮_和值_四;
        private Button 按钮_和值_三;
        private Button 按钮_和值_二;
        private Button 按钮_和值_一;
        private Button 按钮_和值_零;
        /// <summary>
        /// Shared control for starting and clearing a run. The constructor subscribes to its events
        /// and sets its 容错 and 匹配 options.
        /// </summary>
        private 组件_缩水控制 组件_缩水控制;
        /// <summary>
        /// Tab control holding the 大小, 零一二, 奇偶, 质合 and 特殊 pages declared below.
        /// </summary>
        private TabControl 选择夹_杀号;
        private TabPage 子夹_杀大小;
        /// <summary>
        /// First 16 of the 32 大小 buttons, all starting with 大. The other 16, starting with 小,
        /// follow the 质合 fields.
        /// </summary>
        private Button 按钮_大小_大大大大大;
        private Button 按钮_大小_大大大大小;
        private Button 按钮_大小_大大大小大;
        private Button 按钮_大小_大大大小小;
        private Button 按钮_大小_大小大大大;
        private Button 按钮_大小_大小大大小;
        private Button 按钮_大小_大小大小大;
        private Button 按钮_大小_大小大小小;
        private Button 按钮_大小_大大小大大;
        private Button 按钮_大小_大大小大小;
        private Button 按钮_大小_大大小小大;
        private Button 按钮_大小_大大小小小;
        private Button 按钮_大小_大小小大大;
        private Button 按钮_大小_大小小大小;
        private Button 按钮_大小_大小小小大;
        private Button 按钮_大小_大小小小小;
        private TabPage 子夹_零一二;
        /// <summary>
        /// 杀定位 group: one ten-number component, select/clear control and label per position, 万位
        /// through 个位. The 万位 fields are declared further down.
        /// </summary>
        private GroupBox 分组框_杀定位;
        private 组件_全清左右 组件_定位千位_全选清空;
        private 组件_十个数字_从零开始 组件_定位千位;
        private Label 标签_定位_千位;
        private 组件_全清左右 组件_定位个位_全选清空;
        private 组件_全清左右 组件_定位十位_全选清空;
        private 组件_全清左右 组件_定位百位_全选清空;
        private 组件_十个数字_从零开始 组件_定位个位;
        private 组件_十个数字_从零开始 组件_定位十位;
        private 组件_十个数字_从零开始 组件_定位百位;
        private Label 标签_定位_百位;
        private Label 标签_定位_个位;
        private Label 标签_定位_十位;
        /// <summary>
        /// 杀复式 group, laid out the same way as 杀定位, with its 万位 fields also declared separately.
        /// </summary>
        private GroupBox 分组框_杀复式;
        private 组件_全清左右 组件_复式千位_全选清空;
        private 组件_十个数字_从零开始 组件_复式千位;
        private Label 标签_复式千位;
        private 组件_全清左右 组件_复式个位_全选清空;
        private 组件_全清左右 组件_复式十位_全选清空;
        private 组件_全清左右 组件_复式百位_全选清空;
        private 组件_十个数字_从零开始 组件_复式个位;
        private 组件_十个数字_从零开始 组件_复式十位;
        private 组件_十个数字_从零开始 组件_复式百位;
        private Label 标签_复式_百位;
        private Label 标签_复式_个位;
        private Label 标签_复式_十位;
        /// <summary>
        /// Second run of 和值 buttons, 四十五 down to 三十七.
        /// </summary>
        private Button 按钮_和值_四十五;
        private Button 按钮_和值_四十四;
        private Button 按钮_和值_四十三;
        private Button 按钮_和值_四十二;
        private Button 按钮_和值_四十一;
        private Button 按钮_和值_四十;
        private Button 按钮_和值_三十九;
        private Button 按钮_和值_三十八;
        private Button 按钮_和值_三十七;
        private 组件_全清左右 组件_定位万位_全选清空;
        private 组件_十个数字_从零开始 组件_定位万位;
        private Label 标签_定位_万位;
        private 组件_全清左右 组件_复式万位_全选清空;
        private 组件_十个数字_从零开始 组件_复式万位;
        private Label 标签_复式_万位;
        /// <summary>
        /// 杀奇偶 page. Its 32 pattern buttons are split like the 大小 ones: 16 starting with 奇 here and
        /// 16 starting with 偶 further on.
        /// </summary>
        private TabPage 子夹_杀奇偶;
        private Button 按钮_奇偶_奇偶偶偶偶;
        private Button 按钮_奇偶_奇偶偶偶奇;
        private Button 按钮_奇偶_奇偶偶奇偶;
        private Button 按钮_奇偶_奇偶偶奇奇;
        private Button 按钮_奇偶_奇奇奇奇奇;
        private Button 按钮_奇偶_奇奇偶偶偶;
        private Button 按钮_奇偶_奇奇奇奇偶;
        private Button 按钮_奇偶_奇奇奇偶奇;
        private Button 按钮_奇偶_奇奇偶偶奇;
        private Button 按钮_奇偶_奇奇奇偶偶;
        private Button 按钮_奇偶_奇奇偶奇偶;
        private Button 按钮_奇偶_奇偶奇奇奇;
        private Button 按钮_奇偶_奇偶奇奇偶;
        private Button 按钮_奇偶_奇奇偶奇奇;
        private Button 按钮_奇偶_奇偶奇偶奇;
        private Button 按钮_奇偶_奇偶奇偶偶;
        /// <summary>
        /// 杀质合 page, again 16 buttons starting with 质 and 16 starting with 合.
        /// </summary>
        private TabPage 子夹_杀质合;
        private Button 按钮_质合_质合合合合;
        private Button 按钮_质合_质合合合质;
        private Button 按钮_质合_质合合质合;
        private Button 按钮_质合_质合合质质;
        private Button 按钮_质合_质质合合合;
        private Button 按钮_质合_质质质质质;
        private Button 按钮_质合_质质合合质;
        private Button 按钮_质合_质质质质合;
        private Button 按钮_质合_质质合质合;
        private Button 按钮_质合_质质质合质;
        private Button 按钮_质合_质质合质质;
        private Button 按钮_质合_质质质合合;
        private Button 按钮_质合_质合质合合;
        private Button 按钮_质合_质合质质质;
        private Button 按钮_质合_质合质合质;
        private Button 按钮_质合_质合质质合;
        private Button 按钮_大小_小大大大大;
        private Button 按钮_大小_小大大大小;
        private Button 按钮_大小_小大大小大;
        private Button 按钮_大小_小大大小小;
        private Button 按钮_大小_小小大大大;
        private Button 按钮_大小_小小大大小;
        private Button 按钮_大小_小小大小大;
        private Button 按钮_大小_小小大小小;
        private Button 按钮_大小_小大小大大;
        private Button 按钮_大小_小大小大小;
        private Button 按钮_大小_小大小小大;
        private Button 按钮_大小_小大小小小;
        private Button 按钮_大小_小小小大大;
        private Button 按钮_大小_小小小大小;
        private Button 按钮_大小_小小小小大;
        private Button 按钮_大小_小小小小小;
        private Button 按钮_奇偶_偶偶偶偶偶;
        private Button 按钮_奇偶_偶偶偶偶奇;
        private Button 按钮_奇偶_偶偶偶奇偶;
        private Button 按钮_奇偶_偶偶偶奇奇;
        private Button 按钮_奇偶_偶奇奇奇奇;
        private Button 按钮_奇偶_偶奇偶偶偶;
        private Button 按钮_奇偶_偶奇奇奇偶;
        private Button 按钮_奇偶_偶奇奇偶奇;
        private Button 按钮_奇偶_偶奇偶偶奇;
        private Button 按钮_奇偶_偶奇奇偶偶;
        private Button 按钮_奇偶_偶奇偶奇偶;
        private Button 按钮_奇偶_偶偶奇奇奇;
        private Button 按钮_奇偶_偶偶奇奇偶;
        private Button 按钮_奇偶_偶奇偶奇奇;
        private Button 按钮_奇偶_偶偶奇偶奇;
        private Button 按钮_奇偶_偶偶奇偶偶;
        private Button 按钮_质合_合合合合合;
        private Button 按钮_质合_合合合合质;
        private Button 按钮_质合_合合合质合;
        private Button 按钮_质合_合合合质质;
        private Button 按钮_质合_合质合合合;
        private Button 按钮_质合_合质质质质;
        private Button 按钮_质合_合质合合质;
        private Button 按钮_质合_合质质质合;
        private Button 按钮_质合_合质合质合;
        private Button 按钮_质合_合质质合质;
        private Button 按钮_质合_合质合质质;
        private Button 按钮_质合_合质质合合;
        private Button 按钮_质合_合合质合合;
        private Button 按钮_质合_合合质质质;
        private Button 按钮_质合_合合质合质;
        private Button 按钮_质合_合合质质合;
        /// <summary>
        /// 胆码 rows each get 出现零次 through 出现五次 buttons, a ten-number component and a select/clear
        /// control. Rows 一 to 六 are declared out of order across this block, and only rows 一 to 四
        /// have a 形态选中 button.
        /// </summary>
        private Button 按钮_胆码行一_出现零次;
        private Button 按钮_胆码行一_出现一次;
        private Button 按钮_胆码行一_出现二次;
        private Button 按钮_胆码行二_出现零次;
        private Button 按钮_胆码行二_出现一次;
        private Button 按钮_胆码行二_出现二次;
        private Button 按钮_胆码行三_出现零次;
        private Button 按钮_胆码行三_出现一次;
        private Button 按钮_胆码行三_出现二次;
        /// <summary>
        /// Checkbox for 胆码计重, kept alongside the six 胆码 rows.
        /// </summary>
        private CheckBox 选择框_胆码_胆码计重;
        private Button 按钮_胆码行四_出现零次;
        private Button 按钮_胆码行四_出现一次;
        private Button 按钮_胆码行四_出现二次;
        private Button 按钮_胆码行一_出现三次;
        private Button 按钮_胆码行二_出现三次;
        private Button 按钮_胆码行三_出现三次;
        private Button 按钮_胆码行四_出现三次;
        private 组件_十个数字_从零开始 组件_胆码行一;
        private 组件_十个数字_从零开始 组件_胆码行二;
        private 组件_十个数字_从零开始 组件_胆码行三;
        private 组件_十个数字_从零开始 组件_胆码行四;
        private 组件_全清左右 组件_胆码行一_全选清空;
        private 组件_全清左右 组件_胆码行二_全选清空;
        private 组件_全清左右 组件_胆码行三_全选清空;
        private 组件_全清左右 组件_胆码行四_全选清空;
        private Button 按钮_胆码行一_出现四次;
        private Button 按钮_胆码行二_出现四次;
        private Button 按钮_胆码行三_出现四次;
        private Button 按钮_胆码行四_出现四次;
        private Button 按钮_胆码行一_出现五次;
        private Button 按钮_胆码行二_出现五次;
        private Button 按钮_胆码行三_出现五次;
        private Button 按钮_胆码行四_出现五次;
        private Button 按钮_胆码行五_出现零次;
        private Button 按钮_胆码行五_出现一次;
        private Button 按钮_胆码行五_出现二次;
        private Button 按钮_胆码行五_出现三次;
        private 组件_十个数字_从零开始 组件_胆码行五;
        private 组件_全清左右 组件_胆码行五_全选清空;
        private Button 按钮_胆码行五_出现四次;
        private Button 按钮_胆码行五_出现五次;
        private GroupBox 分组框_胆码组;
        private Button 按钮_胆码行六_出现五次;
        private Button 按钮_胆码行六_出现四次;
        private 组件_全清左右 组件_胆码行六_全选清空;
        private 组件_十个数字_从零开始 组件_胆码行六;
        private Button 按钮_胆码行六_出现三次;
        private Button 按钮_胆码行六_出现二次;
        private Button 按钮_胆码行六_出现一次;
        private Button 按钮_胆码行六_出现零次;
        /// <summary>
        /// 和尾 digits use a ten-number component with its own select/clear control and hint label.
        /// </summary>
        private 组件_全清左右 组件_和尾_全选清空;
        private 组件_十个数字_从零开始 组件_和尾;
        private Label 标签_和尾_提示;
        /// <summary>
        /// Select/clear controls for the 大小, 奇偶 and 质合 button groups.
        /// </summary>
        private 组件_全清左右 组件_大小_全选清空;
        private 组件_全清左右 组件_奇偶_全选清空;
        private 组件_全清左右 组件_质合_全选清空;
        /// <summary>
        /// 零一二 page: three buttons (零, 一, 二) for each of the five positions, plus an edit box with
        /// add and clear buttons.
        /// </summary>
        private Button 按钮_零一二_万位_二;
        private Button 按钮_零一二_万位_一;
        private Button 按钮_零一二_万位_零;
        private Label 标签_零一二_万位;
        private Button 按钮_零一二_个位_二;
        private Button 按钮_零一二_个位_一;
        private Button 按钮_零一二_个位_零;
        private Label 标签_零一二_个位;
        private Button 按钮_零一二_十位_二;
        private Button 按钮_零一二_十位_一;
        private Button 按钮_零一二_十位_零;
        private Label 标签_零一二_十位;
        private Button 按钮_零一二_百位_二;
        private Button 按钮_零一二_百位_一;
        private Button 按钮_零一二_百位_零;
        private Label 标签_零一二_百位;
        private Button 按钮_零一二_千位_二;
        private Button 按钮_零一二_千位_一;
        private Button 按钮_零一二_千位_零;
        private Label 标签_零一二_千位;
        /// <summary>
        /// The constructor makes this 零一二 edit box clear on double-click.
        /// </summary>
        private RichTextBoxEX 编辑框_零一二;
        private Button 按钮_零一二_添加;
        private Label 标签_零一二_提示;
        private Button 按钮_零一二_清空;
        /// <summary>
        /// 杀跨度 group: one ten-number component with a hint label and a select/clear control.
        /// </summary>
        private GroupBox 分组框_杀跨度;
        private 组件_十个数字_从零开始 组件_跨度;
        private Label 标签_跨度_提示;
        private 组件_全清左右 组件_跨度_全选清空;
        /// <summary>
        /// 最大号 and 最小号 grids. Unlike the 跨度 and 和尾 grids, they get 保留绑定 rather than 杀号绑定.
        /// </summary>
        private GroupBox 分组框_大小号;
        private 组件_十个数字_从零开始 组件_最大号;
        private Label 标签_最小号;
        private 组件_全清左右 组件_最大号_全选清空;
        private 组件_十个数字_从零开始 组件_最小号;
        private 组件_全清左右 组件_最小号_全选清空;
        private Label 标签_最大号;
        /// <summary>
        /// 杀特殊 page with 16 排除 buttons and a clear button. The 11 斗牛 排除 buttons are declared
        /// further down.
        /// </summary>
        private TabPage 子夹_杀特殊;
        private Button 按钮_排除_组30;
        private Button 按钮_排除_五码;
        private Button 按钮_排除_四码;
        private Button 按钮_排除_三码;
        private Button 按钮_排除_二码;
        private Button 按钮_排除_四连;
        private Button 按钮_排除_组20;
        private Button 按钮_排除_三连;
        private Button 按钮_排除_组10;
        private Button 按钮_排除_二连;
        private Button 按钮_排除_豹子;
        private Button 按钮_排除_不连;
        private Button 按钮_排除_组5;
        private Button 按钮_排除_组120;
        private Button 按钮_排除_组60;
        private Button 按钮_排除_五连;
        private Button 按钮_清空_杀特殊;
        /// <summary>
        /// 杀形态 clear button, followed by 保留零个 through 保留五个 buttons for each of 质合, 奇偶 and 大小, each
        /// with a label.
        /// </summary>
        private Button 按钮_清空_杀形态;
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
        private Label 标签_大号_保留个数;
        private Button 按钮_质合_保留五个;
        private Button 按钮_奇偶_保留五个;
        private Button 按钮_大小_保留五个;
        /// <summary>
        /// Result edit box. The constructor hands it to 组件_缩水结果.加载配置, together with the top and
        /// bottom panels.
        /// </summary>
        private RichTextBoxEX 编辑框_缩水结果;
        /// <summary>
        /// Receives results through 组件_缩水控制.缩水结果通知, which the constructor subscribes to 接收结果.
        /// </summary>
        private 组件_缩水结果 组件_缩水结果;
        /// <summary>
        /// Separate 容错范围 controls for the 胆码 rows and the 定位 positions.
        /// </summary>
        private 组件_容错范围 组件_容错_胆码;
        private 组件_容错范围 组件_容错_定位;
        /// <summary>
        /// 形态选中 buttons for each 定位 and 复式 position.
        /// </summary>
        private Button 按钮_定位千位_形态选中;
        private Button 按钮_定位个位_形态选中;
        private Button 按钮_定位十位_形态选中;
        private Button 按钮_定位百位_形态选中;
        private Button 按钮_定位万位_形态选中;
        private Button 按钮_复式万位_形态选中;
        private Button 按钮_复式千位_形态选中;
        private Button 按钮_复式个位_形态选中;
        private Button 按钮_复式十位_形态选中;
        private Button 按钮_复式百位_形态选中;
        /// <summary>
        /// 斗牛 排除 buttons, 没牛 and 牛一 through 牛牛, with their own 形态选中 button and an up/down
        /// select/clear control.
        /// </summary>
        private Button 按钮_排除_牛九;
        private Button 按钮_排除_牛四;
        private Button 按钮_排除_牛三;
        private Button 按钮_排除_牛二;
        private Button 按钮_排除_牛一;
        private Button 按钮_排除_牛八;
        private Button 按钮_排除_牛七;
        private Button 按钮_排除_牛六;
        private Button 按钮_排除_没牛;
        private Button 按钮_排除_牛牛;
        private Button 按钮_排除_牛五;
        private Button 按钮_斗牛_形态选中;
        private 组件_全清上下 组件_斗牛_全选清空;
        private Button 按钮_胆码行四_形态选中;
        private Button 按钮_胆码行三_形态选中;
        private Button 按钮_胆码行二_形态选中;
        private Button 按钮_胆码行一_形态选中;
        /// <summary>
        /// Layout panels. 面板_上边 and 面板_下边 are also passed to 组件_缩水结果.加载配置.
        /// </summary>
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

        /// <summary>
        /// Assigned only inside the task started by the Shown handler, so it is null until that
        /// task has run.
        /// </summary>
        private 五星缩水_SSC 缩水操作
        {
            get;
            set;
        }

        public 窗口_五星缩水_SSC()
        {
            // Must run first: every control used below is created here.
            InitializeComponent();

            // Passes the 'SSC_五星' key, this form, the result edit box and the top and bottom
            // panels to 加载配置.
            组件_缩水结果.加载配置("SSC_五星", this, 编辑框_缩水结果, 面板_上边, 面板_下边);
            组件_换背景色_绑定事件();
            按钮_全选清空_绑定事件();
            按钮_鼠标左键_点击换色();

            // The order of configuration calls is kept as is: 容错, then 匹配, then 分组复制_开启功能, and
            // only after that the event subscriptions.
            组件_缩水控制.容错(27);
            组件_缩水控制.匹配(号码星级.五星, 彩种父类.时时彩);
            组件_缩水控制.分组复制_开启功能();
            // Starting and clearing a run go through 组件_缩水控制's events to this form's 按钮_缩水_被点击 and
            // 按钮_清空条件_被点击.
            组件_缩水控制.开始缩水事件 += 按钮_缩水_被点击;
            组件_缩水控制.清空条件事件 += 按钮_清空条件_被点击;
            // Results flow straight from 组件_缩水控制 to 组件_缩水结果 without passing through this form.
            组件_缩水控制.缩水结果通知 += this.组件_缩水结果.接收结果;

            编辑框.双击清空(编辑框_零一二);
        }

        /// <summary>
        /// Creates 缩水操作 off the constructor path and blocks filtering until it is ready.
        /// </summary>
        private void 窗口_五星缩水_Shown(object sender, EventArgs e)
        {
            // Raised before the task starts, so 禁止缩水 is already true for as long as 缩水操作 is still
            // null.
            组件_缩水控制.禁止缩水 = true;
            任务.开始任务(() =>
            {
                // Cleared only after the assignment, so code that checks 禁止缩水 never sees it false
                // while 缩水操作 is missing.
                缩水操作 = new 五星缩水_SSC();
                组件_缩水控制.禁止缩水 = false;
            }, false);
        }

        /// <summary>
        /// Picks a binding mode per ten-number component: 保留绑定 for the six 胆码 rows and the 最大号/最小号
        /// grids, and 杀号绑定 for the 定位, 复式, 和尾 and 跨度 grids. Moving a component between these lists
        /// changes which mode it gets.
        /// </summary>
        private void 组件_换背景色_绑定事件()
        {
            组件_胆码行一.保留绑定();
            组件_胆码行二.保留绑定();
            组件_胆码行三.保留绑定();
            组件_胆码行四.保留绑定();
            组件_胆码行五.保留绑定();
            组件_胆码行六.保留绑定();

            // 定位 positions, 万位 through 个位.
            组件_定位万位.杀号绑定();
            组件_定位千位.杀号绑定();
            组件_定位百位.杀号绑定();
            组件_定位十位.杀号绑定();
            组件_定位个位.杀号绑定();

            // 复式 positions, in the same 万位 through 个位 order.
            组件_复式万位.杀号绑定();
            组件_复式千位.杀号绑定();
            组件_复式百位.杀号绑定();
            组件_复式十位.杀号绑定();
            组件_复式个位.杀号绑定();

            组件_和尾.杀号绑定();
            组件_跨度.杀号绑定();

            // These two grids use 保留绑定 even though they sit next to the 杀号绑定 grids.
            组件_最大号.保留绑定();
            组件_最小号.保留绑定();
        }
    }
}

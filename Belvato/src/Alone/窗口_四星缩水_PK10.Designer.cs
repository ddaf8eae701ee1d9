namespace Belvato.Alone
{
    public partial class 窗口_四星缩水_PK10 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Button ranges fit four distinct numbers 1–10: sums 10–34, spans 3–9.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            按钮_奇偶_奇偶奇奇 = new System.Windows.Forms.Button();
            按钮_奇偶_偶偶偶偶 = new System.Windows.Forms.Button();
            按钮_奇偶_偶偶偶奇 = new System.Windows.Forms.Button();
            按钮_奇偶_偶偶奇偶 = new System.Windows.Forms.Button();
            按钮_奇偶_偶偶奇奇 = new System.Windows.Forms.Button();
            按钮_奇偶_奇偶偶偶 = new System.Windows.Forms.Button();
            按钮_奇偶_奇偶偶奇 = new System.Windows.Forms.Button();
            按钮_奇偶_奇偶奇偶 = new System.Windows.Forms.Button();
            按钮_奇偶_偶奇偶偶 = new System.Windows.Forms.Button();
            按钮_奇偶_偶奇偶奇 = new System.Windows.Forms.Button();
            按钮_奇偶_偶奇奇偶 = new System.Windows.Forms.Button();
            按钮_奇偶_偶奇奇奇 = new System.Windows.Forms.Button();
            按钮_奇偶_奇奇偶偶 = new System.Windows.Forms.Button();
            按钮_奇偶_奇奇偶奇 = new System.Windows.Forms.Button();
            按钮_奇偶_奇奇奇偶 = new System.Windows.Forms.Button();
            按钮_奇偶_奇奇奇奇 = new System.Windows.Forms.Button();
            按钮_质合_合合合合 = new System.Windows.Forms.Button();
            按钮_质合_合合合质 = new System.Windows.Forms.Button();
            按钮_质合_合合质合 = new System.Windows.Forms.Button();
            按钮_质合_合合质质 = new System.Windows.Forms.Button();
            按钮_质合_质合合合 = new System.Windows.Forms.Button();
            按钮_质合_质合合质 = new System.Windows.Forms.Button();
            按钮_质合_质合质合 = new System.Windows.Forms.Button();
            按钮_质合_质合质质 = new System.Windows.Forms.Button();
            按钮_质合_合质合合 = new System.Windows.Forms.Button();
            按钮_质合_合质合质 = new System.Windows.Forms.Button();
            按钮_质合_合质质合 = new System.Windows.Forms.Button();
            按钮_质合_合质质质 = new System.Windows.Forms.Button();
            按钮_质合_质质合合 = new System.Windows.Forms.Button();
            按钮_质合_质质合质 = new System.Windows.Forms.Button();
            按钮_质合_质质质合 = new System.Windows.Forms.Button();
            按钮_质合_质质质质 = new System.Windows.Forms.Button();
            按钮_大小_小小小小 = new System.Windows.Forms.Button();
            按钮_大小_小小小大 = new System.Windows.Forms.Button();
            按钮_大小_小小大小 = new System.Windows.Forms.Button();
            按钮_大小_小小大大 = new System.Windows.Forms.Button();
            按钮_大小_大小小小 = new System.Windows.Forms.Button();
            按钮_大小_大小小大 = new System.Windows.Forms.Button();
            按钮_大小_大小大小 = new System.Windows.Forms.Button();
            按钮_大小_大小大大 = new System.Windows.Forms.Button();
            按钮_大小_小大小小 = new System.Windows.Forms.Button();
            按钮_大小_小大小大 = new System.Windows.Forms.Button();
            按钮_大小_小大大小 = new System.Windows.Forms.Button();
            按钮_大小_小大大大 = new System.Windows.Forms.Button();
            按钮_大小_大大小小 = new System.Windows.Forms.Button();
            按钮_大小_大大小大 = new System.Windows.Forms.Button();
            按钮_大小_大大大小 = new System.Windows.Forms.Button();
            按钮_大小_大大大大 = new System.Windows.Forms.Button();
            分组框_杀定位 = new System.Windows.Forms.GroupBox();
            组件_容错_定位 = new Belvato.Core.组件_容错范围();
            组件_定位_第一名_全选清空 = new Belvato.Core.组件_全清左右();
            组件_定位_第一名 = new Belvato.Core.组件_十个数字_从一开始();
            标签_定位_第一名 = new System.Windows.Forms.Label();
            组件_定位_第四名_全选清空 = new Belvato.Core.组件_全清左右();
            组件_定位_第三名_全选清空 = new Belvato.Core.组件_全清左右();
            组件_定位_第二名_全选清空 = new Belvato.Core.组件_全清左右();
            组件_定位_第四名 = new Belvato.Core.组件_十个数字_从一开始();
            组件_定位_第三名 = new Belvato.Core.组件_十个数字_从一开始();
            组件_定位_第二名 = new Belvato.Core.组件_十个数字_从一开始();
            标签_定位_第二名 = new System.Windows.Forms.Label();
            标签_定位_第四名 = new System.Windows.Forms.Label();
            标签_定位_第三名 = new System.Windows.Forms.Label();
            分组框_胆码组 = new System.Windows.Forms.GroupBox();
            组件_容错_胆码 = new Belvato.Core.组件_容错范围();
            按钮_胆码行五_出现四次 = new System.Windows.Forms.Button();
            组件_胆码行五_全选清空 = new Belvato.Core.组件_全清左右();
            组件_胆码行五 = new Belvato.Core.组件_十个数字_从一开始();
            按钮_胆码行五_出现三次 = new System.Windows.Forms.Button();
            按钮_胆码行五_出现二次 = new System.Windows.Forms.Button();
            按钮_胆码行五_出现一次 = new System.Windows.Forms.Button();
            按钮_胆码行五_出现零次 = new System.Windows.Forms.Button();
            按钮_胆码行四_出现四次 = new System.Windows.Forms.Button();
            按钮_胆码行三_出现四次 = new System.Windows.Forms.Button();
            按钮_胆码行二_出现四次 = new System.Windows.Forms.Button();
            按钮_胆码行一_出现四次 = new System.Windows.Forms.Button();
            组件_胆码行四_全选清空 = new Belvato.Core.组件_全清左右();
            组件_胆码行三_全选清空 = new Belvato.Core.组件_全清左右();
            组件_胆码行二_全选清空 = new Belvato.Core.组件_全清左右();
            组件_胆码行一_全选清空 = new Belvato.Core.组件_全清左右();
            组件_胆码行四 = new Belvato.Core.组件_十个数字_从一开始();
            组件_胆码行三 = new Belvato.Core.组件_十个数字_从一开始();
            组件_胆码行二 = new Belvato.Core.组件_十个数字_从一开始();
            组件_胆码行一 = new Belvato.Core.组件_十个数字_从一开始();
            按钮_胆码行四_出现三次 = new System.Windows.Forms.Button();
            按钮_胆码行三_出现三次 = new System.Windows.Forms.Button();
            按钮_胆码行二_出现三次 = new System.Windows.Forms.Button();
            按钮_胆码行一_出现三次 = new System.Windows.Forms.Button();
            按钮_胆码行四_出现二次 = new System.Windows.Forms.Button();
            按钮_胆码行四_出现一次 = new System.Windows.Forms.Button();
            按钮_胆码行四_出现零次 = new System.Windows.Forms.Button();
            按钮_胆码行三_出现二次 = new System.Windows.Forms.Button();
            按钮_胆码行三_出现一次 = new System.Windows.Forms.Button();
            按钮_胆码行三_出现零次 = new System.Windows.Forms.Button();
            按钮_胆码行二_出现二次 = new System.Windows.Forms.Button();
            按钮_胆码行二_出现一次 = new System.Windows.Forms.Button();
            按钮_胆码行二_出现零次 = new System.Windows.Forms.Button();
            按钮_胆码行一_出现二次 = new System.Windows.Forms.Button();
            按钮_胆码行一_出现一次 = new System.Windows.Forms.Button();
            按钮_胆码行一_出现零次 = new System.Windows.Forms.Button();
            按钮_零一二_二二二二 = new System.Windows.Forms.Button();
            按钮_零一二_二二二一 = new System.Windows.Forms.Button();
            按钮_零一二_二二二零 = new System.Windows.Forms.Button();
            按钮_零一二_二二一二 = new System.Windows.Forms.Button();
            按钮_零一二_二二一一 = new System.Windows.Forms.Button();
            按钮_零一二_二二一零 = new System.Windows.Forms.Button();
            按钮_零一二_二二零二 = new System.Windows.Forms.Button();
            按钮_零一二_二二零一 = new System.Windows.Forms.Button();
            按钮_零一二_二二零零 = new System.Windows.Forms.Button();
            按钮_零一二_二一二二 = new System.Windows.Forms.Button();
            按钮_零一二_二一二一 = new System.Windows.Forms.Button();
            按钮_零一二_二一二零 = new System.Windows.Forms.Button();
            按钮_零一二_二一一二 = new System.Windows.Forms.Button();
            按钮_零一二_二一一一 = new System.Windows.Forms.Button();
            按钮_零一二_二一一零 = new System.Windows.Forms.Button();
            按钮_零一二_二一零二 = new System.Windows.Forms.Button();
            按钮_零一二_二一零一 = new System.Windows.Forms.Button();
            按钮_零一二_二一零零 = new System.Windows.Forms.Button();
            按钮_零一二_二零二二 = new System.Windows.Forms.Button();
            按钮_零一二_二零二一 = new System.Windows.Forms.Button();
            按钮_零一二_二零二零 = new System.Windows.Forms.Button();
            按钮_零一二_二零一二 = new System.Windows.Forms.Button();
            按钮_零一二_二零一一 = new System.Windows.Forms.Button();
            按钮_零一二_二零一零 = new System.Windows.Forms.Button();
            按钮_零一二_二零零二 = new System.Windows.Forms.Button();
            按钮_零一二_二零零一 = new System.Windows.Forms.Button();
            按钮_零一二_二零零零 = new System.Windows.Forms.Button();
            按钮_零一二_一二二二 = new System.Windows.Forms.Button();
            按钮_零一二_一二二一 = new System.Windows.Forms.Button();
            按钮_零一二_一二二零 = new System.Windows.Forms.Button();
            按钮_零一二_一二一二 = new System.Windows.Forms.Button();
            按钮_零一二_一二一一 = new System.Windows.Forms.Button();
            按钮_零一二_一二一零 = new System.Windows.Forms.Button();
            按钮_零一二_一二零二 = new System.Windows.Forms.Button();
            按钮_零一二_一二零一 = new System.Windows.Forms.Button();
            按钮_零一二_一二零零 = new System.Windows.Forms.Button();
            按钮_零一二_一一二二 = new System.Windows.Forms.Button();
            按钮_零一二_一一二一 = new System.Windows.Forms.Button();
            按钮_零一二_一一二零 = new System.Windows.Forms.Button();
            按钮_零一二_一一一二 = new System.Windows.Forms.Button();
            按钮_零一二_一一一一 = new System.Windows.Forms.Button();
            按钮_零一二_一一一零 = new System.Windows.Forms.Button();
            按钮_零一二_一一零二 = new System.Windows.Forms.Button();
            按钮_零一二_一一零一 = new System.Windows.Forms.Button();
            按钮_零一二_一一零零 = new System.Windows.Forms.Button();
            按钮_零一二_一零二二 = new System.Windows.Forms.Button();
            按钮_零一二_一零二一 = new System.Windows.Forms.Button();
            按钮_零一二_一零二零 = new System.Windows.Forms.Button();
            按钮_零一二_一零一二 = new System.Windows.Forms.Button();
            按钮_零一二_一零一一 = new System.Windows.Forms.Button();
            按钮_零一二_一零一零 = new System.Windows.Forms.Button();
            按钮_零一二_一零零二 = new System.Windows.Forms.Button();
            按钮_零一二_一零零一 = new System.Windows.Forms.Button();
            按钮_零一二_一零零零 = new System.Windows.Forms.Button();
            按钮_零一二_零二二二 = new System.Windows.Forms.Button();
            按钮_零一二_零二二一 = new System.Windows.Forms.Button();
            按钮_零一二_零二二零 = new System.Windows.Forms.Button();
            按钮_零一二_零二一二 = new System.Windows.Forms.Button();
            按钮_零一二_零二一一 = new System.Windows.Forms.Button();
            按钮_零一二_零二一零 = new System.Windows.Forms.Button();
            按钮_零一二_零二零二 = new System.Windows.Forms.Button();
            按钮_零一二_零二零一 = new System.Windows.Forms.Button();
            按钮_零一二_零二零零 = new System.Windows.Forms.Button();
            按钮_零一二_零一二二 = new System.Windows.Forms.Button();
            按钮_零一二_零一二一 = new System.Windows.Forms.Button();
            按钮_零一二_零一二零 = new System.Windows.Forms.Button();
            按钮_零一二_零一一二 = new System.Windows.Forms.Button();
            按钮_零一二_零一一一 = new System.Windows.Forms.Button();
            按钮_零一二_零一一零 = new System.Windows.Forms.Button();
            按钮_零一二_零一零二 = new System.Windows.Forms.Button();
            按钮_零一二_零一零一 = new System.Windows.Forms.Button();
            按钮_零一二_零一零零 = new System.Windows.Forms.Button();
            按钮_零一二_零零二二 = new System.Windows.Forms.Button();
            按钮_零一二_零零二一 = new System.Windows.Forms.Button();
            按钮_零一二_零零二零 = new System.Windows.Forms.Button();
            按钮_零一二_零零一二 = new System.Windows.Forms.Button();
            按钮_零一二_零零一一 = new System.Windows.Forms.Button();
            按钮_零一二_零零一零 = new System.Windows.Forms.Button();
            按钮_零一二_零零零二 = new System.Windows.Forms.Button();
            按钮_零一二_零零零一 = new System.Windows.Forms.Button();
            按钮_零一二_零零零零 = new System.Windows.Forms.Button();
            分组框_杀和值 = new System.Windows.Forms.GroupBox();
            组件_和尾_全选清空 = new Belvato.Core.组件_全清左右();
            标签_和尾_提示 = new System.Windows.Forms.Label();
            组件_和尾 = new Belvato.Core.组件_十个数字_从零开始();
            按钮_和值_三十四 = new System.Windows.Forms.Button();
            按钮_和值_三十三 = new System.Windows.Forms.Button();
            按钮_和值_三十二 = new System.Windows.Forms.Button();
            按钮_和值_三十一 = new System.Windows.Forms.Button();
            按钮_和值_三十 = new System.Windows.Forms.Button();
            按钮_和值_二十九 = new System.Windows.Forms.Button();
            按钮_和值_二十八 = new System.Windows.Forms.Button();
            组件_和值_全选清空 = new Belvato.Core.组件_全清左右();
            按钮_和值_二十七 = new System.Windows.Forms.Button();
            按钮_和值_二十六 = new System.Windows.Forms.Button();
            按钮_和值_二十五 = new System.Windows.Forms.Button();
            按钮_和值_二十四 = new System.Windows.Forms.Button();
            按钮_和值_二十三 = new System.Windows.Forms.Button();
            按钮_和值_二十二 = new System.Windows.Forms.Button();
            按钮_和值_二十一 = new System.Windows.Forms.Button();
            按钮_和值_二十 = new System.Windows.Forms.Button();
            按钮_和值_十九 = new System.Windows.Forms.Button();
            按钮_和值_十八 = new System.Windows.Forms.Button();
            按钮_和值_十七 = new System.Windows.Forms.Button();
            按钮_和值_十六 = new System.Windows.Forms.Button();
            按钮_和值_十五 = new System.Windows.Forms.Button();
            按钮_和值_十四 = new System.Windows.Forms.Button();
            按钮_和值_十三 = new System.Windows.Forms.Button();
            按钮_和值_十二 = new System.Windows.Forms.Button();
            按钮_和值_十一 = new System.Windows.Forms.Button();
            按钮_和值_十 = new System.Windows.Forms.Button();
            分组框_杀跨度 = new System.Windows.Forms.GroupBox();
            按钮_跨度_九 = new System.Windows.Forms.Button();
            按钮_跨度_八 = new System.Windows.Forms.Button();
            按钮_跨度_七 = new System.Windows.Forms.Button();
            按钮_跨度_六 = new System.Windows.Forms.Button();
            按钮_跨度_五 = new System.Windows.Forms.Button();
            按钮_跨度_四 = new System.Windows.Forms.Button();
            按钮_跨度_三 = new System.Windows.Forms.Button();
            标签_跨度_提示 = new System.Windows.Forms.Label();
            组件_跨度_全选清空 = new Belvato.Core.组件_全清左右();
            分组框_大小号 = new System.Windows.Forms.GroupBox();
            按钮_最小号_七 = new System.Windows.Forms.Button();
            按钮_最小号_六 = new System.Windows.Forms.Button();
            按钮_最小号_五 = new System.Windows.Forms.Button();
            按钮_最小号_四 = new System.Windows.Forms.Button();
            按钮_最小号_三 = new System.Windows.Forms.Button();
            按钮_最小号_二 = new System.Windows.Forms.Button();
            按钮_最小号_一 = new System.Windows.Forms.Button();
            按钮_最大号_十 = new System.Windows.Forms.Button();
            按钮_最大号_九 = new System.Windows.Forms.Button();
            按钮_最大号_八 = new System.Windows.Forms.Button();
            按钮_最大号_七 = new System.Windows.Forms.Button();
            按钮_最大号_六 = new System.Windows.Forms.Button();
            按钮_最大号_五 = new System.Windows.Forms.Button();
            按钮_最大号_四 = new System.Windows.Forms.Button();
            标签_最小号 = new System.Windows.Forms.Label();
            组件_最大号_全选清空 = new Belvato.Core.组件_全清左右();
            组件_最小号_全选清空 = new Belvato.Core.组件_全清左右();
            标签_最大号 = new System.Windows.Forms.Label();
            选择夹_杀号 = new System.Windows.Forms.TabControl();
            子夹_杀形态 = new System.Windows.Forms.TabPage();
            按钮_清空_杀形态 = new System.Windows.Forms.Button();
            组件_质合_全选清空 = new Belvato.Core.组件_全清左右();
            按钮_质合_保留四个 = new System.Windows.Forms.Button();
            按钮_质合_保留零个 = new System.Windows.Forms.Button();
            按钮_质合_保留一个 = new System.Windows.Forms.Button();
            按钮_质合_保留二个 = new System.Windows.Forms.Button();
            组件_大小_全选清空 = new Belvato.Core.组件_全清左右();
            按钮_质合_保留三个 = new System.Windows.Forms.Button();
            标签_质号_保留个数 = new System.Windows.Forms.Label();
            按钮_奇偶_保留四个 = new System.Windows.Forms.Button();
            按钮_奇偶_保留零个 = new System.Windows.Forms.Button();
            按钮_奇偶_保留一个 = new System.Windows.Forms.Button();
            按钮_奇偶_保留二个 = new System.Windows.Forms.Button();
            按钮_奇偶_保留三个 = new System.Windows.Forms.Button();
            组件_奇偶_全选清空 = new Belvato.Core.组件_全清左右();
            标签_奇号_保留个数 = new System.Windows.Forms.Label();
            按钮_大小_保留四个 = new System.Windows.Forms.Button();
            按钮_大小_保留零个 = new System.Windows.Forms.Button();
            按钮_大小_保留一个 = new System.Windows.Forms.Button();
            按钮_大小_保留二个 = new System.Windows.Forms.Button();
            按钮_大小_保留三个 = new System.Windows.Forms.Button();
            标签_大号_保留个数 = new System.Windows.Forms.Label();
            子夹_零一二 = new System.Windows.Forms.TabPage();
            组件_零一二_全选清空 = new Belvato.Core.组件_全清左右();
            分组框_杀特殊 = new System.Windows.Forms.GroupBox();
            按钮_清空_杀特殊 = new System.Windows.Forms.Button();
            按钮_排除_四连 = new System.Windows.Forms.Button();
            按钮_排除_三连 = new System.Windows.Forms.Button();
            按钮_排除_二连 = new System.Windows.Forms.Button();
            按钮_排除_不连 = new System.Windows.Forms.Button();
            编辑框_缩水结果 = new Belvato.Core.RichTextBoxEX();
            this.组件_缩水结果 = new 组件_缩水结果();
            this.组件_缩水控制 = new 组件_缩水控制();
            面板_上边 = new System.Windows.Forms.Panel();
            面板_右边 = new System.Windows.Forms.Panel();
            面板_控制 = new System.Windows.Forms.Panel();
            面板_间隔_上 = new System.Windows.Forms.Panel();
            面板_间隔_中 = new System.Windows.Forms.Panel();
            面板_显隐 = new System.Windows.Forms.Panel();
            面板_左边 = new System.Windows.Forms.Panel();
            面板_下边 = new System.Windows.Forms.Panel();
            面板_结果_间隔_上 = new System.Windows.Forms.Panel();
            面板_结果_间隔_下 = new System.Windows.Forms.Panel();
            分组框_杀定位.SuspendLayout();
            分组框_胆码组.SuspendLayout();
            分组框_杀和值.SuspendLayout();
            分组框_杀跨度.SuspendLayout();
            分组框_大小号.SuspendLayout();
            选择夹_杀号.SuspendLayout();
            子夹_杀形态.SuspendLayout();
            子夹_零一二.SuspendLayout();
            分组框_杀特殊.SuspendLayout();
            面板_上边.SuspendLayout();
            面板_右边.SuspendLayout();
            面板_控制.SuspendLayout();
            面板_显隐.SuspendLayout();
            面板_左边.SuspendLayout();
            面板_下边.SuspendLayout();
            this.SuspendLayout();
            // 
            // 按钮_奇偶_奇偶奇奇
            // 
            按钮_奇偶_奇偶奇奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇偶奇奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇偶奇奇.Location = new System.Drawing.Point(137, 117);
            按钮_奇偶_奇偶奇奇.Name = "按钮_奇偶_奇偶奇奇";
            按钮_奇偶_奇偶奇奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇偶奇奇.TabIndex = 150;
            按钮_奇偶_奇偶奇奇.Text = "奇偶奇奇";
            按钮_奇偶_奇偶奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶偶偶
            // 
            按钮_奇偶_偶偶偶偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶偶偶偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶偶偶偶.Location = new System.Drawing.Point(201, 5);
            按钮_奇偶_偶偶偶偶.Name = "按钮_奇偶_偶偶偶偶";
            按钮_奇偶_偶偶偶偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶偶偶偶.TabIndex = 157;
            按钮_奇偶_偶偶偶偶.Text = "偶偶偶偶";
            按钮_奇偶_偶偶偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶偶奇
            // 
            按钮_奇偶_偶偶偶奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶偶偶奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶偶偶奇.Location = new System.Drawing.Point(201, 33);
            按钮_奇偶_偶偶偶奇.Name = "按钮_奇偶_偶偶偶奇";
            按钮_奇偶_偶偶偶奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶偶偶奇.TabIndex = 156;
            按钮_奇偶_偶偶偶奇.Text = "偶偶偶奇";
            按钮_奇偶_偶偶偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇偶
            // 
            按钮_奇偶_偶偶奇偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶偶奇偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶偶奇偶.Location = new System.Drawing.Point(201, 61);
            按钮_奇偶_偶偶奇偶.Name = "按钮_奇偶_偶偶奇偶";
            按钮_奇偶_偶偶奇偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶偶奇偶.TabIndex = 155;
            按钮_奇偶_偶偶奇偶.Text = "偶偶奇偶";
            按钮_奇偶_偶偶奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇奇
            // 
            按钮_奇偶_偶偶奇奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶偶奇奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶偶奇奇.Location = new System.Drawing.Point(201, 89);
            按钮_奇偶_偶偶奇奇.Name = "按钮_奇偶_偶偶奇奇";
            按钮_奇偶_偶偶奇奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶偶奇奇.TabIndex = 154;
            按钮_奇偶_偶偶奇奇.Text = "偶偶奇奇";
            按钮_奇偶_偶偶奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶偶
            // 
            按钮_奇偶_奇偶偶偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇偶偶偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇偶偶偶.Location = new System.Drawing.Point(137, 201);
            按钮_奇偶_奇偶偶偶.Name = "按钮_奇偶_奇偶偶偶";
            按钮_奇偶_奇偶偶偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇偶偶偶.TabIndex = 153;
            按钮_奇偶_奇偶偶偶.Text = "奇偶偶偶";
            按钮_奇偶_奇偶偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶奇
            // 
            按钮_奇偶_奇偶偶奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇偶偶奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇偶偶奇.Location = new System.Drawing.Point(137, 173);
            按钮_奇偶_奇偶偶奇.Name = "按钮_奇偶_奇偶偶奇";
            按钮_奇偶_奇偶偶奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇偶偶奇.TabIndex = 152;
            按钮_奇偶_奇偶偶奇.Text = "奇偶偶奇";
            按钮_奇偶_奇偶偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶奇偶
            // 
            按钮_奇偶_奇偶奇偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇偶奇偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇偶奇偶.Location = new System.Drawing.Point(137, 145);
            按钮_奇偶_奇偶奇偶.Name = "按钮_奇偶_奇偶奇偶";
            按钮_奇偶_奇偶奇偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇偶奇偶.TabIndex = 151;
            按钮_奇偶_奇偶奇偶.Text = "奇偶奇偶";
            按钮_奇偶_奇偶奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇偶偶
            // 
            按钮_奇偶_偶奇偶偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶奇偶偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶奇偶偶.Location = new System.Drawing.Point(201, 117);
            按钮_奇偶_偶奇偶偶.Name = "按钮_奇偶_偶奇偶偶";
            按钮_奇偶_偶奇偶偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶奇偶偶.TabIndex = 149;
            按钮_奇偶_偶奇偶偶.Text = "偶奇偶偶";
            按钮_奇偶_偶奇偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇偶奇
            // 
            按钮_奇偶_偶奇偶奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶奇偶奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶奇偶奇.Location = new System.Drawing.Point(201, 145);
            按钮_奇偶_偶奇偶奇.Name = "按钮_奇偶_偶奇偶奇";
            按钮_奇偶_偶奇偶奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶奇偶奇.TabIndex = 148;
            按钮_奇偶_偶奇偶奇.Text = "偶奇偶奇";
            按钮_奇偶_偶奇偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇奇偶
            // 
            按钮_奇偶_偶奇奇偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶奇奇偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶奇奇偶.Location = new System.Drawing.Point(201, 173);
            按钮_奇偶_偶奇奇偶.Name = "按钮_奇偶_偶奇奇偶";
            按钮_奇偶_偶奇奇偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶奇奇偶.TabIndex = 147;
            按钮_奇偶_偶奇奇偶.Text = "偶奇奇偶";
            按钮_奇偶_偶奇奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇奇奇
            // 
            按钮_奇偶_偶奇奇奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_偶奇奇奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_偶奇奇奇.Location = new System.Drawing.Point(201, 201);
            按钮_奇偶_偶奇奇奇.Name = "按钮_奇偶_偶奇奇奇";
            按钮_奇偶_偶奇奇奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_偶奇奇奇.TabIndex = 146;
            按钮_奇偶_偶奇奇奇.Text = "偶奇奇奇";
            按钮_奇偶_偶奇奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇偶偶
            // 
            按钮_奇偶_奇奇偶偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇奇偶偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇奇偶偶.Location = new System.Drawing.Point(137, 89);
            按钮_奇偶_奇奇偶偶.Name = "按钮_奇偶_奇奇偶偶";
            按钮_奇偶_奇奇偶偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇奇偶偶.TabIndex = 145;
            按钮_奇偶_奇奇偶偶.Text = "奇奇偶偶";
            按钮_奇偶_奇奇偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇偶奇
            // 
            按钮_奇偶_奇奇偶奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇奇偶奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇奇偶奇.Location = new System.Drawing.Point(137, 61);
            按钮_奇偶_奇奇偶奇.Name = "按钮_奇偶_奇奇偶奇";
            按钮_奇偶_奇奇偶奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇奇偶奇.TabIndex = 144;
            按钮_奇偶_奇奇偶奇.Text = "奇奇偶奇";
            按钮_奇偶_奇奇偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇奇偶
            // 
            按钮_奇偶_奇奇奇偶.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇奇奇偶.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇奇奇偶.Location = new System.Drawing.Point(137, 33);
            按钮_奇偶_奇奇奇偶.Name = "按钮_奇偶_奇奇奇偶";
            按钮_奇偶_奇奇奇偶.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇奇奇偶.TabIndex = 143;
            按钮_奇偶_奇奇奇偶.Text = "奇奇奇偶";
            按钮_奇偶_奇奇奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇奇奇
            // 
            按钮_奇偶_奇奇奇奇.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_奇奇奇奇.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_奇奇奇奇.Location = new System.Drawing.Point(137, 5);
            按钮_奇偶_奇奇奇奇.Name = "按钮_奇偶_奇奇奇奇";
            按钮_奇偶_奇奇奇奇.Size = new System.Drawing.Size(64, 28);
            按钮_奇偶_奇奇奇奇.TabIndex = 142;
            按钮_奇偶_奇奇奇奇.Text = "奇奇奇奇";
            按钮_奇偶_奇奇奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合合合合
            // 
            按钮_质合_合合合合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合合合合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合合合合.Location = new System.Drawing.Point(333, 5);
            按钮_质合_合合合合.Name = "按钮_质合_合合合合";
            按钮_质合_合合合合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合合合合.TabIndex = 141;
            按钮_质合_合合合合.Text = "合合合合";
            按钮_质合_合合合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合合合质
            // 
            按钮_质合_合合合质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合合合质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合合合质.Location = new System.Drawing.Point(333, 33);
            按钮_质合_合合合质.Name = "按钮_质合_合合合质";
            按钮_质合_合合合质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合合合质.TabIndex = 140;
            按钮_质合_合合合质.Text = "合合合质";
            按钮_质合_合合合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合合质合
            // 
            按钮_质合_合合质合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合合质合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合合质合.Location = new System.Drawing.Point(333, 61);
            按钮_质合_合合质合.Name = "按钮_质合_合合质合";
            按钮_质合_合合质合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合合质合.TabIndex = 139;
            按钮_质合_合合质合.Text = "合合质合";
            按钮_质合_合合质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合合质质
            // 
            按钮_质合_合合质质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合合质质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合合质质.Location = new System.Drawing.Point(333, 89);
            按钮_质合_合合质质.Name = "按钮_质合_合合质质";
            按钮_质合_合合质质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合合质质.TabIndex = 138;
            按钮_质合_合合质质.Text = "合合质质";
            按钮_质合_合合质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合合合
            // 
            按钮_质合_质合合合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质合合合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质合合合.Location = new System.Drawing.Point(269, 201);
            按钮_质合_质合合合.Name = "按钮_质合_质合合合";
            按钮_质合_质合合合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质合合合.TabIndex = 137;
            按钮_质合_质合合合.Text = "质合合合";
            按钮_质合_质合合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合合质
            // 
            按钮_质合_质合合质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质合合质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质合合质.Location = new System.Drawing.Point(269, 173);
            按钮_质合_质合合质.Name = "按钮_质合_质合合质";
            按钮_质合_质合合质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质合合质.TabIndex = 136;
            按钮_质合_质合合质.Text = "质合合质";
            按钮_质合_质合合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合质合
            // 
            按钮_质合_质合质合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质合质合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质合质合.Location = new System.Drawing.Point(269, 145);
            按钮_质合_质合质合.Name = "按钮_质合_质合质合";
            按钮_质合_质合质合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质合质合.TabIndex = 135;
            按钮_质合_质合质合.Text = "质合质合";
            按钮_质合_质合质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合质质
            // 
            按钮_质合_质合质质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质合质质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质合质质.Location = new System.Drawing.Point(269, 117);
            按钮_质合_质合质质.Name = "按钮_质合_质合质质";
            按钮_质合_质合质质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质合质质.TabIndex = 134;
            按钮_质合_质合质质.Text = "质合质质";
            按钮_质合_质合质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质合合
            // 
            按钮_质合_合质合合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合质合合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合质合合.Location = new System.Drawing.Point(333, 117);
            按钮_质合_合质合合.Name = "按钮_质合_合质合合";
            按钮_质合_合质合合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合质合合.TabIndex = 133;
            按钮_质合_合质合合.Text = "合质合合";
            按钮_质合_合质合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质合质
            // 
            按钮_质合_合质合质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合质合质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合质合质.Location = new System.Drawing.Point(333, 145);
            按钮_质合_合质合质.Name = "按钮_质合_合质合质";
            按钮_质合_合质合质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合质合质.TabIndex = 132;
            按钮_质合_合质合质.Text = "合质合质";
            按钮_质合_合质合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质质合
            // 
            按钮_质合_合质质合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合质质合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合质质合.Location = new System.Drawing.Point(333, 173);
            按钮_质合_合质质合.Name = "按钮_质合_合质质合";
            按钮_质合_合质质合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合质质合.TabIndex = 131;
            按钮_质合_合质质合.Text = "合质质合";
            按钮_质合_合质质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质质质
            // 
            按钮_质合_合质质质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_合质质质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_合质质质.Location = new System.Drawing.Point(333, 201);
            按钮_质合_合质质质.Name = "按钮_质合_合质质质";
            按钮_质合_合质质质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_合质质质.TabIndex = 130;
            按钮_质合_合质质质.Text = "合质质质";
            按钮_质合_合质质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质合合
            // 
            按钮_质合_质质合合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质质合合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质质合合.Location = new System.Drawing.Point(269, 89);
            按钮_质合_质质合合.Name = "按钮_质合_质质合合";
            按钮_质合_质质合合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质质合合.TabIndex = 129;
            按钮_质合_质质合合.Text = "质质合合";
            按钮_质合_质质合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质合质
            // 
            按钮_质合_质质合质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质质合质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质质合质.Location = new System.Drawing.Point(269, 61);
            按钮_质合_质质合质.Name = "按钮_质合_质质合质";
            按钮_质合_质质合质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质质合质.TabIndex = 128;
            按钮_质合_质质合质.Text = "质质合质";
            按钮_质合_质质合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质质合
            // 
            按钮_质合_质质质合.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质质质合.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质质质合.Location = new System.Drawing.Point(269, 33);
            按钮_质合_质质质合.Name = "按钮_质合_质质质合";
            按钮_质合_质质质合.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质质质合.TabIndex = 127;
            按钮_质合_质质质合.Text = "质质质合";
            按钮_质合_质质质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质质质
            // 
            按钮_质合_质质质质.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_质质质质.ForeColor = System.Drawing.Color.Black;
            按钮_质合_质质质质.Location = new System.Drawing.Point(269, 5);
            按钮_质合_质质质质.Name = "按钮_质合_质质质质";
            按钮_质合_质质质质.Size = new System.Drawing.Size(64, 28);
            按钮_质合_质质质质.TabIndex = 126;
            按钮_质合_质质质质.Text = "质质质质";
            按钮_质合_质质质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小小小
            // 
            按钮_大小_小小小小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小小小小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小小小小.Location = new System.Drawing.Point(69, 5);
            按钮_大小_小小小小.Name = "按钮_大小_小小小小";
            按钮_大小_小小小小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小小小小.TabIndex = 109;
            按钮_大小_小小小小.Text = "小小小小";
            按钮_大小_小小小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小小大
            // 
            按钮_大小_小小小大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小小小大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小小小大.Location = new System.Drawing.Point(69, 33);
            按钮_大小_小小小大.Name = "按钮_大小_小小小大";
            按钮_大小_小小小大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小小小大.TabIndex = 108;
            按钮_大小_小小小大.Text = "小小小大";
            按钮_大小_小小小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小大小
            // 
            按钮_大小_小小大小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小小大小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小小大小.Location = new System.Drawing.Point(69, 61);
            按钮_大小_小小大小.Name = "按钮_大小_小小大小";
            按钮_大小_小小大小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小小大小.TabIndex = 107;
            按钮_大小_小小大小.Text = "小小大小";
            按钮_大小_小小大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小大大
            // 
            按钮_大小_小小大大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小小大大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小小大大.Location = new System.Drawing.Point(69, 89);
            按钮_大小_小小大大.Name = "按钮_大小_小小大大";
            按钮_大小_小小大大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小小大大.TabIndex = 106;
            按钮_大小_小小大大.Text = "小小大大";
            按钮_大小_小小大大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小小小
            // 
            按钮_大小_大小小小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大小小小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大小小小.Location = new System.Drawing.Point(5, 201);
            按钮_大小_大小小小.Name = "按钮_大小_大小小小";
            按钮_大小_大小小小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大小小小.TabIndex = 105;
            按钮_大小_大小小小.Text = "大小小小";
            按钮_大小_大小小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小小大
            // 
            按钮_大小_大小小大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大小小大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大小小大.Location = new System.Drawing.Point(5, 173);
            按钮_大小_大小小大.Name = "按钮_大小_大小小大";
            按钮_大小_大小小大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大小小大.TabIndex = 104;
            按钮_大小_大小小大.Text = "大小小大";
            按钮_大小_大小小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小大小
            // 
            按钮_大小_大小大小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大小大小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大小大小.Location = new System.Drawing.Point(5, 145);
            按钮_大小_大小大小.Name = "按钮_大小_大小大小";
            按钮_大小_大小大小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大小大小.TabIndex = 103;
            按钮_大小_大小大小.Text = "大小大小";
            按钮_大小_大小大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小大大
            // 
            按钮_大小_大小大大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大小大大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大小大大.Location = new System.Drawing.Point(5, 117);
            按钮_大小_大小大大.Name = "按钮_大小_大小大大";
            按钮_大小_大小大大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大小大大.TabIndex = 102;
            按钮_大小_大小大大.Text = "大小大大";
            按钮_大小_大小大大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大小小
            // 
            按钮_大小_小大小小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小大小小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小大小小.Location = new System.Drawing.Point(69, 117);
            按钮_大小_小大小小.Name = "按钮_大小_小大小小";
            按钮_大小_小大小小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小大小小.TabIndex = 45;
            按钮_大小_小大小小.Text = "小大小小";
            按钮_大小_小大小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大小大
            // 
            按钮_大小_小大小大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小大小大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小大小大.Location = new System.Drawing.Point(69, 145);
            按钮_大小_小大小大.Name = "按钮_大小_小大小大";
            按钮_大小_小大小大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小大小大.TabIndex = 44;
            按钮_大小_小大小大.Text = "小大小大";
            按钮_大小_小大小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大大小
            // 
            按钮_大小_小大大小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小大大小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小大大小.Location = new System.Drawing.Point(69, 173);
            按钮_大小_小大大小.Name = "按钮_大小_小大大小";
            按钮_大小_小大大小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小大大小.TabIndex = 43;
            按钮_大小_小大大小.Text = "小大大小";
            按钮_大小_小大大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大大大
            // 
            按钮_大小_小大大大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_小大大大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_小大大大.Location = new System.Drawing.Point(69, 201);
            按钮_大小_小大大大.Name = "按钮_大小_小大大大";
            按钮_大小_小大大大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_小大大大.TabIndex = 42;
            按钮_大小_小大大大.Text = "小大大大";
            按钮_大小_小大大大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大小小
            // 
            按钮_大小_大大小小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大大小小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大大小小.Location = new System.Drawing.Point(5, 89);
            按钮_大小_大大小小.Name = "按钮_大小_大大小小";
            按钮_大小_大大小小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大大小小.TabIndex = 41;
            按钮_大小_大大小小.Text = "大大小小";
            按钮_大小_大大小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大小大
            // 
            按钮_大小_大大小大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大大小大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大大小大.Location = new System.Drawing.Point(5, 61);
            按钮_大小_大大小大.Name = "按钮_大小_大大小大";
            按钮_大小_大大小大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大大小大.TabIndex = 40;
            按钮_大小_大大小大.Text = "大大小大";
            按钮_大小_大大小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大大小
            // 
            按钮_大小_大大大小.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大大大小.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大大大小.Location = new System.Drawing.Point(5, 33);
            按钮_大小_大大大小.Name = "按钮_大小_大大大小";
            按钮_大小_大大大小.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大大大小.TabIndex = 39;
            按钮_大小_大大大小.Text = "大大大小";
            按钮_大小_大大大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大大大
            // 
            按钮_大小_大大大大.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_大大大大.Font = new System.Drawing.Font("微软雅黑", 9F);
            按钮_大小_大大大大.ForeColor = System.Drawing.Color.Black;
            按钮_大小_大大大大.Location = new System.Drawing.Point(5, 5);
            按钮_大小_大大大大.Name = "按钮_大小_大大大大";
            按钮_大小_大大大大.Size = new System.Drawing.Size(64, 28);
            按钮_大小_大大大大.TabIndex = 0;
            按钮_大小_大大大大.Text = "大大大大";
            按钮_大小_大大大大.UseVisualStyleBackColor = false;
            // 
            // 分组框_杀定位
            // 
            分组框_杀定位.Controls.Add(组件_容错_定位);
            分组框_杀定位.Controls.Add(组件_定位_第一名_全选清空);
            分组框_杀定位.Controls.Add(组件_定位_第一名);
            分组框_杀定位.Controls.Add(标签_定位_第一名);
            分组框_杀定位.Controls.Add(组件_定位_第四名_全选清空);
            分组框_杀定位.Controls.Add(组件_定位_第三名_全选清空);
            分组框_杀定位.Controls.Add(组件_定位_第二名_全选清空);
            分组框_杀定位.Controls.Add(组件_定位_第四名);
            分组框_杀定位.Controls.Add(组件_定位_第三名);
            分组框_杀定位.Controls.Add(组件_定位_第二名);
            分组框_杀定位.Controls.Add(标签_定位_第二名);
            分组框_杀定位.Controls.Add(标签_定位_第四名);
            分组框_杀定位.Controls.Add(标签_定位_第三名);
            分组框_杀定位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_杀定位.Location = new System.Drawing.Point(5, 204);
            分组框_杀定位.Name = "分组框_杀定位";
            分组框_杀定位.Size = new System.Drawing.Size(522, 162);
            分组框_杀定位.TabIndex = 69;
            分组框_杀定位.TabStop = false;
            分组框_杀定位.Text = "【杀定位】";
            // 
            // 组件_容错_定位
            // 
            组件_容错_定位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_容错_定位.Location = new System.Drawing.Point(15, 18);
            组件_容错_定位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            组件_容错_定位.Name = "组件_容错_定位";
            组件_容错_定位.Size = new System.Drawing.Size(128, 26);
            组件_容错_定位.TabIndex = 88;
            组件_容错_定位.容错范围 = 4;
            // 
            // 组件_定位_第一名_全选清空
            // 
            组件_定位_第一名_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第一名_全选清空.Location = new System.Drawing.Point(379, 44);
            组件_定位_第一名_全选清空.Name = "组件_定位_第一名_全选清空";
            组件_定位_第一名_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_定位_第一名_全选清空.TabIndex = 86;
            // 
            // 组件_定位_第一名
            // 
            组件_定位_第一名.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第一名.Location = new System.Drawing.Point(62, 44);
            组件_定位_第一名.Name = "组件_定位_第一名";
            组件_定位_第一名.Size = new System.Drawing.Size(300, 28);
            组件_定位_第一名.TabIndex = 85;
            // 
            // 标签_定位_第一名
            // 
            标签_定位_第一名.AutoSize = true;
            标签_定位_第一名.Location = new System.Drawing.Point(12, 50);
            标签_定位_第一名.Name = "标签_定位_第一名";
            标签_定位_第一名.Size = new System.Drawing.Size(44, 17);
            标签_定位_第一名.TabIndex = 84;
            标签_定位_第一名.Text = "第一名";
            // 
            // 组件_定位_第四名_全选清空
            // 
            组件_定位_第四名_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第四名_全选清空.Location = new System.Drawing.Point(379, 128);
            组件_定位_第四名_全选清空.Name = "组件_定位_第四名_全选清空";
            组件_定位_第四名_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_定位_第四名_全选清空.TabIndex = 81;
            // 
            // 组件_定位_第三名_全选清空
            // 
            组件_定位_第三名_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第三名_全选清空.Location = new System.Drawing.Point(379, 100);
            组件_定位_第三名_全选清空.Name = "组件_定位_第三名_全选清空";
            组件_定位_第三名_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_定位_第三名_全选清空.TabIndex = 80;
            // 
            // 组件_定位_第二名_全选清空
            // 
            组件_定位_第二名_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第二名_全选清空.Location = new System.Drawing.Point(379, 72);
            组件_定位_第二名_全选清空.Name = "组件_定位_第二名_全选清空";
            组件_定位_第二名_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_定位_第二名_全选清空.TabIndex = 79;
            // 
            // 组件_定位_第四名
            // 
            组件_定位_第四名.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第四名.Location = new System.Drawing.Point(62, 128);
            组件_定位_第四名.Name = "组件_定位_第四名";
            组件_定位_第四名.Size = new System.Drawing.Size(300, 28);
            组件_定位_第四名.TabIndex = 78;
            // 
            // 组件_定位_第三名
            // 
            组件_定位_第三名.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第三名.Location = new System.Drawing.Point(62, 100);
            组件_定位_第三名.Name = "组件_定位_第三名";
            组件_定位_第三名.Size = new System.Drawing.Size(300, 28);
            组件_定位_第三名.TabIndex = 77;
            // 
            // 组件_定位_第二名
            // 
            组件_定位_第二名.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_定位_第二名.Location = new System.Drawing.Point(62, 72);
            组件_定位_第二名.Name = "组件_定位_第二名";
            组件_定位_第二名.Size = new System.Drawing.Size(300, 28);
            组件_定位_第二名.TabIndex = 76;
            // 
            // 标签_定位_第二名
            // 
            标签_定位_第二名.AutoSize = true;
            标签_定位_第二名.Location = new System.Drawing.Point(12, 78);
            标签_定位_第二名.Name = "标签_定位_第二名";
            标签_定位_第二名.Size = new System.Drawing.Size(44, 17);
            标签_定位_第二名.TabIndex = 54;
            标签_定位_第二名.Text = "第二名";
            // 
            // 标签_定位_第四名
            // 
            标签_定位_第四名.AutoSize = true;
            标签_定位_第四名.Location = new System.Drawing.Point(12, 134);
            标签_定位_第四名.Name = "标签_定位_第四名";
            标签_定位_第四名.Size = new System.Drawing.Size(44, 17);
            标签_定位_第四名.TabIndex = 41;
            标签_定位_第四名.Text = "第四名";
            // 
            // 标签_定位_第三名
            // 
            标签_定位_第三名.AutoSize = true;
            标签_定位_第三名.Location = new System.Drawing.Point(12, 106);
            标签_定位_第三名.Name = "标签_定位_第三名";
            标签_定位_第三名.Size = new System.Drawing.Size(44, 17);
            标签_定位_第三名.TabIndex = 40;
            标签_定位_第三名.Text = "第三名";
            // 
            // 分组框_胆码组
            // 
            分组框_胆码组.Controls.Add(组件_容错_胆码);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现四次);
            分组框_胆码组.Controls.Add(组件_胆码行五_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行五);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现四次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现四次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现四次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现四次);
            分组框_胆码组.Controls.Add(组件_胆码行四_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行三_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行二_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行一_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行四);
            分组框_胆码组.Controls.Add(组件_胆码行三);
            分组框_胆码组.Controls.Add(组件_胆码行二);
            分组框_胆码组.Controls.Add(组件_胆码行一);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现零次);
            分组框_胆码组.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_胆码组.Location = new System.Drawing.Point(5, 8);
            分组框_胆码组.Name = "分组框_胆码组";
            分组框_胆码组.Size = new System.Drawing.Size(522, 190);
            分组框_胆码组.TabIndex = 65;
            分组框_胆码组.TabStop = false;
            分组框_胆码组.Text = "【胆码组】";
            // 
            // 组件_容错_胆码
            // 
            组件_容错_胆码.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_容错_胆码.Location = new System.Drawing.Point(15, 18);
            组件_容错_胆码.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            组件_容错_胆码.Name = "组件_容错_胆码";
            组件_容错_胆码.Size = new System.Drawing.Size(128, 26);
            组件_容错_胆码.TabIndex = 97;
            组件_容错_胆码.容错范围 = 5;
            // 
            // 按钮_胆码行五_出现四次
            // 
            按钮_胆码行五_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现四次.Location = new System.Drawing.Point(490, 156);
            按钮_胆码行五_出现四次.Name = "按钮_胆码行五_出现四次";
            按钮_胆码行五_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现四次.TabIndex = 95;
            按钮_胆码行五_出现四次.Text = "4";
            按钮_胆码行五_出现四次.UseVisualStyleBackColor = false;
            // 
            // 组件_胆码行五_全选清空
            // 
            组件_胆码行五_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行五_全选清空.Location = new System.Drawing.Point(311, 156);
            组件_胆码行五_全选清空.Name = "组件_胆码行五_全选清空";
            组件_胆码行五_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行五_全选清空.TabIndex = 94;
            // 
            // 组件_胆码行五
            // 
            组件_胆码行五.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行五.Location = new System.Drawing.Point(6, 156);
            组件_胆码行五.Name = "组件_胆码行五";
            组件_胆码行五.Size = new System.Drawing.Size(300, 28);
            组件_胆码行五.TabIndex = 93;
            // 
            // 按钮_胆码行五_出现三次
            // 
            按钮_胆码行五_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现三次.Location = new System.Drawing.Point(464, 156);
            按钮_胆码行五_出现三次.Name = "按钮_胆码行五_出现三次";
            按钮_胆码行五_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现三次.TabIndex = 92;
            按钮_胆码行五_出现三次.Text = "3";
            按钮_胆码行五_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现二次
            // 
            按钮_胆码行五_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现二次.Location = new System.Drawing.Point(438, 156);
            按钮_胆码行五_出现二次.Name = "按钮_胆码行五_出现二次";
            按钮_胆码行五_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现二次.TabIndex = 91;
            按钮_胆码行五_出现二次.Text = "2";
            按钮_胆码行五_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现一次
            // 
            按钮_胆码行五_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现一次.Location = new System.Drawing.Point(412, 156);
            按钮_胆码行五_出现一次.Name = "按钮_胆码行五_出现一次";
            按钮_胆码行五_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现一次.TabIndex = 90;
            按钮_胆码行五_出现一次.Text = "1";
            按钮_胆码行五_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现零次
            // 
            按钮_胆码行五_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现零次.Location = new System.Drawing.Point(386, 156);
            按钮_胆码行五_出现零次.Name = "按钮_胆码行五_出现零次";
            按钮_胆码行五_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现零次.TabIndex = 89;
            按钮_胆码行五_出现零次.Text = "0";
            按钮_胆码行五_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现四次
            // 
            按钮_胆码行四_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现四次.Location = new System.Drawing.Point(490, 128);
            按钮_胆码行四_出现四次.Name = "按钮_胆码行四_出现四次";
            按钮_胆码行四_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现四次.TabIndex = 88;
            按钮_胆码行四_出现四次.Text = "4";
            按钮_胆码行四_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现四次
            // 
            按钮_胆码行三_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现四次.Location = new System.Drawing.Point(490, 100);
            按钮_胆码行三_出现四次.Name = "按钮_胆码行三_出现四次";
            按钮_胆码行三_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现四次.TabIndex = 87;
            按钮_胆码行三_出现四次.Text = "4";
            按钮_胆码行三_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现四次
            // 
            按钮_胆码行二_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现四次.Location = new System.Drawing.Point(490, 72);
            按钮_胆码行二_出现四次.Name = "按钮_胆码行二_出现四次";
            按钮_胆码行二_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现四次.TabIndex = 86;
            按钮_胆码行二_出现四次.Text = "4";
            按钮_胆码行二_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现四次
            // 
            按钮_胆码行一_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现四次.Location = new System.Drawing.Point(490, 44);
            按钮_胆码行一_出现四次.Name = "按钮_胆码行一_出现四次";
            按钮_胆码行一_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现四次.TabIndex = 85;
            按钮_胆码行一_出现四次.Text = "4";
            按钮_胆码行一_出现四次.UseVisualStyleBackColor = false;
            // 
            // 组件_胆码行四_全选清空
            // 
            组件_胆码行四_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行四_全选清空.Location = new System.Drawing.Point(311, 128);
            组件_胆码行四_全选清空.Name = "组件_胆码行四_全选清空";
            组件_胆码行四_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行四_全选清空.TabIndex = 81;
            // 
            // 组件_胆码行三_全选清空
            // 
            组件_胆码行三_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行三_全选清空.Location = new System.Drawing.Point(311, 100);
            组件_胆码行三_全选清空.Name = "组件_胆码行三_全选清空";
            组件_胆码行三_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行三_全选清空.TabIndex = 80;
            // 
            // 组件_胆码行二_全选清空
            // 
            组件_胆码行二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行二_全选清空.Location = new System.Drawing.Point(311, 72);
            组件_胆码行二_全选清空.Name = "组件_胆码行二_全选清空";
            组件_胆码行二_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行二_全选清空.TabIndex = 79;
            // 
            // 组件_胆码行一_全选清空
            // 
            组件_胆码行一_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行一_全选清空.Location = new System.Drawing.Point(311, 44);
            组件_胆码行一_全选清空.Name = "组件_胆码行一_全选清空";
            组件_胆码行一_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行一_全选清空.TabIndex = 78;
            // 
            // 组件_胆码行四
            // 
            组件_胆码行四.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行四.Location = new System.Drawing.Point(6, 128);
            组件_胆码行四.Name = "组件_胆码行四";
            组件_胆码行四.Size = new System.Drawing.Size(300, 28);
            组件_胆码行四.TabIndex = 73;
            // 
            // 组件_胆码行三
            // 
            组件_胆码行三.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行三.Location = new System.Drawing.Point(6, 100);
            组件_胆码行三.Name = "组件_胆码行三";
            组件_胆码行三.Size = new System.Drawing.Size(300, 28);
            组件_胆码行三.TabIndex = 72;
            // 
            // 组件_胆码行二
            // 
            组件_胆码行二.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行二.Location = new System.Drawing.Point(6, 72);
            组件_胆码行二.Name = "组件_胆码行二";
            组件_胆码行二.Size = new System.Drawing.Size(300, 28);
            组件_胆码行二.TabIndex = 71;
            // 
            // 组件_胆码行一
            // 
            组件_胆码行一.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行一.Location = new System.Drawing.Point(6, 44);
            组件_胆码行一.Name = "组件_胆码行一";
            组件_胆码行一.Size = new System.Drawing.Size(300, 28);
            组件_胆码行一.TabIndex = 70;
            // 
            // 按钮_胆码行四_出现三次
            // 
            按钮_胆码行四_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现三次.Location = new System.Drawing.Point(464, 128);
            按钮_胆码行四_出现三次.Name = "按钮_胆码行四_出现三次";
            按钮_胆码行四_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现三次.TabIndex = 64;
            按钮_胆码行四_出现三次.Text = "3";
            按钮_胆码行四_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现三次
            // 
            按钮_胆码行三_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现三次.Location = new System.Drawing.Point(464, 100);
            按钮_胆码行三_出现三次.Name = "按钮_胆码行三_出现三次";
            按钮_胆码行三_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现三次.TabIndex = 63;
            按钮_胆码行三_出现三次.Text = "3";
            按钮_胆码行三_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现三次
            // 
            按钮_胆码行二_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现三次.Location = new System.Drawing.Point(464, 72);
            按钮_胆码行二_出现三次.Name = "按钮_胆码行二_出现三次";
            按钮_胆码行二_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现三次.TabIndex = 62;
            按钮_胆码行二_出现三次.Text = "3";
            按钮_胆码行二_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现三次
            // 
            按钮_胆码行一_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现三次.Location = new System.Drawing.Point(464, 44);
            按钮_胆码行一_出现三次.Name = "按钮_胆码行一_出现三次";
            按钮_胆码行一_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现三次.TabIndex = 61;
            按钮_胆码行一_出现三次.Text = "3";
            按钮_胆码行一_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现二次
            // 
            按钮_胆码行四_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现二次.Location = new System.Drawing.Point(438, 128);
            按钮_胆码行四_出现二次.Name = "按钮_胆码行四_出现二次";
            按钮_胆码行四_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现二次.TabIndex = 58;
            按钮_胆码行四_出现二次.Text = "2";
            按钮_胆码行四_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现一次
            // 
            按钮_胆码行四_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现一次.Location = new System.Drawing.Point(412, 128);
            按钮_胆码行四_出现一次.Name = "按钮_胆码行四_出现一次";
            按钮_胆码行四_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现一次.TabIndex = 57;
            按钮_胆码行四_出现一次.Text = "1";
            按钮_胆码行四_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现零次
            // 
            按钮_胆码行四_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现零次.Location = new System.Drawing.Point(386, 128);
            按钮_胆码行四_出现零次.Name = "按钮_胆码行四_出现零次";
            按钮_胆码行四_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现零次.TabIndex = 56;
            按钮_胆码行四_出现零次.Text = "0";
            按钮_胆码行四_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现二次
            // 
            按钮_胆码行三_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现二次.Location = new System.Drawing.Point(438, 100);
            按钮_胆码行三_出现二次.Name = "按钮_胆码行三_出现二次";
            按钮_胆码行三_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现二次.TabIndex = 40;
            按钮_胆码行三_出现二次.Text = "2";
            按钮_胆码行三_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现一次
            // 
            按钮_胆码行三_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现一次.Location = new System.Drawing.Point(412, 100);
            按钮_胆码行三_出现一次.Name = "按钮_胆码行三_出现一次";
            按钮_胆码行三_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现一次.TabIndex = 39;
            按钮_胆码行三_出现一次.Text = "1";
            按钮_胆码行三_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现零次
            // 
            按钮_胆码行三_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现零次.Location = new System.Drawing.Point(386, 100);
            按钮_胆码行三_出现零次.Name = "按钮_胆码行三_出现零次";
            按钮_胆码行三_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现零次.TabIndex = 38;
            按钮_胆码行三_出现零次.Text = "0";
            按钮_胆码行三_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现二次
            // 
            按钮_胆码行二_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现二次.Location = new System.Drawing.Point(438, 72);
            按钮_胆码行二_出现二次.Name = "按钮_胆码行二_出现二次";
            按钮_胆码行二_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现二次.TabIndex = 26;
            按钮_胆码行二_出现二次.Text = "2";
            按钮_胆码行二_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现一次
            // 
            按钮_胆码行二_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现一次.Location = new System.Drawing.Point(412, 72);
            按钮_胆码行二_出现一次.Name = "按钮_胆码行二_出现一次";
            按钮_胆码行二_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现一次.TabIndex = 25;
            按钮_胆码行二_出现一次.Text = "1";
            按钮_胆码行二_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现零次
            // 
            按钮_胆码行二_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现零次.Location = new System.Drawing.Point(386, 72);
            按钮_胆码行二_出现零次.Name = "按钮_胆码行二_出现零次";
            按钮_胆码行二_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现零次.TabIndex = 24;
            按钮_胆码行二_出现零次.Text = "0";
            按钮_胆码行二_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现二次
            // 
            按钮_胆码行一_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现二次.Location = new System.Drawing.Point(438, 44);
            按钮_胆码行一_出现二次.Name = "按钮_胆码行一_出现二次";
            按钮_胆码行一_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现二次.TabIndex = 12;
            按钮_胆码行一_出现二次.Text = "2";
            按钮_胆码行一_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现一次
            // 
            按钮_胆码行一_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现一次.Location = new System.Drawing.Point(412, 44);
            按钮_胆码行一_出现一次.Name = "按钮_胆码行一_出现一次";
            按钮_胆码行一_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现一次.TabIndex = 11;
            按钮_胆码行一_出现一次.Text = "1";
            按钮_胆码行一_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现零次
            // 
            按钮_胆码行一_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现零次.Location = new System.Drawing.Point(386, 44);
            按钮_胆码行一_出现零次.Name = "按钮_胆码行一_出现零次";
            按钮_胆码行一_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现零次.TabIndex = 10;
            按钮_胆码行一_出现零次.Text = "0";
            按钮_胆码行一_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二二二
            // 
            按钮_零一二_二二二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二二二.Location = new System.Drawing.Point(357, 241);
            按钮_零一二_二二二二.Name = "按钮_零一二_二二二二";
            按钮_零一二_二二二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二二二.TabIndex = 222;
            按钮_零一二_二二二二.Text = "2222";
            按钮_零一二_二二二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二二一
            // 
            按钮_零一二_二二二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二二一.Location = new System.Drawing.Point(313, 241);
            按钮_零一二_二二二一.Name = "按钮_零一二_二二二一";
            按钮_零一二_二二二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二二一.TabIndex = 221;
            按钮_零一二_二二二一.Text = "2221";
            按钮_零一二_二二二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二二零
            // 
            按钮_零一二_二二二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二二零.Location = new System.Drawing.Point(269, 241);
            按钮_零一二_二二二零.Name = "按钮_零一二_二二二零";
            按钮_零一二_二二二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二二零.TabIndex = 220;
            按钮_零一二_二二二零.Text = "2220";
            按钮_零一二_二二二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二一二
            // 
            按钮_零一二_二二一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二一二.Location = new System.Drawing.Point(225, 241);
            按钮_零一二_二二一二.Name = "按钮_零一二_二二一二";
            按钮_零一二_二二一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二一二.TabIndex = 219;
            按钮_零一二_二二一二.Text = "2212";
            按钮_零一二_二二一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二一一
            // 
            按钮_零一二_二二一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二一一.Location = new System.Drawing.Point(181, 241);
            按钮_零一二_二二一一.Name = "按钮_零一二_二二一一";
            按钮_零一二_二二一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二一一.TabIndex = 218;
            按钮_零一二_二二一一.Text = "2211";
            按钮_零一二_二二一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二一零
            // 
            按钮_零一二_二二一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二一零.Location = new System.Drawing.Point(137, 241);
            按钮_零一二_二二一零.Name = "按钮_零一二_二二一零";
            按钮_零一二_二二一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二一零.TabIndex = 217;
            按钮_零一二_二二一零.Text = "2210";
            按钮_零一二_二二一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二零二
            // 
            按钮_零一二_二二零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二零二.Location = new System.Drawing.Point(93, 241);
            按钮_零一二_二二零二.Name = "按钮_零一二_二二零二";
            按钮_零一二_二二零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二零二.TabIndex = 216;
            按钮_零一二_二二零二.Text = "2202";
            按钮_零一二_二二零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二零一
            // 
            按钮_零一二_二二零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二零一.Location = new System.Drawing.Point(49, 241);
            按钮_零一二_二二零一.Name = "按钮_零一二_二二零一";
            按钮_零一二_二二零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二零一.TabIndex = 215;
            按钮_零一二_二二零一.Text = "2201";
            按钮_零一二_二二零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二零零
            // 
            按钮_零一二_二二零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二二零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二二零零.Location = new System.Drawing.Point(5, 241);
            按钮_零一二_二二零零.Name = "按钮_零一二_二二零零";
            按钮_零一二_二二零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二二零零.TabIndex = 214;
            按钮_零一二_二二零零.Text = "2200";
            按钮_零一二_二二零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一二二
            // 
            按钮_零一二_二一二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一二二.Location = new System.Drawing.Point(357, 213);
            按钮_零一二_二一二二.Name = "按钮_零一二_二一二二";
            按钮_零一二_二一二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一二二.TabIndex = 213;
            按钮_零一二_二一二二.Text = "2122";
            按钮_零一二_二一二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一二一
            // 
            按钮_零一二_二一二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一二一.Location = new System.Drawing.Point(313, 213);
            按钮_零一二_二一二一.Name = "按钮_零一二_二一二一";
            按钮_零一二_二一二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一二一.TabIndex = 212;
            按钮_零一二_二一二一.Text = "2121";
            按钮_零一二_二一二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一二零
            // 
            按钮_零一二_二一二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一二零.Location = new System.Drawing.Point(269, 213);
            按钮_零一二_二一二零.Name = "按钮_零一二_二一二零";
            按钮_零一二_二一二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一二零.TabIndex = 211;
            按钮_零一二_二一二零.Text = "2120";
            按钮_零一二_二一二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一一二
            // 
            按钮_零一二_二一一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一一二.Location = new System.Drawing.Point(225, 213);
            按钮_零一二_二一一二.Name = "按钮_零一二_二一一二";
            按钮_零一二_二一一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一一二.TabIndex = 210;
            按钮_零一二_二一一二.Text = "2112";
            按钮_零一二_二一一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一一一
            // 
            按钮_零一二_二一一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一一一.Location = new System.Drawing.Point(181, 213);
            按钮_零一二_二一一一.Name = "按钮_零一二_二一一一";
            按钮_零一二_二一一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一一一.TabIndex = 209;
            按钮_零一二_二一一一.Text = "2111";
            按钮_零一二_二一一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一一零
            // 
            按钮_零一二_二一一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一一零.Location = new System.Drawing.Point(137, 213);
            按钮_零一二_二一一零.Name = "按钮_零一二_二一一零";
            按钮_零一二_二一一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一一零.TabIndex = 208;
            按钮_零一二_二一一零.Text = "2110";
            按钮_零一二_二一一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一零二
            // 
            按钮_零一二_二一零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一零二.Location = new System.Drawing.Point(93, 213);
            按钮_零一二_二一零二.Name = "按钮_零一二_二一零二";
            按钮_零一二_二一零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一零二.TabIndex = 207;
            按钮_零一二_二一零二.Text = "2102";
            按钮_零一二_二一零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一零一
            // 
            按钮_零一二_二一零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一零一.Location = new System.Drawing.Point(49, 213);
            按钮_零一二_二一零一.Name = "按钮_零一二_二一零一";
            按钮_零一二_二一零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一零一.TabIndex = 206;
            按钮_零一二_二一零一.Text = "2101";
            按钮_零一二_二一零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一零零
            // 
            按钮_零一二_二一零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二一零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二一零零.Location = new System.Drawing.Point(5, 213);
            按钮_零一二_二一零零.Name = "按钮_零一二_二一零零";
            按钮_零一二_二一零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二一零零.TabIndex = 205;
            按钮_零一二_二一零零.Text = "2100";
            按钮_零一二_二一零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零二二
            // 
            按钮_零一二_二零二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零二二.Location = new System.Drawing.Point(357, 185);
            按钮_零一二_二零二二.Name = "按钮_零一二_二零二二";
            按钮_零一二_二零二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零二二.TabIndex = 204;
            按钮_零一二_二零二二.Text = "2022";
            按钮_零一二_二零二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零二一
            // 
            按钮_零一二_二零二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零二一.Location = new System.Drawing.Point(313, 185);
            按钮_零一二_二零二一.Name = "按钮_零一二_二零二一";
            按钮_零一二_二零二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零二一.TabIndex = 203;
            按钮_零一二_二零二一.Text = "2021";
            按钮_零一二_二零二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零二零
            // 
            按钮_零一二_二零二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零二零.Location = new System.Drawing.Point(269, 185);
            按钮_零一二_二零二零.Name = "按钮_零一二_二零二零";
            按钮_零一二_二零二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零二零.TabIndex = 202;
            按钮_零一二_二零二零.Text = "2020";
            按钮_零一二_二零二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零一二
            // 
            按钮_零一二_二零一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零一二.Location = new System.Drawing.Point(225, 185);
            按钮_零一二_二零一二.Name = "按钮_零一二_二零一二";
            按钮_零一二_二零一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零一二.TabIndex = 201;
            按钮_零一二_二零一二.Text = "2012";
            按钮_零一二_二零一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零一一
            // 
            按钮_零一二_二零一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零一一.Location = new System.Drawing.Point(181, 185);
            按钮_零一二_二零一一.Name = "按钮_零一二_二零一一";
            按钮_零一二_二零一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零一一.TabIndex = 200;
            按钮_零一二_二零一一.Text = "2011";
            按钮_零一二_二零一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零一零
            // 
            按钮_零一二_二零一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零一零.Location = new System.Drawing.Point(137, 185);
            按钮_零一二_二零一零.Name = "按钮_零一二_二零一零";
            按钮_零一二_二零一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零一零.TabIndex = 199;
            按钮_零一二_二零一零.Text = "2010";
            按钮_零一二_二零一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零零二
            // 
            按钮_零一二_二零零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零零二.Location = new System.Drawing.Point(93, 185);
            按钮_零一二_二零零二.Name = "按钮_零一二_二零零二";
            按钮_零一二_二零零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零零二.TabIndex = 198;
            按钮_零一二_二零零二.Text = "2002";
            按钮_零一二_二零零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零零一
            // 
            按钮_零一二_二零零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零零一.Location = new System.Drawing.Point(49, 185);
            按钮_零一二_二零零一.Name = "按钮_零一二_二零零一";
            按钮_零一二_二零零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零零一.TabIndex = 197;
            按钮_零一二_二零零一.Text = "2001";
            按钮_零一二_二零零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零零零
            // 
            按钮_零一二_二零零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_二零零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_二零零零.Location = new System.Drawing.Point(5, 185);
            按钮_零一二_二零零零.Name = "按钮_零一二_二零零零";
            按钮_零一二_二零零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_二零零零.TabIndex = 196;
            按钮_零一二_二零零零.Text = "2000";
            按钮_零一二_二零零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二二二
            // 
            按钮_零一二_一二二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二二二.Location = new System.Drawing.Point(357, 151);
            按钮_零一二_一二二二.Name = "按钮_零一二_一二二二";
            按钮_零一二_一二二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二二二.TabIndex = 195;
            按钮_零一二_一二二二.Text = "1222";
            按钮_零一二_一二二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二二一
            // 
            按钮_零一二_一二二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二二一.Location = new System.Drawing.Point(313, 151);
            按钮_零一二_一二二一.Name = "按钮_零一二_一二二一";
            按钮_零一二_一二二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二二一.TabIndex = 194;
            按钮_零一二_一二二一.Text = "1221";
            按钮_零一二_一二二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二二零
            // 
            按钮_零一二_一二二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二二零.Location = new System.Drawing.Point(269, 151);
            按钮_零一二_一二二零.Name = "按钮_零一二_一二二零";
            按钮_零一二_一二二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二二零.TabIndex = 193;
            按钮_零一二_一二二零.Text = "1220";
            按钮_零一二_一二二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二一二
            // 
            按钮_零一二_一二一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二一二.Location = new System.Drawing.Point(225, 151);
            按钮_零一二_一二一二.Name = "按钮_零一二_一二一二";
            按钮_零一二_一二一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二一二.TabIndex = 192;
            按钮_零一二_一二一二.Text = "1212";
            按钮_零一二_一二一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二一一
            // 
            按钮_零一二_一二一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二一一.Location = new System.Drawing.Point(181, 151);
            按钮_零一二_一二一一.Name = "按钮_零一二_一二一一";
            按钮_零一二_一二一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二一一.TabIndex = 191;
            按钮_零一二_一二一一.Text = "1211";
            按钮_零一二_一二一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二一零
            // 
            按钮_零一二_一二一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二一零.Location = new System.Drawing.Point(137, 151);
            按钮_零一二_一二一零.Name = "按钮_零一二_一二一零";
            按钮_零一二_一二一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二一零.TabIndex = 190;
            按钮_零一二_一二一零.Text = "1210";
            按钮_零一二_一二一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二零二
            // 
            按钮_零一二_一二零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二零二.Location = new System.Drawing.Point(93, 151);
            按钮_零一二_一二零二.Name = "按钮_零一二_一二零二";
            按钮_零一二_一二零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二零二.TabIndex = 189;
            按钮_零一二_一二零二.Text = "1202";
            按钮_零一二_一二零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二零一
            // 
            按钮_零一二_一二零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二零一.Location = new System.Drawing.Point(49, 151);
            按钮_零一二_一二零一.Name = "按钮_零一二_一二零一";
            按钮_零一二_一二零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二零一.TabIndex = 188;
            按钮_零一二_一二零一.Text = "1201";
            按钮_零一二_一二零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二零零
            // 
            按钮_零一二_一二零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一二零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一二零零.Location = new System.Drawing.Point(5, 151);
            按钮_零一二_一二零零.Name = "按钮_零一二_一二零零";
            按钮_零一二_一二零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一二零零.TabIndex = 187;
            按钮_零一二_一二零零.Text = "1200";
            按钮_零一二_一二零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一二二
            // 
            按钮_零一二_一一二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一二二.Location = new System.Drawing.Point(357, 123);
            按钮_零一二_一一二二.Name = "按钮_零一二_一一二二";
            按钮_零一二_一一二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一二二.TabIndex = 186;
            按钮_零一二_一一二二.Text = "1122";
            按钮_零一二_一一二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一二一
            // 
            按钮_零一二_一一二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一二一.Location = new System.Drawing.Point(313, 123);
            按钮_零一二_一一二一.Name = "按钮_零一二_一一二一";
            按钮_零一二_一一二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一二一.TabIndex = 185;
            按钮_零一二_一一二一.Text = "1121";
            按钮_零一二_一一二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一二零
            // 
            按钮_零一二_一一二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一二零.Location = new System.Drawing.Point(269, 123);
            按钮_零一二_一一二零.Name = "按钮_零一二_一一二零";
            按钮_零一二_一一二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一二零.TabIndex = 184;
            按钮_零一二_一一二零.Text = "1120";
            按钮_零一二_一一二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一一二
            // 
            按钮_零一二_一一一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一一二.Location = new System.Drawing.Point(225, 123);
            按钮_零一二_一一一二.Name = "按钮_零一二_一一一二";
            按钮_零一二_一一一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一一二.TabIndex = 183;
            按钮_零一二_一一一二.Text = "1112";
            按钮_零一二_一一一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一一一
            // 
            按钮_零一二_一一一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一一一.Location = new System.Drawing.Point(181, 123);
            按钮_零一二_一一一一.Name = "按钮_零一二_一一一一";
            按钮_零一二_一一一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一一一.TabIndex = 182;
            按钮_零一二_一一一一.Text = "1111";
            按钮_零一二_一一一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一一零
            // 
            按钮_零一二_一一一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一一零.Location = new System.Drawing.Point(137, 123);
            按钮_零一二_一一一零.Name = "按钮_零一二_一一一零";
            按钮_零一二_一一一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一一零.TabIndex = 181;
            按钮_零一二_一一一零.Text = "1110";
            按钮_零一二_一一一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一零二
            // 
            按钮_零一二_一一零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一零二.Location = new System.Drawing.Point(93, 123);
            按钮_零一二_一一零二.Name = "按钮_零一二_一一零二";
            按钮_零一二_一一零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一零二.TabIndex = 180;
            按钮_零一二_一一零二.Text = "1102";
            按钮_零一二_一一零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一零一
            // 
            按钮_零一二_一一零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一零一.Location = new System.Drawing.Point(49, 123);
            按钮_零一二_一一零一.Name = "按钮_零一二_一一零一";
            按钮_零一二_一一零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一零一.TabIndex = 179;
            按钮_零一二_一一零一.Text = "1101";
            按钮_零一二_一一零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一零零
            // 
            按钮_零一二_一一零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一一零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一一零零.Location = new System.Drawing.Point(5, 123);
            按钮_零一二_一一零零.Name = "按钮_零一二_一一零零";
            按钮_零一二_一一零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一一零零.TabIndex = 178;
            按钮_零一二_一一零零.Text = "1100";
            按钮_零一二_一一零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零二二
            // 
            按钮_零一二_一零二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零二二.Location = new System.Drawing.Point(357, 95);
            按钮_零一二_一零二二.Name = "按钮_零一二_一零二二";
            按钮_零一二_一零二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零二二.TabIndex = 177;
            按钮_零一二_一零二二.Text = "1022";
            按钮_零一二_一零二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零二一
            // 
            按钮_零一二_一零二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零二一.Location = new System.Drawing.Point(313, 95);
            按钮_零一二_一零二一.Name = "按钮_零一二_一零二一";
            按钮_零一二_一零二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零二一.TabIndex = 176;
            按钮_零一二_一零二一.Text = "1021";
            按钮_零一二_一零二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零二零
            // 
            按钮_零一二_一零二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零二零.Location = new System.Drawing.Point(269, 95);
            按钮_零一二_一零二零.Name = "按钮_零一二_一零二零";
            按钮_零一二_一零二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零二零.TabIndex = 175;
            按钮_零一二_一零二零.Text = "1020";
            按钮_零一二_一零二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零一二
            // 
            按钮_零一二_一零一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零一二.Location = new System.Drawing.Point(225, 95);
            按钮_零一二_一零一二.Name = "按钮_零一二_一零一二";
            按钮_零一二_一零一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零一二.TabIndex = 174;
            按钮_零一二_一零一二.Text = "1012";
            按钮_零一二_一零一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零一一
            // 
            按钮_零一二_一零一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零一一.Location = new System.Drawing.Point(181, 95);
            按钮_零一二_一零一一.Name = "按钮_零一二_一零一一";
            按钮_零一二_一零一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零一一.TabIndex = 173;
            按钮_零一二_一零一一.Text = "1011";
            按钮_零一二_一零一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零一零
            // 
            按钮_零一二_一零一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零一零.Location = new System.Drawing.Point(137, 95);
            按钮_零一二_一零一零.Name = "按钮_零一二_一零一零";
            按钮_零一二_一零一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零一零.TabIndex = 172;
            按钮_零一二_一零一零.Text = "1010";
            按钮_零一二_一零一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零零二
            // 
            按钮_零一二_一零零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零零二.Location = new System.Drawing.Point(93, 95);
            按钮_零一二_一零零二.Name = "按钮_零一二_一零零二";
            按钮_零一二_一零零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零零二.TabIndex = 171;
            按钮_零一二_一零零二.Text = "1002";
            按钮_零一二_一零零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零零一
            // 
            按钮_零一二_一零零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零零一.Location = new System.Drawing.Point(49, 95);
            按钮_零一二_一零零一.Name = "按钮_零一二_一零零一";
            按钮_零一二_一零零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零零一.TabIndex = 170;
            按钮_零一二_一零零一.Text = "1001";
            按钮_零一二_一零零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零零零
            // 
            按钮_零一二_一零零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_一零零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_一零零零.Location = new System.Drawing.Point(5, 95);
            按钮_零一二_一零零零.Name = "按钮_零一二_一零零零";
            按钮_零一二_一零零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_一零零零.TabIndex = 169;
            按钮_零一二_一零零零.Text = "1000";
            按钮_零一二_一零零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二二二
            // 
            按钮_零一二_零二二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二二二.Location = new System.Drawing.Point(357, 61);
            按钮_零一二_零二二二.Name = "按钮_零一二_零二二二";
            按钮_零一二_零二二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二二二.TabIndex = 167;
            按钮_零一二_零二二二.Text = "0222";
            按钮_零一二_零二二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二二一
            // 
            按钮_零一二_零二二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二二一.Location = new System.Drawing.Point(313, 61);
            按钮_零一二_零二二一.Name = "按钮_零一二_零二二一";
            按钮_零一二_零二二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二二一.TabIndex = 166;
            按钮_零一二_零二二一.Text = "0221";
            按钮_零一二_零二二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二二零
            // 
            按钮_零一二_零二二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二二零.Location = new System.Drawing.Point(269, 61);
            按钮_零一二_零二二零.Name = "按钮_零一二_零二二零";
            按钮_零一二_零二二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二二零.TabIndex = 165;
            按钮_零一二_零二二零.Text = "0220";
            按钮_零一二_零二二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二一二
            // 
            按钮_零一二_零二一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二一二.Location = new System.Drawing.Point(225, 61);
            按钮_零一二_零二一二.Name = "按钮_零一二_零二一二";
            按钮_零一二_零二一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二一二.TabIndex = 164;
            按钮_零一二_零二一二.Text = "0212";
            按钮_零一二_零二一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二一一
            // 
            按钮_零一二_零二一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二一一.Location = new System.Drawing.Point(181, 61);
            按钮_零一二_零二一一.Name = "按钮_零一二_零二一一";
            按钮_零一二_零二一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二一一.TabIndex = 163;
            按钮_零一二_零二一一.Text = "0211";
            按钮_零一二_零二一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二一零
            // 
            按钮_零一二_零二一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二一零.Location = new System.Drawing.Point(137, 61);
            按钮_零一二_零二一零.Name = "按钮_零一二_零二一零";
            按钮_零一二_零二一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二一零.TabIndex = 162;
            按钮_零一二_零二一零.Text = "0210";
            按钮_零一二_零二一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二零二
            // 
            按钮_零一二_零二零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二零二.Location = new System.Drawing.Point(93, 61);
            按钮_零一二_零二零二.Name = "按钮_零一二_零二零二";
            按钮_零一二_零二零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二零二.TabIndex = 161;
            按钮_零一二_零二零二.Text = "0202";
            按钮_零一二_零二零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二零一
            // 
            按钮_零一二_零二零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二零一.Location = new System.Drawing.Point(49, 61);
            按钮_零一二_零二零一.Name = "按钮_零一二_零二零一";
            按钮_零一二_零二零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二零一.TabIndex = 160;
            按钮_零一二_零二零一.Text = "0201";
            按钮_零一二_零二零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二零零
            // 
            按钮_零一二_零二零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零二零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零二零零.Location = new System.Drawing.Point(5, 61);
            按钮_零一二_零二零零.Name = "按钮_零一二_零二零零";
            按钮_零一二_零二零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零二零零.TabIndex = 159;
            按钮_零一二_零二零零.Text = "0200";
            按钮_零一二_零二零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一二二
            // 
            按钮_零一二_零一二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一二二.Location = new System.Drawing.Point(357, 33);
            按钮_零一二_零一二二.Name = "按钮_零一二_零一二二";
            按钮_零一二_零一二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一二二.TabIndex = 158;
            按钮_零一二_零一二二.Text = "0122";
            按钮_零一二_零一二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一二一
            // 
            按钮_零一二_零一二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一二一.Location = new System.Drawing.Point(313, 33);
            按钮_零一二_零一二一.Name = "按钮_零一二_零一二一";
            按钮_零一二_零一二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一二一.TabIndex = 157;
            按钮_零一二_零一二一.Text = "0121";
            按钮_零一二_零一二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一二零
            // 
            按钮_零一二_零一二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一二零.Location = new System.Drawing.Point(269, 33);
            按钮_零一二_零一二零.Name = "按钮_零一二_零一二零";
            按钮_零一二_零一二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一二零.TabIndex = 156;
            按钮_零一二_零一二零.Text = "0120";
            按钮_零一二_零一二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一一二
            // 
            按钮_零一二_零一一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一一二.Location = new System.Drawing.Point(225, 33);
            按钮_零一二_零一一二.Name = "按钮_零一二_零一一二";
            按钮_零一二_零一一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一一二.TabIndex = 155;
            按钮_零一二_零一一二.Text = "0112";
            按钮_零一二_零一一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一一一
            // 
            按钮_零一二_零一一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一一一.Location = new System.Drawing.Point(181, 33);
            按钮_零一二_零一一一.Name = "按钮_零一二_零一一一";
            按钮_零一二_零一一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一一一.TabIndex = 154;
            按钮_零一二_零一一一.Text = "0111";
            按钮_零一二_零一一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一一零
            // 
            按钮_零一二_零一一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一一零.Location = new System.Drawing.Point(137, 33);
            按钮_零一二_零一一零.Name = "按钮_零一二_零一一零";
            按钮_零一二_零一一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一一零.TabIndex = 153;
            按钮_零一二_零一一零.Text = "0110";
            按钮_零一二_零一一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一零二
            // 
            按钮_零一二_零一零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一零二.Location = new System.Drawing.Point(93, 33);
            按钮_零一二_零一零二.Name = "按钮_零一二_零一零二";
            按钮_零一二_零一零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一零二.TabIndex = 152;
            按钮_零一二_零一零二.Text = "0102";
            按钮_零一二_零一零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一零一
            // 
            按钮_零一二_零一零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一零一.Location = new System.Drawing.Point(49, 33);
            按钮_零一二_零一零一.Name = "按钮_零一二_零一零一";
            按钮_零一二_零一零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一零一.TabIndex = 151;
            按钮_零一二_零一零一.Text = "0101";
            按钮_零一二_零一零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一零零
            // 
            按钮_零一二_零一零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零一零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零一零零.Location = new System.Drawing.Point(5, 33);
            按钮_零一二_零一零零.Name = "按钮_零一二_零一零零";
            按钮_零一二_零一零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零一零零.TabIndex = 150;
            按钮_零一二_零一零零.Text = "0100";
            按钮_零一二_零一零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零二二
            // 
            按钮_零一二_零零二二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零二二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零二二.Location = new System.Drawing.Point(357, 5);
            按钮_零一二_零零二二.Name = "按钮_零一二_零零二二";
            按钮_零一二_零零二二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零二二.TabIndex = 149;
            按钮_零一二_零零二二.Text = "0022";
            按钮_零一二_零零二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零二一
            // 
            按钮_零一二_零零二一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零二一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零二一.Location = new System.Drawing.Point(313, 5);
            按钮_零一二_零零二一.Name = "按钮_零一二_零零二一";
            按钮_零一二_零零二一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零二一.TabIndex = 148;
            按钮_零一二_零零二一.Text = "0021";
            按钮_零一二_零零二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零二零
            // 
            按钮_零一二_零零二零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零二零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零二零.Location = new System.Drawing.Point(269, 5);
            按钮_零一二_零零二零.Name = "按钮_零一二_零零二零";
            按钮_零一二_零零二零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零二零.TabIndex = 147;
            按钮_零一二_零零二零.Text = "0020";
            按钮_零一二_零零二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零一二
            // 
            按钮_零一二_零零一二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零一二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零一二.Location = new System.Drawing.Point(225, 5);
            按钮_零一二_零零一二.Name = "按钮_零一二_零零一二";
            按钮_零一二_零零一二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零一二.TabIndex = 146;
            按钮_零一二_零零一二.Text = "0012";
            按钮_零一二_零零一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零一一
            // 
            按钮_零一二_零零一一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零一一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零一一.Location = new System.Drawing.Point(181, 5);
            按钮_零一二_零零一一.Name = "按钮_零一二_零零一一";
            按钮_零一二_零零一一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零一一.TabIndex = 145;
            按钮_零一二_零零一一.Text = "0011";
            按钮_零一二_零零一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零一零
            // 
            按钮_零一二_零零一零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零一零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零一零.Location = new System.Drawing.Point(137, 5);
            按钮_零一二_零零一零.Name = "按钮_零一二_零零一零";
            按钮_零一二_零零一零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零一零.TabIndex = 144;
            按钮_零一二_零零一零.Text = "0010";
            按钮_零一二_零零一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零零二
            // 
            按钮_零一二_零零零二.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零零二.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零零二.Location = new System.Drawing.Point(93, 5);
            按钮_零一二_零零零二.Name = "按钮_零一二_零零零二";
            按钮_零一二_零零零二.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零零二.TabIndex = 143;
            按钮_零一二_零零零二.Text = "0002";
            按钮_零一二_零零零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零零一
            // 
            按钮_零一二_零零零一.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零零一.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零零一.Location = new System.Drawing.Point(49, 5);
            按钮_零一二_零零零一.Name = "按钮_零一二_零零零一";
            按钮_零一二_零零零一.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零零一.TabIndex = 142;
            按钮_零一二_零零零一.Text = "0001";
            按钮_零一二_零零零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零零零
            // 
            按钮_零一二_零零零零.BackColor = System.Drawing.Color.Transparent;
            按钮_零一二_零零零零.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_零一二_零零零零.ForeColor = System.Drawing.Color.Black;
            按钮_零一二_零零零零.Location = new System.Drawing.Point(5, 5);
            按钮_零一二_零零零零.Name = "按钮_零一二_零零零零";
            按钮_零一二_零零零零.Size = new System.Drawing.Size(44, 28);
            按钮_零一二_零零零零.TabIndex = 141;
            按钮_零一二_零零零零.Text = "0000";
            按钮_零一二_零零零零.UseVisualStyleBackColor = false;
            // 
            // 分组框_杀和值
            // 
            分组框_杀和值.Controls.Add(组件_和尾_全选清空);
            分组框_杀和值.Controls.Add(标签_和尾_提示);
            分组框_杀和值.Controls.Add(组件_和尾);
            分组框_杀和值.Controls.Add(按钮_和值_三十四);
            分组框_杀和值.Controls.Add(按钮_和值_三十三);
            分组框_杀和值.Controls.Add(按钮_和值_三十二);
            分组框_杀和值.Controls.Add(按钮_和值_三十一);
            分组框_杀和值.Controls.Add(按钮_和值_三十);
            分组框_杀和值.Controls.Add(按钮_和值_二十九);
            分组框_杀和值.Controls.Add(按钮_和值_二十八);
            分组框_杀和值.Controls.Add(组件_和值_全选清空);
            分组框_杀和值.Controls.Add(按钮_和值_二十七);
            分组框_杀和值.Controls.Add(按钮_和值_二十六);
            分组框_杀和值.Controls.Add(按钮_和值_二十五);
            分组框_杀和值.Controls.Add(按钮_和值_二十四);
            分组框_杀和值.Controls.Add(按钮_和值_二十三);
            分组框_杀和值.Controls.Add(按钮_和值_二十二);
            分组框_杀和值.Controls.Add(按钮_和值_二十一);
            分组框_杀和值.Controls.Add(按钮_和值_二十);
            分组框_杀和值.Controls.Add(按钮_和值_十九);
            分组框_杀和值.Controls.Add(按钮_和值_十八);
            分组框_杀和值.Controls.Add(按钮_和值_十七);
            分组框_杀和值.Controls.Add(按钮_和值_十六);
            分组框_杀和值.Controls.Add(按钮_和值_十五);
            分组框_杀和值.Controls.Add(按钮_和值_十四);
            分组框_杀和值.Controls.Add(按钮_和值_十三);
            分组框_杀和值.Controls.Add(按钮_和值_十二);
            分组框_杀和值.Controls.Add(按钮_和值_十一);
            分组框_杀和值.Controls.Add(按钮_和值_十);
            分组框_杀和值.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_杀和值.Location = new System.Drawing.Point(5, 372);
            分组框_杀和值.Name = "分组框_杀和值";
            分组框_杀和值.Size = new System.Drawing.Size(522, 149);
            分组框_杀和值.TabIndex = 77;
            分组框_杀和值.TabStop = false;
            分组框_杀和值.Text = "【杀和值】";
            // 
            // 组件_和尾_全选清空
            // 
            组件_和尾_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_和尾_全选清空.Location = new System.Drawing.Point(379, 110);
            组件_和尾_全选清空.Name = "组件_和尾_全选清空";
            组件_和尾_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_和尾_全选清空.TabIndex = 93;
            // 
            // 标签_和尾_提示
            // 
            标签_和尾_提示.AutoSize = true;
            标签_和尾_提示.Location = new System.Drawing.Point(6, 118);
            标签_和尾_提示.Name = "标签_和尾_提示";
            标签_和尾_提示.Size = new System.Drawing.Size(44, 17);
            标签_和尾_提示.TabIndex = 91;
            标签_和尾_提示.Text = "杀和尾";
            // 
            // 组件_和尾
            // 
            组件_和尾.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_和尾.Location = new System.Drawing.Point(56, 110);
            组件_和尾.Name = "组件_和尾";
            组件_和尾.Size = new System.Drawing.Size(260, 28);
            组件_和尾.TabIndex = 92;
            // 
            // 按钮_和值_三十四
            // 
            按钮_和值_三十四.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_三十四.ForeColor = System.Drawing.Color.Black;
            按钮_和值_三十四.Location = new System.Drawing.Point(186, 76);
            按钮_和值_三十四.Name = "按钮_和值_三十四";
            按钮_和值_三十四.Size = new System.Drawing.Size(30, 28);
            按钮_和值_三十四.TabIndex = 88;
            按钮_和值_三十四.Text = "34";
            按钮_和值_三十四.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_三十三
            // 
            按钮_和值_三十三.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_三十三.ForeColor = System.Drawing.Color.Black;
            按钮_和值_三十三.Location = new System.Drawing.Point(156, 76);
            按钮_和值_三十三.Name = "按钮_和值_三十三";
            按钮_和值_三十三.Size = new System.Drawing.Size(30, 28);
            按钮_和值_三十三.TabIndex = 87;
            按钮_和值_三十三.Text = "33";
            按钮_和值_三十三.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_三十二
            // 
            按钮_和值_三十二.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_三十二.ForeColor = System.Drawing.Color.Black;
            按钮_和值_三十二.Location = new System.Drawing.Point(126, 76);
            按钮_和值_三十二.Name = "按钮_和值_三十二";
            按钮_和值_三十二.Size = new System.Drawing.Size(30, 28);
            按钮_和值_三十二.TabIndex = 86;
            按钮_和值_三十二.Text = "32";
            按钮_和值_三十二.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_三十一
            // 
            按钮_和值_三十一.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_三十一.ForeColor = System.Drawing.Color.Black;
            按钮_和值_三十一.Location = new System.Drawing.Point(96, 76);
            按钮_和值_三十一.Name = "按钮_和值_三十一";
            按钮_和值_三十一.Size = new System.Drawing.Size(30, 28);
            按钮_和值_三十一.TabIndex = 85;
            按钮_和值_三十一.Text = "31";
            按钮_和值_三十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_三十
            // 
            按钮_和值_三十.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_三十.ForeColor = System.Drawing.Color.Black;
            按钮_和值_三十.Location = new System.Drawing.Point(66, 76);
            按钮_和值_三十.Name = "按钮_和值_三十";
            按钮_和值_三十.Size = new System.Drawing.Size(30, 28);
            按钮_和值_三十.TabIndex = 84;
            按钮_和值_三十.Text = "30";
            按钮_和值_三十.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十九
            // 
            按钮_和值_二十九.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十九.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十九.Location = new System.Drawing.Point(36, 76);
            按钮_和值_二十九.Name = "按钮_和值_二十九";
            按钮_和值_二十九.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十九.TabIndex = 83;
            按钮_和值_二十九.Text = "29";
            按钮_和值_二十九.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十八
            // 
            按钮_和值_二十八.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十八.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十八.Location = new System.Drawing.Point(6, 76);
            按钮_和值_二十八.Name = "按钮_和值_二十八";
            按钮_和值_二十八.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十八.TabIndex = 82;
            按钮_和值_二十八.Text = "28";
            按钮_和值_二十八.UseVisualStyleBackColor = false;
            // 
            // 组件_和值_全选清空
            // 
            组件_和值_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_和值_全选清空.Location = new System.Drawing.Point(379, 20);
            组件_和值_全选清空.Name = "组件_和值_全选清空";
            组件_和值_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_和值_全选清空.TabIndex = 81;
            // 
            // 按钮_和值_二十七
            // 
            按钮_和值_二十七.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十七.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十七.Location = new System.Drawing.Point(246, 48);
            按钮_和值_二十七.Name = "按钮_和值_二十七";
            按钮_和值_二十七.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十七.TabIndex = 36;
            按钮_和值_二十七.Text = "27";
            按钮_和值_二十七.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十六
            // 
            按钮_和值_二十六.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十六.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十六.Location = new System.Drawing.Point(216, 48);
            按钮_和值_二十六.Name = "按钮_和值_二十六";
            按钮_和值_二十六.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十六.TabIndex = 35;
            按钮_和值_二十六.Text = "26";
            按钮_和值_二十六.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十五
            // 
            按钮_和值_二十五.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十五.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十五.Location = new System.Drawing.Point(186, 48);
            按钮_和值_二十五.Name = "按钮_和值_二十五";
            按钮_和值_二十五.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十五.TabIndex = 34;
            按钮_和值_二十五.Text = "25";
            按钮_和值_二十五.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十四
            // 
            按钮_和值_二十四.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十四.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十四.Location = new System.Drawing.Point(156, 48);
            按钮_和值_二十四.Name = "按钮_和值_二十四";
            按钮_和值_二十四.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十四.TabIndex = 33;
            按钮_和值_二十四.Text = "24";
            按钮_和值_二十四.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十三
            // 
            按钮_和值_二十三.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十三.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十三.Location = new System.Drawing.Point(126, 48);
            按钮_和值_二十三.Name = "按钮_和值_二十三";
            按钮_和值_二十三.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十三.TabIndex = 32;
            按钮_和值_二十三.Text = "23";
            按钮_和值_二十三.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十二
            // 
            按钮_和值_二十二.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十二.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十二.Location = new System.Drawing.Point(96, 48);
            按钮_和值_二十二.Name = "按钮_和值_二十二";
            按钮_和值_二十二.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十二.TabIndex = 31;
            按钮_和值_二十二.Text = "22";
            按钮_和值_二十二.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十一
            // 
            按钮_和值_二十一.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十一.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十一.Location = new System.Drawing.Point(66, 48);
            按钮_和值_二十一.Name = "按钮_和值_二十一";
            按钮_和值_二十一.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十一.TabIndex = 30;
            按钮_和值_二十一.Text = "21";
            按钮_和值_二十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十
            // 
            按钮_和值_二十.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_二十.ForeColor = System.Drawing.Color.Black;
            按钮_和值_二十.Location = new System.Drawing.Point(36, 48);
            按钮_和值_二十.Name = "按钮_和值_二十";
            按钮_和值_二十.Size = new System.Drawing.Size(30, 28);
            按钮_和值_二十.TabIndex = 29;
            按钮_和值_二十.Text = "20";
            按钮_和值_二十.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十九
            // 
            按钮_和值_十九.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十九.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十九.Location = new System.Drawing.Point(6, 48);
            按钮_和值_十九.Name = "按钮_和值_十九";
            按钮_和值_十九.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十九.TabIndex = 28;
            按钮_和值_十九.Text = "19";
            按钮_和值_十九.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十八
            // 
            按钮_和值_十八.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十八.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十八.Location = new System.Drawing.Point(246, 20);
            按钮_和值_十八.Name = "按钮_和值_十八";
            按钮_和值_十八.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十八.TabIndex = 22;
            按钮_和值_十八.Text = "18";
            按钮_和值_十八.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十七
            // 
            按钮_和值_十七.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十七.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十七.Location = new System.Drawing.Point(216, 20);
            按钮_和值_十七.Name = "按钮_和值_十七";
            按钮_和值_十七.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十七.TabIndex = 21;
            按钮_和值_十七.Text = "17";
            按钮_和值_十七.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十六
            // 
            按钮_和值_十六.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十六.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十六.Location = new System.Drawing.Point(186, 20);
            按钮_和值_十六.Name = "按钮_和值_十六";
            按钮_和值_十六.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十六.TabIndex = 20;
            按钮_和值_十六.Text = "16";
            按钮_和值_十六.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十五
            // 
            按钮_和值_十五.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十五.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十五.Location = new System.Drawing.Point(156, 20);
            按钮_和值_十五.Name = "按钮_和值_十五";
            按钮_和值_十五.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十五.TabIndex = 19;
            按钮_和值_十五.Text = "15";
            按钮_和值_十五.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十四
            // 
            按钮_和值_十四.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十四.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十四.Location = new System.Drawing.Point(126, 20);
            按钮_和值_十四.Name = "按钮_和值_十四";
            按钮_和值_十四.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十四.TabIndex = 18;
            按钮_和值_十四.Text = "14";
            按钮_和值_十四.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十三
            // 
            按钮_和值_十三.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十三.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十三.Location = new System.Drawing.Point(96, 20);
            按钮_和值_十三.Name = "按钮_和值_十三";
            按钮_和值_十三.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十三.TabIndex = 17;
            按钮_和值_十三.Text = "13";
            按钮_和值_十三.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十二
            // 
            按钮_和值_十二.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十二.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十二.Location = new System.Drawing.Point(66, 20);
            按钮_和值_十二.Name = "按钮_和值_十二";
            按钮_和值_十二.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十二.TabIndex = 16;
            按钮_和值_十二.Text = "12";
            按钮_和值_十二.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十一
            // 
            按钮_和值_十一.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十一.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十一.Location = new System.Drawing.Point(36, 20);
            按钮_和值_十一.Name = "按钮_和值_十一";
            按钮_和值_十一.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十一.TabIndex = 15;
            按钮_和值_十一.Text = "11";
            按钮_和值_十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十
            // 
            按钮_和值_十.BackColor = System.Drawing.Color.Transparent;
            按钮_和值_十.ForeColor = System.Drawing.Color.Black;
            按钮_和值_十.Location = new System.Drawing.Point(6, 20);
            按钮_和值_十.Name = "按钮_和值_十";
            按钮_和值_十.Size = new System.Drawing.Size(30, 28);
            按钮_和值_十.TabIndex = 14;
            按钮_和值_十.Text = "10";
            按钮_和值_十.UseVisualStyleBackColor = false;
            // 
            // 分组框_杀跨度
            // 
            分组框_杀跨度.Controls.Add(按钮_跨度_九);
            分组框_杀跨度.Controls.Add(按钮_跨度_八);
            分组框_杀跨度.Controls.Add(按钮_跨度_七);
            分组框_杀跨度.Controls.Add(按钮_跨度_六);
            分组框_杀跨度.Controls.Add(按钮_跨度_五);
            分组框_杀跨度.Controls.Add(按钮_跨度_四);
            分组框_杀跨度.Controls.Add(按钮_跨度_三);
            分组框_杀跨度.Controls.Add(标签_跨度_提示);
            分组框_杀跨度.Controls.Add(组件_跨度_全选清空);
            分组框_杀跨度.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_杀跨度.Location = new System.Drawing.Point(5, 527);
            分组框_杀跨度.Name = "分组框_杀跨度";
            分组框_杀跨度.Size = new System.Drawing.Size(522, 79);
            分组框_杀跨度.TabIndex = 97;
            分组框_杀跨度.TabStop = false;
            分组框_杀跨度.Text = "【杀跨度】";
            // 
            // 按钮_跨度_九
            // 
            按钮_跨度_九.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_九.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_九.Location = new System.Drawing.Point(212, 33);
            按钮_跨度_九.Name = "按钮_跨度_九";
            按钮_跨度_九.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_九.TabIndex = 99;
            按钮_跨度_九.Text = "9";
            按钮_跨度_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_八
            // 
            按钮_跨度_八.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_八.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_八.Location = new System.Drawing.Point(186, 33);
            按钮_跨度_八.Name = "按钮_跨度_八";
            按钮_跨度_八.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_八.TabIndex = 98;
            按钮_跨度_八.Text = "8";
            按钮_跨度_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_七
            // 
            按钮_跨度_七.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_七.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_七.Location = new System.Drawing.Point(160, 33);
            按钮_跨度_七.Name = "按钮_跨度_七";
            按钮_跨度_七.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_七.TabIndex = 97;
            按钮_跨度_七.Text = "7";
            按钮_跨度_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_六
            // 
            按钮_跨度_六.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_六.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_六.Location = new System.Drawing.Point(134, 33);
            按钮_跨度_六.Name = "按钮_跨度_六";
            按钮_跨度_六.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_六.TabIndex = 96;
            按钮_跨度_六.Text = "6";
            按钮_跨度_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_五
            // 
            按钮_跨度_五.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_五.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_五.Location = new System.Drawing.Point(108, 33);
            按钮_跨度_五.Name = "按钮_跨度_五";
            按钮_跨度_五.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_五.TabIndex = 95;
            按钮_跨度_五.Text = "5";
            按钮_跨度_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_四
            // 
            按钮_跨度_四.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_四.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_四.Location = new System.Drawing.Point(82, 33);
            按钮_跨度_四.Name = "按钮_跨度_四";
            按钮_跨度_四.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_四.TabIndex = 94;
            按钮_跨度_四.Text = "4";
            按钮_跨度_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_三
            // 
            按钮_跨度_三.BackColor = System.Drawing.Color.Transparent;
            按钮_跨度_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_跨度_三.ForeColor = System.Drawing.Color.Black;
            按钮_跨度_三.Location = new System.Drawing.Point(56, 33);
            按钮_跨度_三.Name = "按钮_跨度_三";
            按钮_跨度_三.Size = new System.Drawing.Size(26, 28);
            按钮_跨度_三.TabIndex = 93;
            按钮_跨度_三.Text = "3";
            按钮_跨度_三.UseVisualStyleBackColor = false;
            // 
            // 标签_跨度_提示
            // 
            标签_跨度_提示.AutoSize = true;
            标签_跨度_提示.Location = new System.Drawing.Point(6, 39);
            标签_跨度_提示.Name = "标签_跨度_提示";
            标签_跨度_提示.Size = new System.Drawing.Size(44, 17);
            标签_跨度_提示.TabIndex = 42;
            标签_跨度_提示.Text = "杀跨度";
            // 
            // 组件_跨度_全选清空
            // 
            组件_跨度_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_跨度_全选清空.Location = new System.Drawing.Point(379, 33);
            组件_跨度_全选清空.Name = "组件_跨度_全选清空";
            组件_跨度_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_跨度_全选清空.TabIndex = 84;
            // 
            // 分组框_大小号
            // 
            分组框_大小号.Controls.Add(按钮_最小号_七);
            分组框_大小号.Controls.Add(按钮_最小号_六);
            分组框_大小号.Controls.Add(按钮_最小号_五);
            分组框_大小号.Controls.Add(按钮_最小号_四);
            分组框_大小号.Controls.Add(按钮_最小号_三);
            分组框_大小号.Controls.Add(按钮_最小号_二);
            分组框_大小号.Controls.Add(按钮_最小号_一);
            分组框_大小号.Controls.Add(按钮_最大号_十);
            分组框_大小号.Controls.Add(按钮_最大号_九);
            分组框_大小号.Controls.Add(按钮_最大号_八);
            分组框_大小号.Controls.Add(按钮_最大号_七);
            分组框_大小号.Controls.Add(按钮_最大号_六);
            分组框_大小号.Controls.Add(按钮_最大号_五);
            分组框_大小号.Controls.Add(按钮_最大号_四);
            分组框_大小号.Controls.Add(标签_最小号);
            分组框_大小号.Controls.Add(组件_最大号_全选清空);
            分组框_大小号.Controls.Add(组件_最小号_全选清空);
            分组框_大小号.Controls.Add(标签_最大号);
            分组框_大小号.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_大小号.Location = new System.Drawing.Point(536, 8);
            分组框_大小号.Name = "分组框_大小号";
            分组框_大小号.Size = new System.Drawing.Size(413, 84);
            分组框_大小号.TabIndex = 98;
            分组框_大小号.TabStop = false;
            分组框_大小号.Text = "【大小号】";
            // 
            // 按钮_最小号_七
            // 
            按钮_最小号_七.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_七.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_七.Location = new System.Drawing.Point(236, 48);
            按钮_最小号_七.Name = "按钮_最小号_七";
            按钮_最小号_七.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_七.TabIndex = 124;
            按钮_最小号_七.Text = "07";
            按钮_最小号_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_六
            // 
            按钮_最小号_六.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_六.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_六.Location = new System.Drawing.Point(206, 48);
            按钮_最小号_六.Name = "按钮_最小号_六";
            按钮_最小号_六.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_六.TabIndex = 123;
            按钮_最小号_六.Text = "06";
            按钮_最小号_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_五
            // 
            按钮_最小号_五.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_五.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_五.Location = new System.Drawing.Point(176, 48);
            按钮_最小号_五.Name = "按钮_最小号_五";
            按钮_最小号_五.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_五.TabIndex = 122;
            按钮_最小号_五.Text = "05";
            按钮_最小号_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_四
            // 
            按钮_最小号_四.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_四.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_四.Location = new System.Drawing.Point(146, 48);
            按钮_最小号_四.Name = "按钮_最小号_四";
            按钮_最小号_四.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_四.TabIndex = 121;
            按钮_最小号_四.Text = "04";
            按钮_最小号_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_三
            // 
            按钮_最小号_三.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_三.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_三.Location = new System.Drawing.Point(116, 48);
            按钮_最小号_三.Name = "按钮_最小号_三";
            按钮_最小号_三.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_三.TabIndex = 120;
            按钮_最小号_三.Text = "03";
            按钮_最小号_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_二
            // 
            按钮_最小号_二.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_二.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_二.Location = new System.Drawing.Point(86, 48);
            按钮_最小号_二.Name = "按钮_最小号_二";
            按钮_最小号_二.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_二.TabIndex = 119;
            按钮_最小号_二.Text = "02";
            按钮_最小号_二.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_一
            // 
            按钮_最小号_一.BackColor = System.Drawing.Color.Transparent;
            按钮_最小号_一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最小号_一.ForeColor = System.Drawing.Color.Black;
            按钮_最小号_一.Location = new System.Drawing.Point(56, 48);
            按钮_最小号_一.Name = "按钮_最小号_一";
            按钮_最小号_一.Size = new System.Drawing.Size(30, 28);
            按钮_最小号_一.TabIndex = 118;
            按钮_最小号_一.Text = "01";
            按钮_最小号_一.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_十
            // 
            按钮_最大号_十.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_十.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_十.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_十.Location = new System.Drawing.Point(236, 20);
            按钮_最大号_十.Name = "按钮_最大号_十";
            按钮_最大号_十.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_十.TabIndex = 117;
            按钮_最大号_十.Text = "10";
            按钮_最大号_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_九
            // 
            按钮_最大号_九.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_九.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_九.Location = new System.Drawing.Point(206, 20);
            按钮_最大号_九.Name = "按钮_最大号_九";
            按钮_最大号_九.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_九.TabIndex = 116;
            按钮_最大号_九.Text = "09";
            按钮_最大号_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_八
            // 
            按钮_最大号_八.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_八.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_八.Location = new System.Drawing.Point(176, 20);
            按钮_最大号_八.Name = "按钮_最大号_八";
            按钮_最大号_八.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_八.TabIndex = 115;
            按钮_最大号_八.Text = "08";
            按钮_最大号_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_七
            // 
            按钮_最大号_七.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_七.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_七.Location = new System.Drawing.Point(146, 20);
            按钮_最大号_七.Name = "按钮_最大号_七";
            按钮_最大号_七.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_七.TabIndex = 114;
            按钮_最大号_七.Text = "07";
            按钮_最大号_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_六
            // 
            按钮_最大号_六.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_六.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_六.Location = new System.Drawing.Point(116, 20);
            按钮_最大号_六.Name = "按钮_最大号_六";
            按钮_最大号_六.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_六.TabIndex = 113;
            按钮_最大号_六.Text = "06";
            按钮_最大号_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_五
            // 
            按钮_最大号_五.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_五.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_五.Location = new System.Drawing.Point(86, 20);
            按钮_最大号_五.Name = "按钮_最大号_五";
            按钮_最大号_五.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_五.TabIndex = 112;
            按钮_最大号_五.Text = "05";
            按钮_最大号_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_四
            // 
            按钮_最大号_四.BackColor = System.Drawing.Color.Transparent;
            按钮_最大号_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            按钮_最大号_四.ForeColor = System.Drawing.Color.Black;
            按钮_最大号_四.Location = new System.Drawing.Point(56, 20);
            按钮_最大号_四.Name = "按钮_最大号_四";
            按钮_最大号_四.Size = new System.Drawing.Size(30, 28);
            按钮_最大号_四.TabIndex = 111;
            按钮_最大号_四.Text = "04";
            按钮_最大号_四.UseVisualStyleBackColor = false;
            // 
            // 标签_最小号
            // 
            标签_最小号.AutoSize = true;
            标签_最小号.Location = new System.Drawing.Point(6, 54);
            标签_最小号.Name = "标签_最小号";
            标签_最小号.Size = new System.Drawing.Size(44, 17);
            标签_最小号.TabIndex = 88;
            标签_最小号.Text = "最小号";
            // 
            // 组件_最大号_全选清空
            // 
            组件_最大号_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_最大号_全选清空.Location = new System.Drawing.Point(304, 20);
            组件_最大号_全选清空.Name = "组件_最大号_全选清空";
            组件_最大号_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_最大号_全选清空.TabIndex = 93;
            // 
            // 组件_最小号_全选清空
            // 
            组件_最小号_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_最小号_全选清空.Location = new System.Drawing.Point(304, 48);
            组件_最小号_全选清空.Name = "组件_最小号_全选清空";
            组件_最小号_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_最小号_全选清空.TabIndex = 90;
            // 
            // 标签_最大号
            // 
            标签_最大号.AutoSize = true;
            标签_最大号.Location = new System.Drawing.Point(6, 26);
            标签_最大号.Name = "标签_最大号";
            标签_最大号.Size = new System.Drawing.Size(44, 17);
            标签_最大号.TabIndex = 91;
            标签_最大号.Text = "最大号";
            // 
            // 选择夹_杀号
            // 
            选择夹_杀号.Controls.Add(子夹_杀形态);
            选择夹_杀号.Controls.Add(子夹_零一二);
            选择夹_杀号.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            选择夹_杀号.Location = new System.Drawing.Point(536, 212);
            选择夹_杀号.Name = "选择夹_杀号";
            选择夹_杀号.SelectedIndex = 0;
            选择夹_杀号.Size = new System.Drawing.Size(413, 394);
            选择夹_杀号.TabIndex = 161;
            // 
            // 子夹_杀形态
            // 
            子夹_杀形态.Controls.Add(按钮_清空_杀形态);
            子夹_杀形态.Controls.Add(组件_质合_全选清空);
            子夹_杀形态.Controls.Add(按钮_质合_保留四个);
            子夹_杀形态.Controls.Add(按钮_大小_大大大大);
            子夹_杀形态.Controls.Add(按钮_质合_保留零个);
            子夹_杀形态.Controls.Add(按钮_大小_小小小大);
            子夹_杀形态.Controls.Add(按钮_质合_保留一个);
            子夹_杀形态.Controls.Add(按钮_大小_大小大小);
            子夹_杀形态.Controls.Add(按钮_质合_保留二个);
            子夹_杀形态.Controls.Add(组件_大小_全选清空);
            子夹_杀形态.Controls.Add(按钮_质合_保留三个);
            子夹_杀形态.Controls.Add(按钮_大小_小大大小);
            子夹_杀形态.Controls.Add(标签_质号_保留个数);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇偶偶偶);
            子夹_杀形态.Controls.Add(按钮_奇偶_保留四个);
            子夹_杀形态.Controls.Add(按钮_质合_质质合合);
            子夹_杀形态.Controls.Add(按钮_奇偶_保留零个);
            子夹_杀形态.Controls.Add(按钮_质合_质质合质);
            子夹_杀形态.Controls.Add(按钮_奇偶_保留一个);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇偶偶奇);
            子夹_杀形态.Controls.Add(按钮_奇偶_保留二个);
            子夹_杀形态.Controls.Add(按钮_质合_质合质质);
            子夹_杀形态.Controls.Add(按钮_奇偶_保留三个);
            子夹_杀形态.Controls.Add(组件_奇偶_全选清空);
            子夹_杀形态.Controls.Add(标签_奇号_保留个数);
            子夹_杀形态.Controls.Add(按钮_大小_保留四个);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶奇奇奇);
            子夹_杀形态.Controls.Add(按钮_大小_保留零个);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇偶奇偶);
            子夹_杀形态.Controls.Add(按钮_大小_保留一个);
            子夹_杀形态.Controls.Add(按钮_质合_合合合合);
            子夹_杀形态.Controls.Add(按钮_大小_保留二个);
            子夹_杀形态.Controls.Add(按钮_大小_大大大小);
            子夹_杀形态.Controls.Add(按钮_大小_保留三个);
            子夹_杀形态.Controls.Add(按钮_大小_大小小大);
            子夹_杀形态.Controls.Add(标签_大号_保留个数);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇偶奇奇);
            子夹_杀形态.Controls.Add(按钮_质合_质合质合);
            子夹_杀形态.Controls.Add(按钮_大小_大大小大);
            子夹_杀形态.Controls.Add(按钮_质合_质质质合);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇奇偶偶);
            子夹_杀形态.Controls.Add(按钮_质合_合合合质);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶偶偶偶);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶偶奇偶);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇奇偶奇);
            子夹_杀形态.Controls.Add(按钮_质合_质合合质);
            子夹_杀形态.Controls.Add(按钮_大小_大大小小);
            子夹_杀形态.Controls.Add(按钮_大小_大小小小);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇奇奇偶);
            子夹_杀形态.Controls.Add(按钮_质合_合合质合);
            子夹_杀形态.Controls.Add(按钮_质合_合质质质);
            子夹_杀形态.Controls.Add(按钮_质合_质质质质);
            子夹_杀形态.Controls.Add(按钮_奇偶_奇奇奇奇);
            子夹_杀形态.Controls.Add(按钮_质合_质合合合);
            子夹_杀形态.Controls.Add(按钮_质合_合质质合);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶奇奇偶);
            子夹_杀形态.Controls.Add(按钮_大小_小小大大);
            子夹_杀形态.Controls.Add(按钮_质合_合合质质);
            子夹_杀形态.Controls.Add(按钮_大小_小大大大);
            子夹_杀形态.Controls.Add(按钮_大小_小大小大);
            子夹_杀形态.Controls.Add(按钮_大小_小小大小);
            子夹_杀形态.Controls.Add(按钮_大小_大小大大);
            子夹_杀形态.Controls.Add(按钮_质合_合质合质);
            子夹_杀形态.Controls.Add(按钮_大小_小小小小);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶奇偶偶);
            子夹_杀形态.Controls.Add(按钮_质合_合质合合);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶偶奇奇);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶奇偶奇);
            子夹_杀形态.Controls.Add(按钮_大小_小大小小);
            子夹_杀形态.Controls.Add(按钮_奇偶_偶偶偶奇);
            子夹_杀形态.Location = new System.Drawing.Point(4, 26);
            子夹_杀形态.Name = "子夹_杀形态";
            子夹_杀形态.Padding = new System.Windows.Forms.Padding(3);
            子夹_杀形态.Size = new System.Drawing.Size(405, 364);
            子夹_杀形态.TabIndex = 0;
            子夹_杀形态.Text = "【杀形态】";
            子夹_杀形态.UseVisualStyleBackColor = true;
            // 
            // 按钮_清空_杀形态
            // 
            按钮_清空_杀形态.BackColor = System.Drawing.Color.Transparent;
            按钮_清空_杀形态.ForeColor = System.Drawing.Color.Black;
            按钮_清空_杀形态.Location = new System.Drawing.Point(290, 328);
            按钮_清空_杀形态.Name = "按钮_清空_杀形态";
            按钮_清空_杀形态.Size = new System.Drawing.Size(34, 28);
            按钮_清空_杀形态.TabIndex = 115;
            按钮_清空_杀形态.Text = "清";
            按钮_清空_杀形态.UseVisualStyleBackColor = false;
            按钮_清空_杀形态.Click += new System.EventHandler(按钮_清空_杀形态_Click);
            // 
            // 组件_质合_全选清空
            // 
            组件_质合_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_质合_全选清空.Location = new System.Drawing.Point(328, 235);
            组件_质合_全选清空.Name = "组件_质合_全选清空";
            组件_质合_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_质合_全选清空.TabIndex = 160;
            // 
            // 按钮_质合_保留四个
            // 
            按钮_质合_保留四个.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_保留四个.ForeColor = System.Drawing.Color.Black;
            按钮_质合_保留四个.Location = new System.Drawing.Point(108, 328);
            按钮_质合_保留四个.Name = "按钮_质合_保留四个";
            按钮_质合_保留四个.Size = new System.Drawing.Size(33, 28);
            按钮_质合_保留四个.TabIndex = 114;
            按钮_质合_保留四个.Text = "4:0";
            按钮_质合_保留四个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_保留零个
            // 
            按钮_质合_保留零个.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_保留零个.ForeColor = System.Drawing.Color.Black;
            按钮_质合_保留零个.Location = new System.Drawing.Point(240, 328);
            按钮_质合_保留零个.Name = "按钮_质合_保留零个";
            按钮_质合_保留零个.Size = new System.Drawing.Size(33, 28);
            按钮_质合_保留零个.TabIndex = 110;
            按钮_质合_保留零个.Text = "0:4";
            按钮_质合_保留零个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_保留一个
            // 
            按钮_质合_保留一个.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_保留一个.ForeColor = System.Drawing.Color.Black;
            按钮_质合_保留一个.Location = new System.Drawing.Point(207, 328);
            按钮_质合_保留一个.Name = "按钮_质合_保留一个";
            按钮_质合_保留一个.Size = new System.Drawing.Size(33, 28);
            按钮_质合_保留一个.TabIndex = 111;
            按钮_质合_保留一个.Text = "1:3";
            按钮_质合_保留一个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_保留二个
            // 
            按钮_质合_保留二个.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_保留二个.ForeColor = System.Drawing.Color.Black;
            按钮_质合_保留二个.Location = new System.Drawing.Point(174, 328);
            按钮_质合_保留二个.Name = "按钮_质合_保留二个";
            按钮_质合_保留二个.Size = new System.Drawing.Size(33, 28);
            按钮_质合_保留二个.TabIndex = 112;
            按钮_质合_保留二个.Text = "2:2";
            按钮_质合_保留二个.UseVisualStyleBackColor = false;
            // 
            // 组件_大小_全选清空
            // 
            组件_大小_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_大小_全选清空.Location = new System.Drawing.Point(64, 235);
            组件_大小_全选清空.Name = "组件_大小_全选清空";
            组件_大小_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_大小_全选清空.TabIndex = 158;
            // 
            // 按钮_质合_保留三个
            // 
            按钮_质合_保留三个.BackColor = System.Drawing.Color.Transparent;
            按钮_质合_保留三个.ForeColor = System.Drawing.Color.Black;
            按钮_质合_保留三个.Location = new System.Drawing.Point(141, 328);
            按钮_质合_保留三个.Name = "按钮_质合_保留三个";
            按钮_质合_保留三个.Size = new System.Drawing.Size(33, 28);
            按钮_质合_保留三个.TabIndex = 113;
            按钮_质合_保留三个.Text = "3:1";
            按钮_质合_保留三个.UseVisualStyleBackColor = false;
            // 
            // 标签_质号_保留个数
            // 
            标签_质号_保留个数.AutoSize = true;
            标签_质号_保留个数.Location = new System.Drawing.Point(25, 334);
            标签_质号_保留个数.Name = "标签_质号_保留个数";
            标签_质号_保留个数.Size = new System.Drawing.Size(80, 17);
            标签_质号_保留个数.TabIndex = 109;
            标签_质号_保留个数.Text = "质合号码比例";
            标签_质号_保留个数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 按钮_奇偶_保留四个
            // 
            按钮_奇偶_保留四个.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_保留四个.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_保留四个.Location = new System.Drawing.Point(108, 300);
            按钮_奇偶_保留四个.Name = "按钮_奇偶_保留四个";
            按钮_奇偶_保留四个.Size = new System.Drawing.Size(33, 28);
            按钮_奇偶_保留四个.TabIndex = 108;
            按钮_奇偶_保留四个.Text = "4:0";
            按钮_奇偶_保留四个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留零个
            // 
            按钮_奇偶_保留零个.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_保留零个.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_保留零个.Location = new System.Drawing.Point(240, 300);
            按钮_奇偶_保留零个.Name = "按钮_奇偶_保留零个";
            按钮_奇偶_保留零个.Size = new System.Drawing.Size(33, 28);
            按钮_奇偶_保留零个.TabIndex = 104;
            按钮_奇偶_保留零个.Text = "0:4";
            按钮_奇偶_保留零个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留一个
            // 
            按钮_奇偶_保留一个.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_保留一个.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_保留一个.Location = new System.Drawing.Point(207, 300);
            按钮_奇偶_保留一个.Name = "按钮_奇偶_保留一个";
            按钮_奇偶_保留一个.Size = new System.Drawing.Size(33, 28);
            按钮_奇偶_保留一个.TabIndex = 105;
            按钮_奇偶_保留一个.Text = "1:3";
            按钮_奇偶_保留一个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留二个
            // 
            按钮_奇偶_保留二个.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_保留二个.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_保留二个.Location = new System.Drawing.Point(174, 300);
            按钮_奇偶_保留二个.Name = "按钮_奇偶_保留二个";
            按钮_奇偶_保留二个.Size = new System.Drawing.Size(33, 28);
            按钮_奇偶_保留二个.TabIndex = 106;
            按钮_奇偶_保留二个.Text = "2:2";
            按钮_奇偶_保留二个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留三个
            // 
            按钮_奇偶_保留三个.BackColor = System.Drawing.Color.Transparent;
            按钮_奇偶_保留三个.ForeColor = System.Drawing.Color.Black;
            按钮_奇偶_保留三个.Location = new System.Drawing.Point(141, 300);
            按钮_奇偶_保留三个.Name = "按钮_奇偶_保留三个";
            按钮_奇偶_保留三个.Size = new System.Drawing.Size(33, 28);
            按钮_奇偶_保留三个.TabIndex = 107;
            按钮_奇偶_保留三个.Text = "3:1";
            按钮_奇偶_保留三个.UseVisualStyleBackColor = false;
            // 
            // 组件_奇偶_全选清空
            // 
            组件_奇偶_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_奇偶_全选清空.Location = new System.Drawing.Point(196, 235);
            组件_奇偶_全选清空.Name = "组件_奇偶_全选清空";
            组件_奇偶_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_奇偶_全选清空.TabIndex = 159;
            // 
            // 标签_奇号_保留个数
            // 
            标签_奇号_保留个数.AutoSize = true;
            标签_奇号_保留个数.Location = new System.Drawing.Point(25, 306);
            标签_奇号_保留个数.Name = "标签_奇号_保留个数";
            标签_奇号_保留个数.Size = new System.Drawing.Size(80, 17);
            标签_奇号_保留个数.TabIndex = 103;
            标签_奇号_保留个数.Text = "奇偶号码比例";
            标签_奇号_保留个数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 按钮_大小_保留四个
            // 
            按钮_大小_保留四个.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_保留四个.ForeColor = System.Drawing.Color.Black;
            按钮_大小_保留四个.Location = new System.Drawing.Point(108, 271);
            按钮_大小_保留四个.Name = "按钮_大小_保留四个";
            按钮_大小_保留四个.Size = new System.Drawing.Size(33, 28);
            按钮_大小_保留四个.TabIndex = 102;
            按钮_大小_保留四个.Text = "4:0";
            按钮_大小_保留四个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留零个
            // 
            按钮_大小_保留零个.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_保留零个.ForeColor = System.Drawing.Color.Black;
            按钮_大小_保留零个.Location = new System.Drawing.Point(240, 271);
            按钮_大小_保留零个.Name = "按钮_大小_保留零个";
            按钮_大小_保留零个.Size = new System.Drawing.Size(33, 28);
            按钮_大小_保留零个.TabIndex = 98;
            按钮_大小_保留零个.Text = "0:4";
            按钮_大小_保留零个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留一个
            // 
            按钮_大小_保留一个.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_保留一个.ForeColor = System.Drawing.Color.Black;
            按钮_大小_保留一个.Location = new System.Drawing.Point(207, 271);
            按钮_大小_保留一个.Name = "按钮_大小_保留一个";
            按钮_大小_保留一个.Size = new System.Drawing.Size(33, 28);
            按钮_大小_保留一个.TabIndex = 99;
            按钮_大小_保留一个.Text = "1:3";
            按钮_大小_保留一个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留二个
            // 
            按钮_大小_保留二个.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_保留二个.ForeColor = System.Drawing.Color.Black;
            按钮_大小_保留二个.Location = new System.Drawing.Point(174, 271);
            按钮_大小_保留二个.Name = "按钮_大小_保留二个";
            按钮_大小_保留二个.Size = new System.Drawing.Size(33, 28);
            按钮_大小_保留二个.TabIndex = 100;
            按钮_大小_保留二个.Text = "2:2";
            按钮_大小_保留二个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留三个
            // 
            按钮_大小_保留三个.BackColor = System.Drawing.Color.Transparent;
            按钮_大小_保留三个.ForeColor = System.Drawing.Color.Black;
            按钮_大小_保留三个.Location = new System.Drawing.Point(141, 271);
            按钮_大小_保留三个.Name = "按钮_大小_保留三个";
            按钮_大小_保留三个.Size = new System.Drawing.Size(33, 28);
            按钮_大小_保留三个.TabIndex = 101;
            按钮_大小_保留三个.Text = "3:1";
            按钮_大小_保留三个.UseVisualStyleBackColor = false;
            // 
            // 标签_大号_保留个数
            // 
            标签_大号_保留个数.AutoSize = true;
            标签_大号_保留个数.Location = new System.Drawing.Point(25, 277);
            标签_大号_保留个数.Name = "标签_大号_保留个数";
            标签_大号_保留个数.Size = new System.Drawing.Size(80, 17);
            标签_大号_保留个数.TabIndex = 97;
            标签_大号_保留个数.Text = "大小号码比例";
            标签_大号_保留个数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 子夹_零一二
            // 
            子夹_零一二.Controls.Add(组件_零一二_全选清空);
            子夹_零一二.Controls.Add(按钮_零一二_二二二二);
            子夹_零一二.Controls.Add(按钮_零一二_零二二一);
            子夹_零一二.Controls.Add(按钮_零一二_零零零零);
            子夹_零一二.Controls.Add(按钮_零一二_一二二二);
            子夹_零一二.Controls.Add(按钮_零一二_零一一二);
            子夹_零一二.Controls.Add(按钮_零一二_一二二一);
            子夹_零一二.Controls.Add(按钮_零一二_二二二一);
            子夹_零一二.Controls.Add(按钮_零一二_一二二零);
            子夹_零一二.Controls.Add(按钮_零一二_零一一一);
            子夹_零一二.Controls.Add(按钮_零一二_二零零零);
            子夹_零一二.Controls.Add(按钮_零一二_零一二零);
            子夹_零一二.Controls.Add(按钮_零一二_一二一二);
            子夹_零一二.Controls.Add(按钮_零一二_二二二零);
            子夹_零一二.Controls.Add(按钮_零一二_一二一一);
            子夹_零一二.Controls.Add(按钮_零一二_零一一零);
            子夹_零一二.Controls.Add(按钮_零一二_二零零一);
            子夹_零一二.Controls.Add(按钮_零一二_零一二一);
            子夹_零一二.Controls.Add(按钮_零一二_一二一零);
            子夹_零一二.Controls.Add(按钮_零一二_二二一二);
            子夹_零一二.Controls.Add(按钮_零一二_一二零二);
            子夹_零一二.Controls.Add(按钮_零一二_零一零二);
            子夹_零一二.Controls.Add(按钮_零一二_二零零二);
            子夹_零一二.Controls.Add(按钮_零一二_零一二二);
            子夹_零一二.Controls.Add(按钮_零一二_一二零一);
            子夹_零一二.Controls.Add(按钮_零一二_二二一一);
            子夹_零一二.Controls.Add(按钮_零一二_一二零零);
            子夹_零一二.Controls.Add(按钮_零一二_零一零一);
            子夹_零一二.Controls.Add(按钮_零一二_二零一零);
            子夹_零一二.Controls.Add(按钮_零一二_零二零零);
            子夹_零一二.Controls.Add(按钮_零一二_一一二二);
            子夹_零一二.Controls.Add(按钮_零一二_二二一零);
            子夹_零一二.Controls.Add(按钮_零一二_一一二一);
            子夹_零一二.Controls.Add(按钮_零一二_零一零零);
            子夹_零一二.Controls.Add(按钮_零一二_二零一一);
            子夹_零一二.Controls.Add(按钮_零一二_零二零一);
            子夹_零一二.Controls.Add(按钮_零一二_一一二零);
            子夹_零一二.Controls.Add(按钮_零一二_二二零二);
            子夹_零一二.Controls.Add(按钮_零一二_一一一二);
            子夹_零一二.Controls.Add(按钮_零一二_零零二二);
            子夹_零一二.Controls.Add(按钮_零一二_二零一二);
            子夹_零一二.Controls.Add(按钮_零一二_零二零二);
            子夹_零一二.Controls.Add(按钮_零一二_一一一一);
            子夹_零一二.Controls.Add(按钮_零一二_二二零一);
            子夹_零一二.Controls.Add(按钮_零一二_一一一零);
            子夹_零一二.Controls.Add(按钮_零一二_零零二一);
            子夹_零一二.Controls.Add(按钮_零一二_二零二零);
            子夹_零一二.Controls.Add(按钮_零一二_零二一零);
            子夹_零一二.Controls.Add(按钮_零一二_一一零二);
            子夹_零一二.Controls.Add(按钮_零一二_二二零零);
            子夹_零一二.Controls.Add(按钮_零一二_一一零一);
            子夹_零一二.Controls.Add(按钮_零一二_零零二零);
            子夹_零一二.Controls.Add(按钮_零一二_二零二一);
            子夹_零一二.Controls.Add(按钮_零一二_零二一一);
            子夹_零一二.Controls.Add(按钮_零一二_一一零零);
            子夹_零一二.Controls.Add(按钮_零一二_二一二二);
            子夹_零一二.Controls.Add(按钮_零一二_一零二二);
            子夹_零一二.Controls.Add(按钮_零一二_零零一二);
            子夹_零一二.Controls.Add(按钮_零一二_二零二二);
            子夹_零一二.Controls.Add(按钮_零一二_零二一二);
            子夹_零一二.Controls.Add(按钮_零一二_一零二一);
            子夹_零一二.Controls.Add(按钮_零一二_二一二一);
            子夹_零一二.Controls.Add(按钮_零一二_一零二零);
            子夹_零一二.Controls.Add(按钮_零一二_零零一一);
            子夹_零一二.Controls.Add(按钮_零一二_二一零零);
            子夹_零一二.Controls.Add(按钮_零一二_零二二零);
            子夹_零一二.Controls.Add(按钮_零一二_一零一二);
            子夹_零一二.Controls.Add(按钮_零一二_二一二零);
            子夹_零一二.Controls.Add(按钮_零一二_一零一一);
            子夹_零一二.Controls.Add(按钮_零一二_零零一零);
            子夹_零一二.Controls.Add(按钮_零一二_二一零一);
            子夹_零一二.Controls.Add(按钮_零一二_一零一零);
            子夹_零一二.Controls.Add(按钮_零一二_二一一二);
            子夹_零一二.Controls.Add(按钮_零一二_一零零二);
            子夹_零一二.Controls.Add(按钮_零一二_零零零二);
            子夹_零一二.Controls.Add(按钮_零一二_二一零二);
            子夹_零一二.Controls.Add(按钮_零一二_零二二二);
            子夹_零一二.Controls.Add(按钮_零一二_一零零一);
            子夹_零一二.Controls.Add(按钮_零一二_二一一一);
            子夹_零一二.Controls.Add(按钮_零一二_零零零一);
            子夹_零一二.Controls.Add(按钮_零一二_二一一零);
            子夹_零一二.Controls.Add(按钮_零一二_一零零零);
            子夹_零一二.Location = new System.Drawing.Point(4, 26);
            子夹_零一二.Name = "子夹_零一二";
            子夹_零一二.Padding = new System.Windows.Forms.Padding(3);
            子夹_零一二.Size = new System.Drawing.Size(405, 364);
            子夹_零一二.TabIndex = 1;
            子夹_零一二.Text = "【012路】";
            子夹_零一二.UseVisualStyleBackColor = true;
            // 
            // 组件_零一二_全选清空
            // 
            组件_零一二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_零一二_全选清空.Location = new System.Drawing.Point(332, 275);
            组件_零一二_全选清空.Name = "组件_零一二_全选清空";
            组件_零一二_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_零一二_全选清空.TabIndex = 224;
            // 
            // 分组框_杀特殊
            // 
            分组框_杀特殊.Controls.Add(按钮_清空_杀特殊);
            分组框_杀特殊.Controls.Add(按钮_排除_四连);
            分组框_杀特殊.Controls.Add(按钮_排除_三连);
            分组框_杀特殊.Controls.Add(按钮_排除_二连);
            分组框_杀特殊.Controls.Add(按钮_排除_不连);
            分组框_杀特殊.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_杀特殊.Location = new System.Drawing.Point(536, 98);
            分组框_杀特殊.Name = "分组框_杀特殊";
            分组框_杀特殊.Size = new System.Drawing.Size(413, 100);
            分组框_杀特殊.TabIndex = 163;
            分组框_杀特殊.TabStop = false;
            分组框_杀特殊.Text = "【杀特殊】";
            // 
            // 按钮_清空_杀特殊
            // 
            按钮_清空_杀特殊.BackColor = System.Drawing.Color.Transparent;
            按钮_清空_杀特殊.ForeColor = System.Drawing.Color.Black;
            按钮_清空_杀特殊.Location = new System.Drawing.Point(273, 42);
            按钮_清空_杀特殊.Name = "按钮_清空_杀特殊";
            按钮_清空_杀特殊.Size = new System.Drawing.Size(34, 28);
            按钮_清空_杀特殊.TabIndex = 46;
            按钮_清空_杀特殊.Text = "清";
            按钮_清空_杀特殊.UseVisualStyleBackColor = false;
            按钮_清空_杀特殊.Click += new System.EventHandler(按钮_清空_杀特殊_Click);
            // 
            // 按钮_排除_四连
            // 
            按钮_排除_四连.BackColor = System.Drawing.Color.Transparent;
            按钮_排除_四连.ForeColor = System.Drawing.Color.Black;
            按钮_排除_四连.Location = new System.Drawing.Point(186, 42);
            按钮_排除_四连.Name = "按钮_排除_四连";
            按钮_排除_四连.Size = new System.Drawing.Size(60, 28);
            按钮_排除_四连.TabIndex = 38;
            按钮_排除_四连.Text = "4 连";
            按钮_排除_四连.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_三连
            // 
            按钮_排除_三连.BackColor = System.Drawing.Color.Transparent;
            按钮_排除_三连.ForeColor = System.Drawing.Color.Black;
            按钮_排除_三连.Location = new System.Drawing.Point(126, 42);
            按钮_排除_三连.Name = "按钮_排除_三连";
            按钮_排除_三连.Size = new System.Drawing.Size(60, 28);
            按钮_排除_三连.TabIndex = 36;
            按钮_排除_三连.Text = "3 连";
            按钮_排除_三连.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_二连
            // 
            按钮_排除_二连.BackColor = System.Drawing.Color.Transparent;
            按钮_排除_二连.ForeColor = System.Drawing.Color.Black;
            按钮_排除_二连.Location = new System.Drawing.Point(66, 42);
            按钮_排除_二连.Name = "按钮_排除_二连";
            按钮_排除_二连.Size = new System.Drawing.Size(60, 28);
            按钮_排除_二连.TabIndex = 31;
            按钮_排除_二连.Text = "2 连";
            按钮_排除_二连.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_不连
            // 
            按钮_排除_不连.BackColor = System.Drawing.Color.Transparent;
            按钮_排除_不连.ForeColor = System.Drawing.Color.Black;
            按钮_排除_不连.Location = new System.Drawing.Point(6, 42);
            按钮_排除_不连.Name = "按钮_排除_不连";
            按钮_排除_不连.Size = new System.Drawing.Size(60, 28);
            按钮_排除_不连.TabIndex = 30;
            按钮_排除_不连.Text = "不连";
            按钮_排除_不连.UseVisualStyleBackColor = false;
            // 
            // 编辑框_缩水结果
            // 
            编辑框_缩水结果.AllowDrop = true;
            编辑框_缩水结果.BackColor = System.Drawing.Color.White;
            编辑框_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            编辑框_缩水结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            编辑框_缩水结果.Location = new System.Drawing.Point(0, 5);
            编辑框_缩水结果.Name = "编辑框_缩水结果";
            编辑框_缩水结果.ReadOnly = true;
            编辑框_缩水结果.Size = new System.Drawing.Size(1138, 115);
            编辑框_缩水结果.TabIndex = 164;
            编辑框_缩水结果.Text = "";
            // 
            // 组件_缩水结果
            // 
            this.组件_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水结果.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水结果.Name = "组件_缩水结果";
            this.组件_缩水结果.Size = new System.Drawing.Size(184, 88);
            this.组件_缩水结果.TabIndex = 165;
            // 
            // 组件_缩水控制
            // 
            this.组件_缩水控制.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水控制.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水控制.Name = "组件_缩水控制";
            this.组件_缩水控制.Size = new System.Drawing.Size(184, 486);
            this.组件_缩水控制.TabIndex = 1;
            this.组件_缩水控制.垃圾号码 = "";
            this.组件_缩水控制.大底号码 = "";
            this.组件_缩水控制.缓存标记 = "MD5Flag";
            // 
            // 面板_上边
            // 
            面板_上边.Controls.Add(面板_右边);
            面板_上边.Controls.Add(面板_左边);
            面板_上边.Dock = System.Windows.Forms.DockStyle.Top;
            面板_上边.Location = new System.Drawing.Point(0, 0);
            面板_上边.Name = "面板_上边";
            面板_上边.Size = new System.Drawing.Size(1138, 609);
            面板_上边.TabIndex = 178;
            // 
            // 面板_右边
            // 
            面板_右边.Controls.Add(面板_控制);
            面板_右边.Controls.Add(面板_间隔_上);
            面板_右边.Controls.Add(面板_间隔_中);
            面板_右边.Controls.Add(面板_显隐);
            面板_右边.Dock = System.Windows.Forms.DockStyle.Fill;
            面板_右边.Location = new System.Drawing.Point(954, 0);
            面板_右边.Name = "面板_右边";
            面板_右边.Size = new System.Drawing.Size(184, 609);
            面板_右边.TabIndex = 89;
            // 
            // 面板_控制
            // 
            面板_控制.Controls.Add(this.组件_缩水控制);
            面板_控制.Dock = System.Windows.Forms.DockStyle.Fill;
            面板_控制.Location = new System.Drawing.Point(0, 15);
            面板_控制.Name = "面板_控制";
            面板_控制.Size = new System.Drawing.Size(184, 486);
            面板_控制.TabIndex = 93;
            // 
            // 面板_间隔_上
            // 
            面板_间隔_上.Dock = System.Windows.Forms.DockStyle.Top;
            面板_间隔_上.Location = new System.Drawing.Point(0, 0);
            面板_间隔_上.Name = "面板_间隔_上";
            面板_间隔_上.Size = new System.Drawing.Size(184, 15);
            面板_间隔_上.TabIndex = 92;
            // 
            // 面板_间隔_中
            // 
            面板_间隔_中.Dock = System.Windows.Forms.DockStyle.Bottom;
            面板_间隔_中.Location = new System.Drawing.Point(0, 501);
            面板_间隔_中.Name = "面板_间隔_中";
            面板_间隔_中.Size = new System.Drawing.Size(184, 20);
            面板_间隔_中.TabIndex = 91;
            // 
            // 面板_显隐
            // 
            面板_显隐.Controls.Add(this.组件_缩水结果);
            面板_显隐.Dock = System.Windows.Forms.DockStyle.Bottom;
            面板_显隐.Location = new System.Drawing.Point(0, 521);
            面板_显隐.Name = "面板_显隐";
            面板_显隐.Size = new System.Drawing.Size(184, 88);
            面板_显隐.TabIndex = 90;
            // 
            // 面板_左边
            // 
            面板_左边.Controls.Add(选择夹_杀号);
            面板_左边.Controls.Add(分组框_杀特殊);
            面板_左边.Controls.Add(分组框_大小号);
            面板_左边.Controls.Add(分组框_杀跨度);
            面板_左边.Controls.Add(分组框_杀和值);
            面板_左边.Controls.Add(分组框_杀定位);
            面板_左边.Controls.Add(分组框_胆码组);
            面板_左边.Dock = System.Windows.Forms.DockStyle.Left;
            面板_左边.Location = new System.Drawing.Point(0, 0);
            面板_左边.Name = "面板_左边";
            面板_左边.Size = new System.Drawing.Size(954, 609);
            面板_左边.TabIndex = 89;
            // 
            // 面板_下边
            // 
            面板_下边.Controls.Add(编辑框_缩水结果);
            面板_下边.Controls.Add(面板_结果_间隔_上);
            面板_下边.Controls.Add(面板_结果_间隔_下);
            面板_下边.Dock = System.Windows.Forms.DockStyle.Fill;
            面板_下边.Location = new System.Drawing.Point(0, 609);
            面板_下边.Name = "面板_下边";
            面板_下边.Size = new System.Drawing.Size(1138, 125);
            面板_下边.TabIndex = 179;
            // 
            // 面板_结果_间隔_上
            // 
            面板_结果_间隔_上.Dock = System.Windows.Forms.DockStyle.Top;
            面板_结果_间隔_上.Location = new System.Drawing.Point(0, 0);
            面板_结果_间隔_上.Name = "面板_结果_间隔_上";
            面板_结果_间隔_上.Size = new System.Drawing.Size(1138, 5);
            面板_结果_间隔_上.TabIndex = 93;
            // 
            // 面板_结果_间隔_下
            // 
            面板_结果_间隔_下.Dock = System.Windows.Forms.DockStyle.Bottom;
            面板_结果_间隔_下.Location = new System.Drawing.Point(0, 120);
            面板_结果_间隔_下.Name = "面板_结果_间隔_下";
            面板_结果_间隔_下.Size = new System.Drawing.Size(1138, 5);
            面板_结果_间隔_下.TabIndex = 90;
            // 
            // 窗口_四星缩水_PK10
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1138, 734);
            Controls.Add(面板_下边);
            Controls.Add(面板_上边);
            Name = "窗口_四星缩水_PK10";
            Text = "PK10 四星缩水";
            Shown += new System.EventHandler(窗口_四星缩水_PK10_Shown);
            分组框_杀定位.ResumeLayout(false);
            分组框_杀定位.PerformLayout();
            分组框_胆码组.ResumeLayout(false);
            分组框_杀和值.ResumeLayout(false);
            分组框_杀和值.PerformLayout();
            分组框_杀跨度.ResumeLayout(false);
            分组框_杀跨度.PerformLayout();
            分组框_大小号.ResumeLayout(false);
            分组框_大小号.PerformLayout();
            选择夹_杀号.ResumeLayout(false);
            子夹_杀形态.ResumeLayout(false);
            子夹_杀形态.PerformLayout();
            子夹_零一二.ResumeLayout(false);
            分组框_杀特殊.ResumeLayout(false);
            面板_上边.ResumeLayout(false);
            面板_右边.ResumeLayout(false);
            面板_控制.ResumeLayout(false);
            面板_显隐.ResumeLayout(false);
            面板_左边.ResumeLayout(false);
            面板_下边.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

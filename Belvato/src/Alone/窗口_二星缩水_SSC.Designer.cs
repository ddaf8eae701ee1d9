namespace Belvato.Alone
{
partial class 窗口_二星缩水_SSC
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.分组框_杀特殊 = new System.Windows.Forms.GroupBox();
		this.按钮_清空_杀特殊 = new System.Windows.Forms.Button();
		this.按钮_排除_十小于个 = new System.Windows.Forms.Button();
		this.按钮_排除_十等于个 = new System.Windows.Forms.Button();
		this.按钮_排除_十大于个 = new System.Windows.Forms.Button();
		this.按钮_排除_不连 = new System.Windows.Forms.Button();
		this.按钮_排除_连号 = new System.Windows.Forms.Button();
		this.按钮_排除_对子 = new System.Windows.Forms.Button();
		this.分组框_零一二路 = new System.Windows.Forms.GroupBox();
		this.组件_零一二_全选清空 = new Belvato.Core.组件_全清左右();
		this.按钮_零一二_二二 = new System.Windows.Forms.Button();
		this.按钮_零一二_二一 = new System.Windows.Forms.Button();
		this.按钮_零一二_二零 = new System.Windows.Forms.Button();
		this.按钮_零一二_一二 = new System.Windows.Forms.Button();
		this.按钮_零一二_一一 = new System.Windows.Forms.Button();
		this.按钮_零一二_一零 = new System.Windows.Forms.Button();
		this.按钮_零一二_零二 = new System.Windows.Forms.Button();
		this.按钮_零一二_零一 = new System.Windows.Forms.Button();
		this.按钮_零一二_零零 = new System.Windows.Forms.Button();
		this.分组框_杀形态 = new System.Windows.Forms.GroupBox();
		this.组件_形态_全选清空 = new Belvato.Core.组件_全清左右();
		this.按钮_质合_合合 = new System.Windows.Forms.Button();
		this.按钮_质合_合质 = new System.Windows.Forms.Button();
		this.按钮_质合_质合 = new System.Windows.Forms.Button();
		this.按钮_质合_质质 = new System.Windows.Forms.Button();
		this.按钮_奇偶_偶偶 = new System.Windows.Forms.Button();
		this.按钮_奇偶_偶奇 = new System.Windows.Forms.Button();
		this.按钮_奇偶_奇偶 = new System.Windows.Forms.Button();
		this.按钮_奇偶_奇奇 = new System.Windows.Forms.Button();
		this.按钮_大小_小小 = new System.Windows.Forms.Button();
		this.按钮_大小_小大 = new System.Windows.Forms.Button();
		this.按钮_大小_大小 = new System.Windows.Forms.Button();
		this.按钮_大小_大大 = new System.Windows.Forms.Button();
		this.分组框_杀定位 = new System.Windows.Forms.GroupBox();
		this.组件_定位个位_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_定位十位_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_定位个位 = new Belvato.Core.组件_十个数字_从零开始();
		this.组件_定位十位 = new Belvato.Core.组件_十个数字_从零开始();
		this.标签_定位_个位 = new System.Windows.Forms.Label();
		this.标签_定位_十位 = new System.Windows.Forms.Label();
		this.分组框_杀复式 = new System.Windows.Forms.GroupBox();
		this.组件_复式个位_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_复式十位_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_复式个位 = new Belvato.Core.组件_十个数字_从零开始();
		this.组件_复式十位 = new Belvato.Core.组件_十个数字_从零开始();
		this.标签_杀复式_个位 = new System.Windows.Forms.Label();
		this.标签_杀复式_十位 = new System.Windows.Forms.Label();
		this.分组框_杀跨度 = new System.Windows.Forms.GroupBox();
		this.组件_跨度_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_跨度 = new Belvato.Core.组件_十个数字_从零开始();
		this.分组框_杀和值 = new System.Windows.Forms.GroupBox();
		this.组件_和值_全选清空 = new Belvato.Core.组件_全清左右();
		this.按钮_和值_十八 = new System.Windows.Forms.Button();
		this.按钮_和值_十七 = new System.Windows.Forms.Button();
		this.按钮_和值_十六 = new System.Windows.Forms.Button();
		this.按钮_和值_十五 = new System.Windows.Forms.Button();
		this.按钮_和值_十四 = new System.Windows.Forms.Button();
		this.按钮_和值_十三 = new System.Windows.Forms.Button();
		this.按钮_和值_十二 = new System.Windows.Forms.Button();
		this.按钮_和值_十一 = new System.Windows.Forms.Button();
		this.按钮_和值_十 = new System.Windows.Forms.Button();
		this.按钮_和值_九 = new System.Windows.Forms.Button();
		this.按钮_和值_八 = new System.Windows.Forms.Button();
		this.按钮_和值_七 = new System.Windows.Forms.Button();
		this.按钮_和值_六 = new System.Windows.Forms.Button();
		this.按钮_和值_五 = new System.Windows.Forms.Button();
		this.按钮_和值_四 = new System.Windows.Forms.Button();
		this.按钮_和值_三 = new System.Windows.Forms.Button();
		this.按钮_和值_二 = new System.Windows.Forms.Button();
		this.按钮_和值_一 = new System.Windows.Forms.Button();
		this.按钮_和值_零 = new System.Windows.Forms.Button();
		this.分组框_胆码组 = new System.Windows.Forms.GroupBox();
		this.组件_胆码行三_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_胆码行二_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_胆码行一_全选清空 = new Belvato.Core.组件_全清左右();
		this.组件_胆码行三 = new Belvato.Core.组件_十个数字_从零开始();
		this.组件_胆码行二 = new Belvato.Core.组件_十个数字_从零开始();
		this.组件_胆码行一 = new Belvato.Core.组件_十个数字_从零开始();
		this.选择框_胆码_胆码计重 = new System.Windows.Forms.CheckBox();
		this.按钮_胆码行三_出现二次 = new System.Windows.Forms.Button();
		this.按钮_胆码行三_出现一次 = new System.Windows.Forms.Button();
		this.按钮_胆码行三_出现零次 = new System.Windows.Forms.Button();
		this.按钮_胆码行二_出现二次 = new System.Windows.Forms.Button();
		this.按钮_胆码行二_出现一次 = new System.Windows.Forms.Button();
		this.按钮_胆码行二_出现零次 = new System.Windows.Forms.Button();
		this.按钮_胆码行一_出现二次 = new System.Windows.Forms.Button();
		this.按钮_胆码行一_出现一次 = new System.Windows.Forms.Button();
		this.按钮_胆码行一_出现零次 = new System.Windows.Forms.Button();
		this.编辑框_缩水结果 = new Belvato.Core.RichTextBoxEX();
		this.面板_左边 = new System.Windows.Forms.Panel();
		this.面板_右边 = new System.Windows.Forms.Panel();
		this.面板_结果 = new System.Windows.Forms.Panel();
		this.面板_控制 = new System.Windows.Forms.Panel();
		this.组件_缩水控制 = new 组件_缩水控制();
		this.面板_占位_底部 = new System.Windows.Forms.Panel();
		this.面板_占位_顶部 = new System.Windows.Forms.Panel();
		this.分组框_杀特殊.SuspendLayout();
		this.分组框_零一二路.SuspendLayout();
		this.分组框_杀形态.SuspendLayout();
		this.分组框_杀定位.SuspendLayout();
		this.分组框_杀复式.SuspendLayout();
		this.分组框_杀跨度.SuspendLayout();
		this.分组框_杀和值.SuspendLayout();
		this.分组框_胆码组.SuspendLayout();
		this.面板_左边.SuspendLayout();
		this.面板_右边.SuspendLayout();
		this.面板_结果.SuspendLayout();
		this.面板_控制.SuspendLayout();
		this.SuspendLayout();
		// 
		// 分组框_杀特殊
		// 
		this.分组框_杀特殊.Controls.Add(this.按钮_清空_杀特殊);
		this.分组框_杀特殊.Controls.Add(this.按钮_排除_十小于个);
		this.分组框_杀特殊.Controls.Add(this.按钮_排除_十等于个);
		this.分组框_杀特殊.Controls.Add(this.按钮_排除_十大于个);
		this.分组框_杀特殊.Controls.Add(this.按钮_排除_不连);
		this.分组框_杀特殊.Controls.Add(this.按钮_排除_连号);
		this.分组框_杀特殊.Controls.Add(this.按钮_排除_对子);
		this.分组框_杀特殊.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_杀特殊.Location = new System.Drawing.Point(5, 452);
		this.分组框_杀特殊.Name = "分组框_杀特殊";
		this.分组框_杀特殊.Size = new System.Drawing.Size(432, 56);
		this.分组框_杀特殊.TabIndex = 35;
		this.分组框_杀特殊.TabStop = false;
		this.分组框_杀特殊.Text = "【杀特殊】";
		// 
		// 按钮_清空_杀特殊
		// 
		this.按钮_清空_杀特殊.BackColor = System.Drawing.Color.Transparent;
		this.按钮_清空_杀特殊.ForeColor = System.Drawing.Color.Black;
		this.按钮_清空_杀特殊.Location = new System.Drawing.Point(381, 20);
		this.按钮_清空_杀特殊.Name = "按钮_清空_杀特殊";
		this.按钮_清空_杀特殊.Size = new System.Drawing.Size(34, 28);
		this.按钮_清空_杀特殊.TabIndex = 48;
		this.按钮_清空_杀特殊.Text = "清";
		this.按钮_清空_杀特殊.UseVisualStyleBackColor = false;
		this.按钮_清空_杀特殊.Click += new System.EventHandler(this.按钮_清空_杀特殊_Click);
		// 
		// 按钮_排除_十小于个
		// 
		this.按钮_排除_十小于个.BackColor = System.Drawing.Color.Transparent;
		this.按钮_排除_十小于个.ForeColor = System.Drawing.Color.Black;
		this.按钮_排除_十小于个.Location = new System.Drawing.Point(302, 20);
		this.按钮_排除_十小于个.Name = "按钮_排除_十小于个";
		this.按钮_排除_十小于个.Size = new System.Drawing.Size(55, 28);
		this.按钮_排除_十小于个.TabIndex = 32;
		this.按钮_排除_十小于个.Text = "十<个";
		this.按钮_排除_十小于个.UseVisualStyleBackColor = false;
		// 
		// 按钮_排除_十等于个
		// 
		this.按钮_排除_十等于个.BackColor = System.Drawing.Color.Transparent;
		this.按钮_排除_十等于个.ForeColor = System.Drawing.Color.Black;
		this.按钮_排除_十等于个.Location = new System.Drawing.Point(247, 20);
		this.按钮_排除_十等于个.Name = "按钮_排除_十等于个";
		this.按钮_排除_十等于个.Size = new System.Drawing.Size(55, 28);
		this.按钮_排除_十等于个.TabIndex = 31;
		this.按钮_排除_十等于个.Text = "十=个";
		this.按钮_排除_十等于个.UseVisualStyleBackColor = false;
		// 
		// 按钮_排除_十大于个
		// 
		this.按钮_排除_十大于个.BackColor = System.Drawing.Color.Transparent;
		this.按钮_排除_十大于个.ForeColor = System.Drawing.Color.Black;
		this.按钮_排除_十大于个.Location = new System.Drawing.Point(192, 20);
		this.按钮_排除_十大于个.Name = "按钮_排除_十大于个";
		this.按钮_排除_十大于个.Size = new System.Drawing.Size(55, 28);
		this.按钮_排除_十大于个.TabIndex = 30;
		this.按钮_排除_十大于个.Text = "十>个";
		this.按钮_排除_十大于个.UseVisualStyleBackColor = false;
		// 
		// 按钮_排除_不连
		// 
		this.按钮_排除_不连.BackColor = System.Drawing.Color.Transparent;
		this.按钮_排除_不连.ForeColor = System.Drawing.Color.Black;
		this.按钮_排除_不连.Location = new System.Drawing.Point(61, 20);
		this.按钮_排除_不连.Name = "按钮_排除_不连";
		this.按钮_排除_不连.Size = new System.Drawing.Size(55, 28);
		this.按钮_排除_不连.TabIndex = 29;
		this.按钮_排除_不连.Text = "不连";
		this.按钮_排除_不连.UseVisualStyleBackColor = false;
		// 
		// 按钮_排除_连号
		// 
		this.按钮_排除_连号.BackColor = System.Drawing.Color.Transparent;
		this.按钮_排除_连号.ForeColor = System.Drawing.Color.Black;
		this.按钮_排除_连号.Location = new System.Drawing.Point(116, 20);
		this.按钮_排除_连号.Name = "按钮_排除_连号";
		this.按钮_排除_连号.Size = new System.Drawing.Size(55, 28);
		this.按钮_排除_连号.TabIndex = 28;
		this.按钮_排除_连号.Text = "连号";
		this.按钮_排除_连号.UseVisualStyleBackColor = false;
		// 
		// 按钮_排除_对子
		// 
		this.按钮_排除_对子.BackColor = System.Drawing.Color.Transparent;
		this.按钮_排除_对子.ForeColor = System.Drawing.Color.Black;
		this.按钮_排除_对子.Location = new System.Drawing.Point(6, 20);
		this.按钮_排除_对子.Name = "按钮_排除_对子";
		this.按钮_排除_对子.Size = new System.Drawing.Size(55, 28);
		this.按钮_排除_对子.TabIndex = 0;
		this.按钮_排除_对子.Text = "对子";
		this.按钮_排除_对子.UseVisualStyleBackColor = false;
		// 
		// 分组框_零一二路
		// 
		this.分组框_零一二路.Controls.Add(this.组件_零一二_全选清空);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_二二);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_二一);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_二零);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_一二);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_一一);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_一零);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_零二);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_零一);
		this.分组框_零一二路.Controls.Add(this.按钮_零一二_零零);
		this.分组框_零一二路.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_零一二路.Location = new System.Drawing.Point(5, 603);
		this.分组框_零一二路.Name = "分组框_零一二路";
		this.分组框_零一二路.Size = new System.Drawing.Size(432, 56);
		this.分组框_零一二路.TabIndex = 34;
		this.分组框_零一二路.TabStop = false;
		this.分组框_零一二路.Text = "【012路】";
		// 
		// 组件_零一二_全选清空
		// 
		this.组件_零一二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_零一二_全选清空.Location = new System.Drawing.Point(346, 22);
		this.组件_零一二_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_零一二_全选清空.Name = "组件_零一二_全选清空";
		this.组件_零一二_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_零一二_全选清空.TabIndex = 55;
		// 
		// 按钮_零一二_二二
		// 
		this.按钮_零一二_二二.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_二二.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_二二.Location = new System.Drawing.Point(246, 20);
		this.按钮_零一二_二二.Name = "按钮_零一二_二二";
		this.按钮_零一二_二二.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_二二.TabIndex = 8;
		this.按钮_零一二_二二.Text = "22";
		this.按钮_零一二_二二.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_二一
		// 
		this.按钮_零一二_二一.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_二一.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_二一.Location = new System.Drawing.Point(216, 20);
		this.按钮_零一二_二一.Name = "按钮_零一二_二一";
		this.按钮_零一二_二一.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_二一.TabIndex = 7;
		this.按钮_零一二_二一.Text = "21";
		this.按钮_零一二_二一.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_二零
		// 
		this.按钮_零一二_二零.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_二零.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_二零.Location = new System.Drawing.Point(186, 20);
		this.按钮_零一二_二零.Name = "按钮_零一二_二零";
		this.按钮_零一二_二零.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_二零.TabIndex = 6;
		this.按钮_零一二_二零.Text = "20";
		this.按钮_零一二_二零.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_一二
		// 
		this.按钮_零一二_一二.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_一二.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_一二.Location = new System.Drawing.Point(156, 20);
		this.按钮_零一二_一二.Name = "按钮_零一二_一二";
		this.按钮_零一二_一二.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_一二.TabIndex = 5;
		this.按钮_零一二_一二.Text = "12";
		this.按钮_零一二_一二.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_一一
		// 
		this.按钮_零一二_一一.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_一一.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_一一.Location = new System.Drawing.Point(126, 20);
		this.按钮_零一二_一一.Name = "按钮_零一二_一一";
		this.按钮_零一二_一一.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_一一.TabIndex = 4;
		this.按钮_零一二_一一.Text = "11";
		this.按钮_零一二_一一.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_一零
		// 
		this.按钮_零一二_一零.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_一零.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_一零.Location = new System.Drawing.Point(96, 20);
		this.按钮_零一二_一零.Name = "按钮_零一二_一零";
		this.按钮_零一二_一零.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_一零.TabIndex = 3;
		this.按钮_零一二_一零.Text = "10";
		this.按钮_零一二_一零.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_零二
		// 
		this.按钮_零一二_零二.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_零二.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_零二.Location = new System.Drawing.Point(66, 20);
		this.按钮_零一二_零二.Name = "按钮_零一二_零二";
		this.按钮_零一二_零二.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_零二.TabIndex = 2;
		this.按钮_零一二_零二.Text = "02";
		this.按钮_零一二_零二.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_零一
		// 
		this.按钮_零一二_零一.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_零一.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_零一.Location = new System.Drawing.Point(36, 20);
		this.按钮_零一二_零一.Name = "按钮_零一二_零一";
		this.按钮_零一二_零一.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_零一.TabIndex = 1;
		this.按钮_零一二_零一.Text = "01";
		this.按钮_零一二_零一.UseVisualStyleBackColor = false;
		// 
		// 按钮_零一二_零零
		// 
		this.按钮_零一二_零零.BackColor = System.Drawing.Color.Transparent;
		this.按钮_零一二_零零.ForeColor = System.Drawing.Color.Black;
		this.按钮_零一二_零零.Location = new System.Drawing.Point(6, 20);
		this.按钮_零一二_零零.Name = "按钮_零一二_零零";
		this.按钮_零一二_零零.Size = new System.Drawing.Size(30, 28);
		this.按钮_零一二_零零.TabIndex = 0;
		this.按钮_零一二_零零.Text = "00";
		this.按钮_零一二_零零.UseVisualStyleBackColor = false;
		// 
		// 分组框_杀形态
		// 
		this.分组框_杀形态.Controls.Add(this.组件_形态_全选清空);
		this.分组框_杀形态.Controls.Add(this.按钮_质合_合合);
		this.分组框_杀形态.Controls.Add(this.按钮_质合_合质);
		this.分组框_杀形态.Controls.Add(this.按钮_质合_质合);
		this.分组框_杀形态.Controls.Add(this.按钮_质合_质质);
		this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶偶);
		this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶奇);
		this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇偶);
		this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇奇);
		this.分组框_杀形态.Controls.Add(this.按钮_大小_小小);
		this.分组框_杀形态.Controls.Add(this.按钮_大小_小大);
		this.分组框_杀形态.Controls.Add(this.按钮_大小_大小);
		this.分组框_杀形态.Controls.Add(this.按钮_大小_大大);
		this.分组框_杀形态.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_杀形态.Location = new System.Drawing.Point(5, 514);
		this.分组框_杀形态.Name = "分组框_杀形态";
		this.分组框_杀形态.Size = new System.Drawing.Size(432, 83);
		this.分组框_杀形态.TabIndex = 33;
		this.分组框_杀形态.TabStop = false;
		this.分组框_杀形态.Text = "【杀形态】";
		// 
		// 组件_形态_全选清空
		// 
		this.组件_形态_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_形态_全选清空.Location = new System.Drawing.Point(346, 20);
		this.组件_形态_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_形态_全选清空.Name = "组件_形态_全选清空";
		this.组件_形态_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_形态_全选清空.TabIndex = 55;
		// 
		// 按钮_质合_合合
		// 
		this.按钮_质合_合合.BackColor = System.Drawing.Color.Transparent;
		this.按钮_质合_合合.ForeColor = System.Drawing.Color.Black;
		this.按钮_质合_合合.Location = new System.Drawing.Point(198, 48);
		this.按钮_质合_合合.Name = "按钮_质合_合合";
		this.按钮_质合_合合.Size = new System.Drawing.Size(40, 28);
		this.按钮_质合_合合.TabIndex = 50;
		this.按钮_质合_合合.Text = "合合";
		this.按钮_质合_合合.UseVisualStyleBackColor = false;
		// 
		// 按钮_质合_合质
		// 
		this.按钮_质合_合质.BackColor = System.Drawing.Color.Transparent;
		this.按钮_质合_合质.ForeColor = System.Drawing.Color.Black;
		this.按钮_质合_合质.Location = new System.Drawing.Point(238, 48);
		this.按钮_质合_合质.Name = "按钮_质合_合质";
		this.按钮_质合_合质.Size = new System.Drawing.Size(40, 28);
		this.按钮_质合_合质.TabIndex = 49;
		this.按钮_质合_合质.Text = "合质";
		this.按钮_质合_合质.UseVisualStyleBackColor = false;
		// 
		// 按钮_质合_质合
		// 
		this.按钮_质合_质合.BackColor = System.Drawing.Color.Transparent;
		this.按钮_质合_质合.ForeColor = System.Drawing.Color.Black;
		this.按钮_质合_质合.Location = new System.Drawing.Point(238, 20);
		this.按钮_质合_质合.Name = "按钮_质合_质合";
		this.按钮_质合_质合.Size = new System.Drawing.Size(40, 28);
		this.按钮_质合_质合.TabIndex = 48;
		this.按钮_质合_质合.Text = "质合";
		this.按钮_质合_质合.UseVisualStyleBackColor = false;
		// 
		// 按钮_质合_质质
		// 
		this.按钮_质合_质质.BackColor = System.Drawing.Color.Transparent;
		this.按钮_质合_质质.ForeColor = System.Drawing.Color.Black;
		this.按钮_质合_质质.Location = new System.Drawing.Point(198, 20);
		this.按钮_质合_质质.Name = "按钮_质合_质质";
		this.按钮_质合_质质.Size = new System.Drawing.Size(40, 28);
		this.按钮_质合_质质.TabIndex = 47;
		this.按钮_质合_质质.Text = "质质";
		this.按钮_质合_质质.UseVisualStyleBackColor = false;
		// 
		// 按钮_奇偶_偶偶
		// 
		this.按钮_奇偶_偶偶.BackColor = System.Drawing.Color.Transparent;
		this.按钮_奇偶_偶偶.ForeColor = System.Drawing.Color.Black;
		this.按钮_奇偶_偶偶.Location = new System.Drawing.Point(101, 48);
		this.按钮_奇偶_偶偶.Name = "按钮_奇偶_偶偶";
		this.按钮_奇偶_偶偶.Size = new System.Drawing.Size(40, 28);
		this.按钮_奇偶_偶偶.TabIndex = 46;
		this.按钮_奇偶_偶偶.Text = "偶偶";
		this.按钮_奇偶_偶偶.UseVisualStyleBackColor = false;
		// 
		// 按钮_奇偶_偶奇
		// 
		this.按钮_奇偶_偶奇.BackColor = System.Drawing.Color.Transparent;
		this.按钮_奇偶_偶奇.ForeColor = System.Drawing.Color.Black;
		this.按钮_奇偶_偶奇.Location = new System.Drawing.Point(141, 48);
		this.按钮_奇偶_偶奇.Name = "按钮_奇偶_偶奇";
		this.按钮_奇偶_偶奇.Size = new System.Drawing.Size(40, 28);
		this.按钮_奇偶_偶奇.TabIndex = 45;
		this.按钮_奇偶_偶奇.Text = "偶奇";
		this.按钮_奇偶_偶奇.UseVisualStyleBackColor = false;
		// 
		// 按钮_奇偶_奇偶
		// 
		this.按钮_奇偶_奇偶.BackColor = System.Drawing.Color.Transparent;
		this.按钮_奇偶_奇偶.ForeColor = System.Drawing.Color.Black;
		this.按钮_奇偶_奇偶.Location = new System.Drawing.Point(141, 20);
		this.按钮_奇偶_奇偶.Name = "按钮_奇偶_奇偶";
		this.按钮_奇偶_奇偶.Size = new System.Drawing.Size(40, 28);
		this.按钮_奇偶_奇偶.TabIndex = 44;
		this.按钮_奇偶_奇偶.Text = "奇偶";
		this.按钮_奇偶_奇偶.UseVisualStyleBackColor = false;
		// 
		// 按钮_奇偶_奇奇
		// 
		this.按钮_奇偶_奇奇.BackColor = System.Drawing.Color.Transparent;
		this.按钮_奇偶_奇奇.ForeColor = System.Drawing.Color.Black;
		this.按钮_奇偶_奇奇.Location = new System.Drawing.Point(101, 20);
		this.按钮_奇偶_奇奇.Name = "按钮_奇偶_奇奇";
		this.按钮_奇偶_奇奇.Size = new System.Drawing.Size(40, 28);
		this.按钮_奇偶_奇奇.TabIndex = 43;
		this.按钮_奇偶_奇奇.Text = "奇奇";
		this.按钮_奇偶_奇奇.UseVisualStyleBackColor = false;
		// 
		// 按钮_大小_小小
		// 
		this.按钮_大小_小小.BackColor = System.Drawing.Color.Transparent;
		this.按钮_大小_小小.ForeColor = System.Drawing.Color.Black;
		this.按钮_大小_小小.Location = new System.Drawing.Point(6, 48);
		this.按钮_大小_小小.Name = "按钮_大小_小小";
		this.按钮_大小_小小.Size = new System.Drawing.Size(40, 28);
		this.按钮_大小_小小.TabIndex = 42;
		this.按钮_大小_小小.Text = "小小";
		this.按钮_大小_小小.UseVisualStyleBackColor = false;
		// 
		// 按钮_大小_小大
		// 
		this.按钮_大小_小大.BackColor = System.Drawing.Color.Transparent;
		this.按钮_大小_小大.ForeColor = System.Drawing.Color.Black;
		this.按钮_大小_小大.Location = new System.Drawing.Point(46, 48);
		this.按钮_大小_小大.Name = "按钮_大小_小大";
		this.按钮_大小_小大.Size = new System.Drawing.Size(40, 28);
		this.按钮_大小_小大.TabIndex = 41;
		this.按钮_大小_小大.Text = "小大";
		this.按钮_大小_小大.UseVisualStyleBackColor = false;
		// 
		// 按钮_大小_大小
		// 
		this.按钮_大小_大小.BackColor = System.Drawing.Color.Transparent;
		this.按钮_大小_大小.ForeColor = System.Drawing.Color.Black;
		this.按钮_大小_大小.Location = new System.Drawing.Point(46, 20);
		this.按钮_大小_大小.Name = "按钮_大小_大小";
		this.按钮_大小_大小.Size = new System.Drawing.Size(40, 28);
		this.按钮_大小_大小.TabIndex = 40;
		this.按钮_大小_大小.Text = "大小";
		this.按钮_大小_大小.UseVisualStyleBackColor = false;
		// 
		// 按钮_大小_大大
		// 
		this.按钮_大小_大大.BackColor = System.Drawing.Color.Transparent;
		this.按钮_大小_大大.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.按钮_大小_大大.ForeColor = System.Drawing.Color.Black;
		this.按钮_大小_大大.Location = new System.Drawing.Point(6, 20);
		this.按钮_大小_大大.Name = "按钮_大小_大大";
		this.按钮_大小_大大.Size = new System.Drawing.Size(40, 28);
		this.按钮_大小_大大.TabIndex = 0;
		this.按钮_大小_大大.Text = "大大";
		this.按钮_大小_大大.UseVisualStyleBackColor = false;
		// 
		// 分组框_杀定位
		// 
		this.分组框_杀定位.Controls.Add(this.组件_定位个位_全选清空);
		this.分组框_杀定位.Controls.Add(this.组件_定位十位_全选清空);
		this.分组框_杀定位.Controls.Add(this.组件_定位个位);
		this.分组框_杀定位.Controls.Add(this.组件_定位十位);
		this.分组框_杀定位.Controls.Add(this.标签_定位_个位);
		this.分组框_杀定位.Controls.Add(this.标签_定位_十位);
		this.分组框_杀定位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_杀定位.Location = new System.Drawing.Point(5, 125);
		this.分组框_杀定位.Name = "分组框_杀定位";
		this.分组框_杀定位.Size = new System.Drawing.Size(432, 82);
		this.分组框_杀定位.TabIndex = 32;
		this.分组框_杀定位.TabStop = false;
		this.分组框_杀定位.Text = "【杀定位】";
		// 
		// 组件_定位个位_全选清空
		// 
		this.组件_定位个位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_定位个位_全选清空.Location = new System.Drawing.Point(346, 48);
		this.组件_定位个位_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_定位个位_全选清空.Name = "组件_定位个位_全选清空";
		this.组件_定位个位_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_定位个位_全选清空.TabIndex = 53;
		// 
		// 组件_定位十位_全选清空
		// 
		this.组件_定位十位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_定位十位_全选清空.Location = new System.Drawing.Point(346, 20);
		this.组件_定位十位_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_定位十位_全选清空.Name = "组件_定位十位_全选清空";
		this.组件_定位十位_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_定位十位_全选清空.TabIndex = 52;
		// 
		// 组件_定位个位
		// 
		this.组件_定位个位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_定位个位.Location = new System.Drawing.Point(48, 48);
		this.组件_定位个位.Margin = new System.Windows.Forms.Padding(4);
		this.组件_定位个位.Name = "组件_定位个位";
		this.组件_定位个位.Size = new System.Drawing.Size(260, 28);
		this.组件_定位个位.TabIndex = 50;
		// 
		// 组件_定位十位
		// 
		this.组件_定位十位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_定位十位.Location = new System.Drawing.Point(48, 20);
		this.组件_定位十位.Margin = new System.Windows.Forms.Padding(4);
		this.组件_定位十位.Name = "组件_定位十位";
		this.组件_定位十位.Size = new System.Drawing.Size(260, 28);
		this.组件_定位十位.TabIndex = 49;
		// 
		// 标签_定位_个位
		// 
		this.标签_定位_个位.AutoSize = true;
		this.标签_定位_个位.Location = new System.Drawing.Point(12, 54);
		this.标签_定位_个位.Name = "标签_定位_个位";
		this.标签_定位_个位.Size = new System.Drawing.Size(32, 17);
		this.标签_定位_个位.TabIndex = 41;
		this.标签_定位_个位.Text = "个位";
		// 
		// 标签_定位_十位
		// 
		this.标签_定位_十位.AutoSize = true;
		this.标签_定位_十位.Location = new System.Drawing.Point(12, 26);
		this.标签_定位_十位.Name = "标签_定位_十位";
		this.标签_定位_十位.Size = new System.Drawing.Size(32, 17);
		this.标签_定位_十位.TabIndex = 40;
		this.标签_定位_十位.Text = "十位";
		// 
		// 分组框_杀复式
		// 
		this.分组框_杀复式.Controls.Add(this.组件_复式个位_全选清空);
		this.分组框_杀复式.Controls.Add(this.组件_复式十位_全选清空);
		this.分组框_杀复式.Controls.Add(this.组件_复式个位);
		this.分组框_杀复式.Controls.Add(this.组件_复式十位);
		this.分组框_杀复式.Controls.Add(this.标签_杀复式_个位);
		this.分组框_杀复式.Controls.Add(this.标签_杀复式_十位);
		this.分组框_杀复式.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_杀复式.Location = new System.Drawing.Point(5, 213);
		this.分组框_杀复式.Name = "分组框_杀复式";
		this.分组框_杀复式.Size = new System.Drawing.Size(432, 82);
		this.分组框_杀复式.TabIndex = 31;
		this.分组框_杀复式.TabStop = false;
		this.分组框_杀复式.Text = "【杀复式】";
		// 
		// 组件_复式个位_全选清空
		// 
		this.组件_复式个位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_复式个位_全选清空.Location = new System.Drawing.Point(346, 48);
		this.组件_复式个位_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_复式个位_全选清空.Name = "组件_复式个位_全选清空";
		this.组件_复式个位_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_复式个位_全选清空.TabIndex = 55;
		// 
		// 组件_复式十位_全选清空
		// 
		this.组件_复式十位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_复式十位_全选清空.Location = new System.Drawing.Point(346, 20);
		this.组件_复式十位_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_复式十位_全选清空.Name = "组件_复式十位_全选清空";
		this.组件_复式十位_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_复式十位_全选清空.TabIndex = 54;
		// 
		// 组件_复式个位
		// 
		this.组件_复式个位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_复式个位.Location = new System.Drawing.Point(48, 48);
		this.组件_复式个位.Margin = new System.Windows.Forms.Padding(4);
		this.组件_复式个位.Name = "组件_复式个位";
		this.组件_复式个位.Size = new System.Drawing.Size(260, 28);
		this.组件_复式个位.TabIndex = 52;
		// 
		// 组件_复式十位
		// 
		this.组件_复式十位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_复式十位.Location = new System.Drawing.Point(48, 20);
		this.组件_复式十位.Margin = new System.Windows.Forms.Padding(4);
		this.组件_复式十位.Name = "组件_复式十位";
		this.组件_复式十位.Size = new System.Drawing.Size(260, 28);
		this.组件_复式十位.TabIndex = 51;
		// 
		// 标签_杀复式_个位
		// 
		this.标签_杀复式_个位.AutoSize = true;
		this.标签_杀复式_个位.Location = new System.Drawing.Point(12, 54);
		this.标签_杀复式_个位.Name = "标签_杀复式_个位";
		this.标签_杀复式_个位.Size = new System.Drawing.Size(32, 17);
		this.标签_杀复式_个位.TabIndex = 41;
		this.标签_杀复式_个位.Text = "个位";
		// 
		// 标签_杀复式_十位
		// 
		this.标签_杀复式_十位.AutoSize = true;
		this.标签_杀复式_十位.Location = new System.Drawing.Point(12, 26);
		this.标签_杀复式_十位.Name = "标签_杀复式_十位";
		this.标签_杀复式_十位.Size = new System.Drawing.Size(32, 17);
		this.标签_杀复式_十位.TabIndex = 40;
		this.标签_杀复式_十位.Text = "十位";
		// 
		// 分组框_杀跨度
		// 
		this.分组框_杀跨度.Controls.Add(this.组件_跨度_全选清空);
		this.分组框_杀跨度.Controls.Add(this.组件_跨度);
		this.分组框_杀跨度.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_杀跨度.Location = new System.Drawing.Point(5, 390);
		this.分组框_杀跨度.Name = "分组框_杀跨度";
		this.分组框_杀跨度.Size = new System.Drawing.Size(432, 56);
		this.分组框_杀跨度.TabIndex = 30;
		this.分组框_杀跨度.TabStop = false;
		this.分组框_杀跨度.Text = "【杀跨度】";
		// 
		// 组件_跨度_全选清空
		// 
		this.组件_跨度_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_跨度_全选清空.Location = new System.Drawing.Point(346, 20);
		this.组件_跨度_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_跨度_全选清空.Name = "组件_跨度_全选清空";
		this.组件_跨度_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_跨度_全选清空.TabIndex = 55;
		// 
		// 组件_跨度
		// 
		this.组件_跨度.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_跨度.Location = new System.Drawing.Point(6, 20);
		this.组件_跨度.Margin = new System.Windows.Forms.Padding(4);
		this.组件_跨度.Name = "组件_跨度";
		this.组件_跨度.Size = new System.Drawing.Size(260, 28);
		this.组件_跨度.TabIndex = 53;
		// 
		// 分组框_杀和值
		// 
		this.分组框_杀和值.Controls.Add(this.组件_和值_全选清空);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十八);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十七);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十六);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十五);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十四);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十三);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十二);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十一);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_十);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_九);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_八);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_七);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_六);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_五);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_四);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_三);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_二);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_一);
		this.分组框_杀和值.Controls.Add(this.按钮_和值_零);
		this.分组框_杀和值.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_杀和值.Location = new System.Drawing.Point(5, 301);
		this.分组框_杀和值.Name = "分组框_杀和值";
		this.分组框_杀和值.Size = new System.Drawing.Size(432, 83);
		this.分组框_杀和值.TabIndex = 29;
		this.分组框_杀和值.TabStop = false;
		this.分组框_杀和值.Text = "【杀和值】";
		// 
		// 组件_和值_全选清空
		// 
		this.组件_和值_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_和值_全选清空.Location = new System.Drawing.Point(346, 20);
		this.组件_和值_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_和值_全选清空.Name = "组件_和值_全选清空";
		this.组件_和值_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_和值_全选清空.TabIndex = 55;
		// 
		// 按钮_和值_十八
		// 
		this.按钮_和值_十八.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十八.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十八.Location = new System.Drawing.Point(246, 48);
		this.按钮_和值_十八.Name = "按钮_和值_十八";
		this.按钮_和值_十八.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十八.TabIndex = 22;
		this.按钮_和值_十八.Text = "18";
		this.按钮_和值_十八.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十七
		// 
		this.按钮_和值_十七.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十七.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十七.Location = new System.Drawing.Point(216, 48);
		this.按钮_和值_十七.Name = "按钮_和值_十七";
		this.按钮_和值_十七.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十七.TabIndex = 21;
		this.按钮_和值_十七.Text = "17";
		this.按钮_和值_十七.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十六
		// 
		this.按钮_和值_十六.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十六.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十六.Location = new System.Drawing.Point(186, 48);
		this.按钮_和值_十六.Name = "按钮_和值_十六";
		this.按钮_和值_十六.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十六.TabIndex = 20;
		this.按钮_和值_十六.Text = "16";
		this.按钮_和值_十六.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十五
		// 
		this.按钮_和值_十五.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十五.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十五.Location = new System.Drawing.Point(156, 48);
		this.按钮_和值_十五.Name = "按钮_和值_十五";
		this.按钮_和值_十五.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十五.TabIndex = 19;
		this.按钮_和值_十五.Text = "15";
		this.按钮_和值_十五.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十四
		// 
		this.按钮_和值_十四.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十四.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十四.Location = new System.Drawing.Point(126, 48);
		this.按钮_和值_十四.Name = "按钮_和值_十四";
		this.按钮_和值_十四.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十四.TabIndex = 18;
		this.按钮_和值_十四.Text = "14";
		this.按钮_和值_十四.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十三
		// 
		this.按钮_和值_十三.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十三.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十三.Location = new System.Drawing.Point(96, 48);
		this.按钮_和值_十三.Name = "按钮_和值_十三";
		this.按钮_和值_十三.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十三.TabIndex = 17;
		this.按钮_和值_十三.Text = "13";
		this.按钮_和值_十三.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十二
		// 
		this.按钮_和值_十二.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十二.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十二.Location = new System.Drawing.Point(66, 48);
		this.按钮_和值_十二.Name = "按钮_和值_十二";
		this.按钮_和值_十二.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十二.TabIndex = 16;
		this.按钮_和值_十二.Text = "12";
		this.按钮_和值_十二.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十一
		// 
		this.按钮_和值_十一.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十一.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十一.Location = new System.Drawing.Point(36, 48);
		this.按钮_和值_十一.Name = "按钮_和值_十一";
		this.按钮_和值_十一.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十一.TabIndex = 15;
		this.按钮_和值_十一.Text = "11";
		this.按钮_和值_十一.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_十
		// 
		this.按钮_和值_十.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_十.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_十.Location = new System.Drawing.Point(6, 48);
		this.按钮_和值_十.Name = "按钮_和值_十";
		this.按钮_和值_十.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_十.TabIndex = 14;
		this.按钮_和值_十.Text = "10";
		this.按钮_和值_十.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_九
		// 
		this.按钮_和值_九.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_九.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_九.Location = new System.Drawing.Point(276, 20);
		this.按钮_和值_九.Name = "按钮_和值_九";
		this.按钮_和值_九.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_九.TabIndex = 9;
		this.按钮_和值_九.Text = "09";
		this.按钮_和值_九.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_八
		// 
		this.按钮_和值_八.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_八.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_八.Location = new System.Drawing.Point(246, 20);
		this.按钮_和值_八.Name = "按钮_和值_八";
		this.按钮_和值_八.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_八.TabIndex = 8;
		this.按钮_和值_八.Text = "08";
		this.按钮_和值_八.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_七
		// 
		this.按钮_和值_七.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_七.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_七.Location = new System.Drawing.Point(216, 20);
		this.按钮_和值_七.Name = "按钮_和值_七";
		this.按钮_和值_七.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_七.TabIndex = 7;
		this.按钮_和值_七.Text = "07";
		this.按钮_和值_七.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_六
		// 
		this.按钮_和值_六.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_六.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_六.Location = new System.Drawing.Point(186, 20);
		this.按钮_和值_六.Name = "按钮_和值_六";
		this.按钮_和值_六.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_六.TabIndex = 6;
		this.按钮_和值_六.Text = "06";
		this.按钮_和值_六.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_五
		// 
		this.按钮_和值_五.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_五.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_五.Location = new System.Drawing.Point(156, 20);
		this.按钮_和值_五.Name = "按钮_和值_五";
		this.按钮_和值_五.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_五.TabIndex = 5;
		this.按钮_和值_五.Text = "05";
		this.按钮_和值_五.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_四
		// 
		this.按钮_和值_四.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_四.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_四.Location = new System.Drawing.Point(126, 20);
		this.按钮_和值_四.Name = "按钮_和值_四";
		this.按钮_和值_四.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_四.TabIndex = 4;
		this.按钮_和值_四.Text = "04";
		this.按钮_和值_四.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_三
		// 
		this.按钮_和值_三.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_三.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_三.Location = new System.Drawing.Point(96, 20);
		this.按钮_和值_三.Name = "按钮_和值_三";
		this.按钮_和值_三.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_三.TabIndex = 3;
		this.按钮_和值_三.Text = "03";
		this.按钮_和值_三.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_二
		// 
		this.按钮_和值_二.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_二.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_二.Location = new System.Drawing.Point(66, 20);
		this.按钮_和值_二.Name = "按钮_和值_二";
		this.按钮_和值_二.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_二.TabIndex = 2;
		this.按钮_和值_二.Text = "02";
		this.按钮_和值_二.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_一
		// 
		this.按钮_和值_一.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_一.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_一.Location = new System.Drawing.Point(36, 20);
		this.按钮_和值_一.Name = "按钮_和值_一";
		this.按钮_和值_一.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_一.TabIndex = 1;
		this.按钮_和值_一.Text = "01";
		this.按钮_和值_一.UseVisualStyleBackColor = false;
		// 
		// 按钮_和值_零
		// 
		this.按钮_和值_零.BackColor = System.Drawing.Color.Transparent;
		this.按钮_和值_零.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.按钮_和值_零.ForeColor = System.Drawing.Color.Black;
		this.按钮_和值_零.Location = new System.Drawing.Point(6, 20);
		this.按钮_和值_零.Name = "按钮_和值_零";
		this.按钮_和值_零.Size = new System.Drawing.Size(30, 28);
		this.按钮_和值_零.TabIndex = 0;
		this.按钮_和值_零.Text = "00";
		this.按钮_和值_零.UseVisualStyleBackColor = false;
		// 
		// 分组框_胆码组
		// 
		this.分组框_胆码组.Controls.Add(this.组件_胆码行三_全选清空);
		this.分组框_胆码组.Controls.Add(this.组件_胆码行二_全选清空);
		this.分组框_胆码组.Controls.Add(this.组件_胆码行一_全选清空);
		this.分组框_胆码组.Controls.Add(this.组件_胆码行三);
		this.分组框_胆码组.Controls.Add(this.组件_胆码行二);
		this.分组框_胆码组.Controls.Add(this.组件_胆码行一);
		this.分组框_胆码组.Controls.Add(this.选择框_胆码_胆码计重);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现二次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现一次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现零次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现二次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现一次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现零次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现二次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现一次);
		this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现零次);
		this.分组框_胆码组.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.分组框_胆码组.Location = new System.Drawing.Point(5, 8);
		this.分组框_胆码组.Name = "分组框_胆码组";
		this.分组框_胆码组.Size = new System.Drawing.Size(432, 111);
		this.分组框_胆码组.TabIndex = 28;
		this.分组框_胆码组.TabStop = false;
		this.分组框_胆码组.Text = "【胆码组】";
		// 
		// 组件_胆码行三_全选清空
		// 
		this.组件_胆码行三_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_胆码行三_全选清空.Location = new System.Drawing.Point(271, 76);
		this.组件_胆码行三_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_胆码行三_全选清空.Name = "组件_胆码行三_全选清空";
		this.组件_胆码行三_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_胆码行三_全选清空.TabIndex = 51;
		// 
		// 组件_胆码行二_全选清空
		// 
		this.组件_胆码行二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_胆码行二_全选清空.Location = new System.Drawing.Point(271, 48);
		this.组件_胆码行二_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_胆码行二_全选清空.Name = "组件_胆码行二_全选清空";
		this.组件_胆码行二_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_胆码行二_全选清空.TabIndex = 50;
		// 
		// 组件_胆码行一_全选清空
		// 
		this.组件_胆码行一_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_胆码行一_全选清空.Location = new System.Drawing.Point(271, 20);
		this.组件_胆码行一_全选清空.Margin = new System.Windows.Forms.Padding(4);
		this.组件_胆码行一_全选清空.Name = "组件_胆码行一_全选清空";
		this.组件_胆码行一_全选清空.Size = new System.Drawing.Size(69, 28);
		this.组件_胆码行一_全选清空.TabIndex = 49;
		// 
		// 组件_胆码行三
		// 
		this.组件_胆码行三.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_胆码行三.Location = new System.Drawing.Point(6, 76);
		this.组件_胆码行三.Margin = new System.Windows.Forms.Padding(4);
		this.组件_胆码行三.Name = "组件_胆码行三";
		this.组件_胆码行三.Size = new System.Drawing.Size(260, 28);
		this.组件_胆码行三.TabIndex = 48;
		// 
		// 组件_胆码行二
		// 
		this.组件_胆码行二.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_胆码行二.Location = new System.Drawing.Point(6, 48);
		this.组件_胆码行二.Margin = new System.Windows.Forms.Padding(4);
		this.组件_胆码行二.Name = "组件_胆码行二";
		this.组件_胆码行二.Size = new System.Drawing.Size(260, 28);
		this.组件_胆码行二.TabIndex = 47;
		// 
		// 组件_胆码行一
		// 
		this.组件_胆码行一.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.组件_胆码行一.Location = new System.Drawing.Point(6, 20);
		this.组件_胆码行一.Margin = new System.Windows.Forms.Padding(4);
		this.组件_胆码行一.Name = "组件_胆码行一";
		this.组件_胆码行一.Size = new System.Drawing.Size(260, 28);
		this.组件_胆码行一.TabIndex = 46;
		// 
		// 选择框_胆码_胆码计重
		// 
		this.选择框_胆码_胆码计重.AutoSize = true;
		this.选择框_胆码_胆码计重.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.选择框_胆码_胆码计重.Location = new System.Drawing.Point(92, -1);
		this.选择框_胆码_胆码计重.Name = "选择框_胆码_胆码计重";
		this.选择框_胆码_胆码计重.Size = new System.Drawing.Size(75, 21);
		this.选择框_胆码_胆码计重.TabIndex = 42;
		this.选择框_胆码_胆码计重.Text = "胆码计重";
		this.选择框_胆码_胆码计重.UseVisualStyleBackColor = true;
		// 
		// 按钮_胆码行三_出现二次
		// 
		this.按钮_胆码行三_出现二次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行三_出现二次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行三_出现二次.Location = new System.Drawing.Point(398, 76);
		this.按钮_胆码行三_出现二次.Name = "按钮_胆码行三_出现二次";
		this.按钮_胆码行三_出现二次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行三_出现二次.TabIndex = 40;
		this.按钮_胆码行三_出现二次.Text = "2";
		this.按钮_胆码行三_出现二次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行三_出现一次
		// 
		this.按钮_胆码行三_出现一次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行三_出现一次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行三_出现一次.Location = new System.Drawing.Point(372, 76);
		this.按钮_胆码行三_出现一次.Name = "按钮_胆码行三_出现一次";
		this.按钮_胆码行三_出现一次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行三_出现一次.TabIndex = 39;
		this.按钮_胆码行三_出现一次.Text = "1";
		this.按钮_胆码行三_出现一次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行三_出现零次
		// 
		this.按钮_胆码行三_出现零次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行三_出现零次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行三_出现零次.Location = new System.Drawing.Point(346, 76);
		this.按钮_胆码行三_出现零次.Name = "按钮_胆码行三_出现零次";
		this.按钮_胆码行三_出现零次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行三_出现零次.TabIndex = 38;
		this.按钮_胆码行三_出现零次.Text = "0";
		this.按钮_胆码行三_出现零次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行二_出现二次
		// 
		this.按钮_胆码行二_出现二次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行二_出现二次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行二_出现二次.Location = new System.Drawing.Point(398, 48);
		this.按钮_胆码行二_出现二次.Name = "按钮_胆码行二_出现二次";
		this.按钮_胆码行二_出现二次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行二_出现二次.TabIndex = 26;
		this.按钮_胆码行二_出现二次.Text = "2";
		this.按钮_胆码行二_出现二次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行二_出现一次
		// 
		this.按钮_胆码行二_出现一次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行二_出现一次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行二_出现一次.Location = new System.Drawing.Point(372, 48);
		this.按钮_胆码行二_出现一次.Name = "按钮_胆码行二_出现一次";
		this.按钮_胆码行二_出现一次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行二_出现一次.TabIndex = 25;
		this.按钮_胆码行二_出现一次.Text = "1";
		this.按钮_胆码行二_出现一次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行二_出现零次
		// 
		this.按钮_胆码行二_出现零次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行二_出现零次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行二_出现零次.Location = new System.Drawing.Point(346, 48);
		this.按钮_胆码行二_出现零次.Name = "按钮_胆码行二_出现零次";
		this.按钮_胆码行二_出现零次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行二_出现零次.TabIndex = 24;
		this.按钮_胆码行二_出现零次.Text = "0";
		this.按钮_胆码行二_出现零次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行一_出现二次
		// 
		this.按钮_胆码行一_出现二次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行一_出现二次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行一_出现二次.Location = new System.Drawing.Point(398, 20);
		this.按钮_胆码行一_出现二次.Name = "按钮_胆码行一_出现二次";
		this.按钮_胆码行一_出现二次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行一_出现二次.TabIndex = 12;
		this.按钮_胆码行一_出现二次.Text = "2";
		this.按钮_胆码行一_出现二次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行一_出现一次
		// 
		this.按钮_胆码行一_出现一次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行一_出现一次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行一_出现一次.Location = new System.Drawing.Point(372, 20);
		this.按钮_胆码行一_出现一次.Name = "按钮_胆码行一_出现一次";
		this.按钮_胆码行一_出现一次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行一_出现一次.TabIndex = 11;
		this.按钮_胆码行一_出现一次.Text = "1";
		this.按钮_胆码行一_出现一次.UseVisualStyleBackColor = false;
		// 
		// 按钮_胆码行一_出现零次
		// 
		this.按钮_胆码行一_出现零次.BackColor = System.Drawing.Color.Transparent;
		this.按钮_胆码行一_出现零次.ForeColor = System.Drawing.Color.Black;
		this.按钮_胆码行一_出现零次.Location = new System.Drawing.Point(346, 20);
		this.按钮_胆码行一_出现零次.Name = "按钮_胆码行一_出现零次";
		this.按钮_胆码行一_出现零次.Size = new System.Drawing.Size(26, 28);
		this.按钮_胆码行一_出现零次.TabIndex = 10;
		this.按钮_胆码行一_出现零次.Text = "0";
		this.按钮_胆码行一_出现零次.UseVisualStyleBackColor = false;
		// 
		// 编辑框_缩水结果
		// 
		this.编辑框_缩水结果.AllowDrop = true;
		this.编辑框_缩水结果.BackColor = System.Drawing.Color.White;
		this.编辑框_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
		this.编辑框_缩水结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.编辑框_缩水结果.Location = new System.Drawing.Point(0, 0);
		this.编辑框_缩水结果.Name = "编辑框_缩水结果";
		this.编辑框_缩水结果.ReadOnly = true;
		this.编辑框_缩水结果.Size = new System.Drawing.Size(184, 138);
		this.编辑框_缩水结果.TabIndex = 101;
		this.编辑框_缩水结果.Text = "";
		// 
		// 面板_左边
		// 
		this.面板_左边.Controls.Add(this.分组框_零一二路);
		this.面板_左边.Controls.Add(this.分组框_杀形态);
		this.面板_左边.Controls.Add(this.分组框_杀特殊);
		this.面板_左边.Controls.Add(this.分组框_杀跨度);
		this.面板_左边.Controls.Add(this.分组框_杀和值);
		this.面板_左边.Controls.Add(this.分组框_杀复式);
		this.面板_左边.Controls.Add(this.分组框_杀定位);
		this.面板_左边.Controls.Add(this.分组框_胆码组);
		this.面板_左边.Dock = System.Windows.Forms.DockStyle.Left;
		this.面板_左边.Location = new System.Drawing.Point(0, 0);
		this.面板_左边.Name = "面板_左边";
		this.面板_左边.Size = new System.Drawing.Size(442, 665);
		this.面板_左边.TabIndex = 102;
		// 
		// 面板_右边
		// 
		this.面板_右边.Controls.Add(this.面板_结果);
		this.面板_右边.Controls.Add(this.面板_控制);
		this.面板_右边.Controls.Add(this.面板_占位_底部);
		this.面板_右边.Controls.Add(this.面板_占位_顶部);
		this.面板_右边.Dock = System.Windows.Forms.DockStyle.Fill;
		this.面板_右边.Location = new System.Drawing.Point(442, 0);
		this.面板_右边.Name = "面板_右边";
		this.面板_右边.Size = new System.Drawing.Size(184, 665);
		this.面板_右边.TabIndex = 103;
		// 
		// 面板_结果
		// 
		this.面板_结果.Controls.Add(this.编辑框_缩水结果);
		this.面板_结果.Dock = System.Windows.Forms.DockStyle.Fill;
		this.面板_结果.Location = new System.Drawing.Point(0, 521);
		this.面板_结果.Name = "面板_结果";
		this.面板_结果.Size = new System.Drawing.Size(184, 138);
		this.面板_结果.TabIndex = 105;
		// 
		// 面板_控制
		// 
		this.面板_控制.Controls.Add(this.组件_缩水控制);
		this.面板_控制.Dock = System.Windows.Forms.DockStyle.Top;
		this.面板_控制.Location = new System.Drawing.Point(0, 15);
		this.面板_控制.Name = "面板_控制";
		this.面板_控制.Size = new System.Drawing.Size(184, 506);
		this.面板_控制.TabIndex = 104;
		// 
		// 组件_缩水控制
		// 
		this.组件_缩水控制.Dock = System.Windows.Forms.DockStyle.Fill;
		this.组件_缩水控制.Location = new System.Drawing.Point(0, 0);
		this.组件_缩水控制.Margin = new System.Windows.Forms.Padding(4);
		this.组件_缩水控制.Name = "组件_缩水控制";
		this.组件_缩水控制.Size = new System.Drawing.Size(184, 506);
		this.组件_缩水控制.TabIndex = 2;
		this.组件_缩水控制.垃圾号码 = "";
		this.组件_缩水控制.大底号码 = "";
		this.组件_缩水控制.缓存标记 = "MD5Flag";
		// 
		// 面板_占位_底部
		// 
		this.面板_占位_底部.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.面板_占位_底部.Location = new System.Drawing.Point(0, 659);
		this.面板_占位_底部.Name = "面板_占位_底部";
		this.面板_占位_底部.Size = new System.Drawing.Size(184, 6);
		this.面板_占位_底部.TabIndex = 4;
		// 
		// 面板_占位_顶部
		// 
		this.面板_占位_顶部.Dock = System.Windows.Forms.DockStyle.Top;
		this.面板_占位_顶部.Location = new System.Drawing.Point(0, 0);
		this.面板_占位_顶部.Name = "面板_占位_顶部";
		this.面板_占位_顶部.Size = new System.Drawing.Size(184, 15);
		this.面板_占位_顶部.TabIndex = 3;
		// 
		// 窗口_二星缩水_SSC
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(626, 665);
		this.Controls.Add(this.面板_右边);
		this.Controls.Add(this.面板_左边);
		this.Name = "窗口_二星缩水_SSC";
		this.Text = "SSC 二星缩水";
		this.Shown += new System.EventHandler(this.窗口_二星缩水_Shown);
		this.分组框_杀特殊.ResumeLayout(false);
		this.分组框_零一二路.ResumeLayout(false);
		this.分组框_杀形态.ResumeLayout(false);
		this.分组框_杀定位.ResumeLayout(false);
		this.分组框_杀定位.PerformLayout();
		this.分组框_杀复式.ResumeLayout(false);
		this.分组框_杀复式.PerformLayout();
		this.分组框_杀跨度.ResumeLayout(false);
		this.分组框_杀和值.ResumeLayout(false);
		this.分组框_胆码组.ResumeLayout(false);
		this.分组框_胆码组.PerformLayout();
		this.面板_左边.ResumeLayout(false);
		this.面板_右边.ResumeLayout(false);
		this.面板_结果.ResumeLayout(false);
		this.面板_控制.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	private System.Windows.Forms.GroupBox 分组框_杀特殊;
	private System.Windows.Forms.Button 按钮_排除_十小于个;
	private System.Windows.Forms.Button 按钮_排除_十等于个;
	private System.Windows.Forms.Button 按钮_排除_十大于个;
	private System.Windows.Forms.Button 按钮_排除_不连;
	private System.Windows.Forms.Button 按钮_排除_连号;
	private System.Windows.Forms.Button 按钮_排除_对子;
	private System.Windows.Forms.GroupBox 分组框_零一二路;
	private System.Windows.Forms.Button 按钮_零一二_二二;
	private System.Windows.Forms.Button 按钮_零一二_二一;
	private System.Windows.Forms.Button 按钮_零一二_二零;
	private System.Windows.Forms.Button 按钮_零一二_一二;
	private System.Windows.Forms.Button 按钮_零一二_一一;
	private System.Windows.Forms.Button 按钮_零一二_一零;
	private System.Windows.Forms.Button 按钮_零一二_零二;
	private System.Windows.Forms.Button 按钮_零一二_零一;
	private System.Windows.Forms.Button 按钮_零一二_零零;
	private System.Windows.Forms.GroupBox 分组框_杀形态;
	private System.Windows.Forms.Button 按钮_质合_合合;
	private System.Windows.Forms.Button 按钮_质合_合质;
	private System.Windows.Forms.Button 按钮_质合_质合;
	private System.Windows.Forms.Button 按钮_质合_质质;
	private System.Windows.Forms.Button 按钮_奇偶_偶偶;
	private System.Windows.Forms.Button 按钮_奇偶_偶奇;
	private System.Windows.Forms.Button 按钮_奇偶_奇偶;
	private System.Windows.Forms.Button 按钮_奇偶_奇奇;
	private System.Windows.Forms.Button 按钮_大小_小小;
	private System.Windows.Forms.Button 按钮_大小_小大;
	private System.Windows.Forms.Button 按钮_大小_大小;
	private System.Windows.Forms.Button 按钮_大小_大大;
	private System.Windows.Forms.GroupBox 分组框_杀定位;
	private System.Windows.Forms.Label 标签_定位_个位;
	private System.Windows.Forms.Label 标签_定位_十位;
	private System.Windows.Forms.GroupBox 分组框_杀复式;
	private System.Windows.Forms.Label 标签_杀复式_个位;
	private System.Windows.Forms.Label 标签_杀复式_十位;
	private System.Windows.Forms.GroupBox 分组框_杀跨度;
	private System.Windows.Forms.GroupBox 分组框_杀和值;
	private System.Windows.Forms.Button 按钮_和值_十八;
	private System.Windows.Forms.Button 按钮_和值_十七;
	private System.Windows.Forms.Button 按钮_和值_十六;
	private System.Windows.Forms.Button 按钮_和值_十五;
	private System.Windows.Forms.Button 按钮_和值_十四;
	private System.Windows.Forms.Button 按钮_和值_十三;
	private System.Windows.Forms.Button 按钮_和值_十二;
	private System.Windows.Forms.Button 按钮_和值_十一;
	private System.Windows.Forms.Button 按钮_和值_十;
	private System.Windows.Forms.Button 按钮_和值_九;
	private System.Windows.Forms.Button 按钮_和值_八;
	private System.Windows.Forms.Button 按钮_和值_七;
	private System.Windows.Forms.Button 按钮_和值_六;
	private System.Windows.Forms.Button 按钮_和值_五;
	private System.Windows.Forms.Button 按钮_和值_四;
	private System.Windows.Forms.Button 按钮_和值_三;
	private System.Windows.Forms.Button 按钮_和值_二;
	private System.Windows.Forms.Button 按钮_和值_一;
	private System.Windows.Forms.Button 按钮_和值_零;
	private System.Windows.Forms.GroupBox 分组框_胆码组;
	private System.Windows.Forms.CheckBox 选择框_胆码_胆码计重;
	private System.Windows.Forms.Button 按钮_胆码行三_出现二次;
	private System.Windows.Forms.Button 按钮_胆码行三_出现一次;
	private System.Windows.Forms.Button 按钮_胆码行三_出现零次;
	private System.Windows.Forms.Button 按钮_胆码行二_出现二次;
	private System.Windows.Forms.Button 按钮_胆码行二_出现一次;
	private System.Windows.Forms.Button 按钮_胆码行二_出现零次;
	private System.Windows.Forms.Button 按钮_胆码行一_出现二次;
	private System.Windows.Forms.Button 按钮_胆码行一_出现一次;
	private System.Windows.Forms.Button 按钮_胆码行一_出现零次;
	private Belvato.Core.组件_十个数字_从零开始 组件_胆码行二;
	private Belvato.Core.组件_十个数字_从零开始 组件_胆码行一;
	private Belvato.Core.组件_十个数字_从零开始 组件_胆码行三;
	private Belvato.Core.组件_十个数字_从零开始 组件_定位个位;
	private Belvato.Core.组件_十个数字_从零开始 组件_定位十位;
	private Belvato.Core.组件_十个数字_从零开始 组件_复式个位;
	private Belvato.Core.组件_十个数字_从零开始 组件_复式十位;
	private Belvato.Core.组件_十个数字_从零开始 组件_跨度;
	private Belvato.Core.组件_全清左右 组件_胆码行一_全选清空;
	private Belvato.Core.组件_全清左右 组件_胆码行三_全选清空;
	private Belvato.Core.组件_全清左右 组件_胆码行二_全选清空;
	private Belvato.Core.组件_全清左右 组件_定位个位_全选清空;
	private Belvato.Core.组件_全清左右 组件_定位十位_全选清空;
	private Belvato.Core.组件_全清左右 组件_复式个位_全选清空;
	private Belvato.Core.组件_全清左右 组件_复式十位_全选清空;
	private Belvato.Core.组件_全清左右 组件_跨度_全选清空;
	private Belvato.Core.组件_全清左右 组件_和值_全选清空;
	private Belvato.Core.组件_全清左右 组件_零一二_全选清空;
	private Belvato.Core.组件_全清左右 组件_形态_全选清空;
	private System.Windows.Forms.Button 按钮_清空_杀特殊;
	private Belvato.Core.RichTextBoxEX 编辑框_缩水结果;
	private System.Windows.Forms.Panel 面板_左边;
	private System.Windows.Forms.Panel 面板_右边;
	private System.Windows.Forms.Panel 面板_结果;
	private System.Windows.Forms.Panel 面板_控制;
	private 组件_缩水控制 组件_缩水控制;
	private System.Windows.Forms.Panel 面板_占位_底部;
	private System.Windows.Forms.Panel 面板_占位_顶部;
}
}

using Belvato.Common;
using Belvato.Core;
using Belvato.Core.Base;
using Belvato.Short;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Belvato.Alone
{
public partial class 窗口_二星缩水_SSC : Form
{
	/// <summary>
	/// 构造
	/// </summary>
	public 窗口_二星缩水_SSC()
	{
		//初始化组件
		InitializeComponent();

		//设置窗口最小尺寸
		this.MinimumSize = new System.Drawing.Size(面板_左边.Width + 面板_右边.Width + 16, 面板_左边.Height + 38);

		//组件绑定 
		组件_换背景色_绑定事件();
		按钮_全选清空_绑定事件();
		按钮_鼠标左键_点击换色();

		//初始化缩水组件
		this.组件_缩水控制.容错(15);
		this.组件_缩水控制.匹配(号码星级.二星, 彩种父类.时时彩);

		//绑定按钮被点击--缩水事件
		this.组件_缩水控制.开始缩水事件 += 按钮_缩水_被点击;
		//绑定按钮被点击--清空条件事件
		this.组件_缩水控制.清空条件事件 += 按钮_清空条件_被点击;
		//缩水结果通知
		this.组件_缩水控制.缩水结果通知 += ((string 结果) => { this.编辑框_缩水结果.Text = 结果; });
	}


	/// <summary>
	/// 缩水操作对象
	/// </summary>
	private 二星缩水_SSC 缩水操作 { get; set; }
	private void 窗口_二星缩水_Shown(object sender, EventArgs e)
	{
		//禁止缩水按钮
		this.组件_缩水控制.禁止缩水 = true;
		//初始化缩水对象 
		任务.开始任务(() => {
			缩水操作 = new 二星缩水_SSC();
			this.组件_缩水控制.禁止缩水 = false;
		}, false);
	}
	/// <summary>
	/// 组件绑定
	/// </summary>
	private void 组件_换背景色_绑定事件()
	{
		组件_胆码行一.保留绑定();
		组件_胆码行二.保留绑定();
		组件_胆码行三.保留绑定();
		 
		组件_定位十位.杀号绑定();
		组件_定位个位.杀号绑定();
		
		组件_复式十位.杀号绑定();
		组件_复式个位.杀号绑定();
	
		组件_跨度.杀号绑定();
	}
	/// <summary>
	/// 按钮全选，按钮清空绑定
	/// </summary>
	private void 按钮_全选清空_绑定事件()
	{
		//胆码栏
		组件_胆码行一_全选清空.全选事件 += (() => { 组件_胆码行一.全选(); 胆码_全或清按钮_被点击("一", true); });
		组件_胆码行一_全选清空.清空事件 += (() => { 组件_胆码行一.清空(); 胆码_全或清按钮_被点击("一", false); });

		组件_胆码行二_全选清空.全选事件 += (() => { 组件_胆码行二.全选(); 胆码_全或清按钮_被点击("二", true); });
		组件_胆码行二_全选清空.清空事件 += (() => { 组件_胆码行二.清空(); 胆码_全或清按钮_被点击("二", false); });

		组件_胆码行三_全选清空.全选事件 += (() => { 组件_胆码行三.全选(); 胆码_全或清按钮_被点击("三", true); });
		组件_胆码行三_全选清空.清空事件 += (() => { 组件_胆码行三.清空(); 胆码_全或清按钮_被点击("三", false); });

		//定位
		组件_定位十位_全选清空.全选事件 += (() => { 组件_定位十位.全选(); });
		组件_定位十位_全选清空.清空事件 += (() => { 组件_定位十位.清空(); });

		组件_定位个位_全选清空.全选事件 += (() => { 组件_定位个位.全选(); });
		组件_定位个位_全选清空.清空事件 += (() => { 组件_定位个位.清空(); });

		//复式
		组件_复式十位_全选清空.全选事件 += (() => { 组件_复式十位.全选(); });
		组件_复式十位_全选清空.清空事件 += (() => { 组件_复式十位.清空(); });

		组件_复式个位_全选清空.全选事件 += (() => { 组件_复式个位.全选(); });
		组件_复式个位_全选清空.清空事件 += (() => { 组件_复式个位.清空(); });

		//和值
		组件_和值_全选清空.全选事件 += (() => { new 按钮换色(this.和值按钮_按钮数组()).设置选中(); });
		组件_和值_全选清空.清空事件 += (() => { new 按钮换色(this.和值按钮_按钮数组()).取消选中(); });

		组件_跨度_全选清空.全选事件 += (() => { 组件_跨度.全选(); });
		组件_跨度_全选清空.清空事件 += (() => { 组件_跨度.清空(); });

		//形态
		组件_形态_全选清空.全选事件 += (() => { 形态_全或清按钮_被点击(true); });
		组件_形态_全选清空.清空事件 += (() => { 形态_全或清按钮_被点击(false); });

		//012路
		组件_零一二_全选清空.全选事件 += (() => { new 按钮换色(this.零一二按钮_按钮数组()).设置选中(); });
		组件_零一二_全选清空.清空事件 += (() => { new 按钮换色(this.零一二按钮_按钮数组()).取消选中(); });
	}
	/// <summary>
	/// 鼠标左键点击换色
	/// </summary>
	private void 按钮_鼠标左键_点击换色()
	{
		//胆码
		按钮换色.注册按钮(按钮_胆码行一_出现零次, 按钮换色.保留颜色);
		按钮换色.注册按钮(按钮_胆码行一_出现一次, 按钮换色.保留颜色);
		按钮换色.注册按钮(按钮_胆码行一_出现二次, 按钮换色.保留颜色);

		按钮换色.注册按钮(按钮_胆码行二_出现零次, 按钮换色.保留颜色);
		按钮换色.注册按钮(按钮_胆码行二_出现一次, 按钮换色.保留颜色);
		按钮换色.注册按钮(按钮_胆码行二_出现二次, 按钮换色.保留颜色);

		按钮换色.注册按钮(按钮_胆码行三_出现零次, 按钮换色.保留颜色);
		按钮换色.注册按钮(按钮_胆码行三_出现一次, 按钮换色.保留颜色);
		按钮换色.注册按钮(按钮_胆码行三_出现二次, 按钮换色.保留颜色);

		//和值
		var list = 和值按钮_按钮数组();
		for (int i = 0; i < list.Count; i++)
		{
			按钮换色.注册按钮(list[i]);
		}

		//排除
		list = 排除按钮_按钮数组();
		for (int i = 0; i < list.Count; i++)
		{
			按钮换色.注册按钮(list[i]);
		}

		//大小
		list = 大小按钮_按钮数组();
		for (int i = 0; i < list.Count; i++)
		{
			按钮换色.注册按钮(list[i]);
		}

		//奇偶
		list = 奇偶按钮_按钮数组();
		for (int i = 0; i < list.Count; i++)
		{
			按钮换色.注册按钮(list[i]);
		}

		//质合
		list = 质合按钮_按钮数组();
		for (int i = 0; i < list.Count; i++)
		{
			按钮换色.注册按钮(list[i]);
		}
		 
		//012路
		list = 零一二按钮_按钮数组();
		for (int i = 0; i < list.Count; i++)
		{
			按钮换色.注册按钮(list[i]);
		}
	}
	/// <summary>
	/// 胆码--全/清按钮_被点击
	/// </summary>
	/// <param name="所在行数"></param>
	/// <param name="全部选中"></param>
	private void 胆码_全或清按钮_被点击(string 所在行数, Boolean 全部选中)
	{
		按钮换色 Class按钮换色 = new 按钮换色(2).置背景色(按钮换色.保留颜色);
		if (所在行数 == "一")
		{
			new 按钮换色(按钮_胆码行一_出现零次).取消选中();
			Class按钮换色.添加按钮(按钮_胆码行一_出现一次);
			Class按钮换色.添加按钮(按钮_胆码行一_出现二次);
		}
		else if (所在行数 == "二")
		{
			new 按钮换色(按钮_胆码行二_出现零次).取消选中();
			Class按钮换色.添加按钮(按钮_胆码行二_出现一次);
			Class按钮换色.添加按钮(按钮_胆码行二_出现二次);
		}
		else
		{
			new 按钮换色(按钮_胆码行三_出现零次).取消选中();
			Class按钮换色.添加按钮(按钮_胆码行三_出现一次);
			Class按钮换色.添加按钮(按钮_胆码行三_出现二次);
		}

		if (全部选中)
		{
			Class按钮换色.设置选中();
		}
		else
		{
			Class按钮换色.取消选中();
		}
	}
	/// <summary>
	/// 形态--全/清按钮_被点击
	/// </summary>
	/// <param name="全部选中"></param>
	private void 形态_全或清按钮_被点击(Boolean 全部选中)
	{
		if (全部选中)
		{
			new 按钮换色(this.大小按钮_按钮数组()).设置选中();
			new 按钮换色(this.奇偶按钮_按钮数组()).设置选中();
			new 按钮换色(this.质合按钮_按钮数组()).设置选中();
		}
		else
		{
			new 按钮换色(this.大小按钮_按钮数组()).取消选中();
			new 按钮换色(this.奇偶按钮_按钮数组()).取消选中();
			new 按钮换色(this.质合按钮_按钮数组()).取消选中();
		}
	}
	/// <summary>
	/// 获取和值按钮数组
	/// </summary>
	/// <returns></returns>
	private List<Button> 和值按钮_按钮数组()
	{
		List<Button> List_Button = new List<Button>(19)
			{
				this.按钮_和值_零,
				this.按钮_和值_一,
				this.按钮_和值_二,
				this.按钮_和值_三,
				this.按钮_和值_四,
				this.按钮_和值_五,
				this.按钮_和值_六,
				this.按钮_和值_七,
				this.按钮_和值_八,
				this.按钮_和值_九,
				this.按钮_和值_十,
				this.按钮_和值_十一,
				this.按钮_和值_十二,
				this.按钮_和值_十三,
				this.按钮_和值_十四,
				this.按钮_和值_十五,
				this.按钮_和值_十六,
				this.按钮_和值_十七,
				this.按钮_和值_十八,
			};
		return List_Button;
	}
	/// <summary>
	/// 获取排除按钮数组
	/// </summary>
	/// <returns></returns>
	private List<Button> 排除按钮_按钮数组()
	{
		List<Button> List_Button = new List<Button>(6)
			{
				this.按钮_排除_对子,
				this.按钮_排除_连号,
				this.按钮_排除_不连,
				this.按钮_排除_十大于个,
				this.按钮_排除_十等于个,
				this.按钮_排除_十小于个,
			};
		return List_Button;
	}
	/// <summary>
	/// 获取大小按钮数组
	/// </summary>
	/// <returns></returns>
	private List<Button> 大小按钮_按钮数组()
	{
		List<Button> List_Button = new List<Button>(4)
			{
				this.按钮_大小_大大,
				this.按钮_大小_大小,
				this.按钮_大小_小小,
				this.按钮_大小_小大,
			};
		return List_Button;
	}
	/// <summary>
	/// 获取奇偶按钮数组
	/// </summary>
	/// <returns></returns>
	private List<Button> 奇偶按钮_按钮数组()
	{
		List<Button> List_Button = new List<Button>(4)
			{
				this.按钮_奇偶_奇奇,
				this.按钮_奇偶_奇偶,
				this.按钮_奇偶_偶偶,
				this.按钮_奇偶_偶奇,
			};
		return List_Button;
	}
	/// <summary>
	/// 获取质合按钮数组
	/// </summary>
	/// <returns></returns>
	private List<Button> 质合按钮_按钮数组()
	{
		List<Button> List_Button = new List<Button>(4)
			{
				this.按钮_质合_质质,
				this.按钮_质合_质合,
				this.按钮_质合_合合,
				this.按钮_质合_合质,
			};
		return List_Button;
	}
	/// <summary>
	/// 获取012路按钮数组
	/// </summary>
	/// <returns></returns>
	private List<Button> 零一二按钮_按钮数组()
	{
		List<Button> List_Button = new List<Button>(9)
			{
                this.按钮_零一二_零零,
                this.按钮_零一二_零一,
                this.按钮_零一二_零二,
                this.按钮_零一二_一零,
                this.按钮_零一二_一一,
                this.按钮_零一二_一二,
                this.按钮_零一二_二零,
                this.按钮_零一二_二一,
                this.按钮_零一二_二二,
			};
		return List_Button;
	}
	#region 按钮_缩水_被点击
	private string 按钮_缩水_被点击()
	{
		string 大底号码 = "";
		string 垃圾号码 = "";
		//---UI线程---
		界面.同步更新(delegate 
		{
			编辑框_缩水结果.Text = "";
			大底号码 = this.组件_缩水控制.大底号码;
			垃圾号码 = this.组件_缩水控制.垃圾号码; 
		});
		缩水操作.初始化值(this.组件_缩水控制.缓存标记, 大底号码, 垃圾号码);
		string 第一个值 = "";
		string 第一个组合 = "";
		
        #region 留胆码
        List<string> 留胆码_文本数组 = new List<string>(3);
		List<string> 留胆码_文本数组组合 = new List<string>(3);
		第一个值 = this.组件_胆码行一.组合号码;
		if (第一个值 != "")
		{
			留胆码_文本数组.Add(第一个值);

			第一个组合 = "";
			if (按钮换色.选中状态(this.按钮_胆码行一_出现零次))
			{
				第一个组合 = 第一个组合 + "0";
			}
			if (按钮换色.选中状态(this.按钮_胆码行一_出现一次))
			{
				第一个组合 = 第一个组合 + "1";
			}
			if (按钮换色.选中状态(this.按钮_胆码行一_出现二次))
			{
				第一个组合 = 第一个组合 + "2";
			}
			if (第一个组合 == "")
			{
				第一个组合 = "12";
			}
			留胆码_文本数组组合.Add(第一个组合);
		}

		第一个值 = this.组件_胆码行二.组合号码;
		if (第一个值 != "")
		{
			留胆码_文本数组.Add(第一个值);

			第一个组合 = "";
			if (按钮换色.选中状态(this.按钮_胆码行二_出现零次))
			{
				第一个组合 = 第一个组合 + "0";
			}
			if (按钮换色.选中状态(this.按钮_胆码行二_出现一次))
			{
				第一个组合 = 第一个组合 + "1";
			}
			if (按钮换色.选中状态(this.按钮_胆码行二_出现二次))
			{
				第一个组合 = 第一个组合 + "2";
			}
			if (第一个组合 == "")
			{
				第一个组合 = "12";
			}
			留胆码_文本数组组合.Add(第一个组合);
		}

		第一个值 = this.组件_胆码行三.组合号码;
		if (第一个值 != "")
		{
			留胆码_文本数组.Add(第一个值);

			第一个组合 = "";
			if (按钮换色.选中状态(this.按钮_胆码行三_出现零次))
			{
				第一个组合 = 第一个组合 + "0";
			}
			if (按钮换色.选中状态(this.按钮_胆码行三_出现一次))
			{
				第一个组合 = 第一个组合 + "1";
			}
			if (按钮换色.选中状态(this.按钮_胆码行三_出现二次))
			{
				第一个组合 = 第一个组合 + "2";
			}
			if (第一个组合 == "")
			{
				第一个组合 = "12";
			}
			留胆码_文本数组组合.Add(第一个组合);
		}
		缩水操作.留胆码(this.选择框_胆码_胆码计重.Checked, 留胆码_文本数组, 留胆码_文本数组组合, 0, 0);
		#endregion
		
		#region 杀定位
		string[] 定位_杀定位值数组 = { this.组件_定位十位.组合号码, this.组件_定位个位.组合号码 };
		缩水操作.杀定位(定位_杀定位值数组, 0, 0);

		#endregion

		#region 杀复式
		string[] 复式_杀复式值数组 = { this.组件_复式十位.组合号码, this.组件_复式个位.组合号码 };
		缩水操作.杀复式(复式_杀复式值数组);

		#endregion
		
		List<Button> 和值按钮数组 = 和值按钮_按钮数组();
		List<int> List_int = new List<int>(和值按钮数组.Count);
		for (int i = 0; i < 和值按钮数组.Count; i++)
		{
			if (按钮换色.选中状态(和值按钮数组[i]))
			{
				List_int.Add(int.Parse(和值按钮数组[i].Text));
			}
		}
		缩水操作.杀和值(List_int);

		缩水操作.杀跨度(this.组件_跨度.整型号码);

		List<Button> ButtonList = 大小按钮_按钮数组();
		List<string> 大小Strings = new List<string>(ButtonList.Count);
		for (int i = 0; i < ButtonList.Count; i++)
		{
			if (按钮换色.选中状态(ButtonList[i]))
			{
				大小Strings.Add(ButtonList[i].Text);
			}
		}
		缩水操作.杀大小(大小Strings, "");

		ButtonList = 奇偶按钮_按钮数组();
		List<string> 奇偶Strings = new List<string>(ButtonList.Count);
		for (int i = 0; i < ButtonList.Count; i++)
		{
			if (按钮换色.选中状态(ButtonList[i]))
			{
				奇偶Strings.Add(ButtonList[i].Text);
			}
		}
		缩水操作.杀奇偶(奇偶Strings, "");

		ButtonList = 质合按钮_按钮数组();
		List<string> 质合Strings = new List<string>(ButtonList.Count);
		for (int i = 0; i < ButtonList.Count; i++)
		{
			if (按钮换色.选中状态(ButtonList[i]))
			{
				质合Strings.Add(ButtonList[i].Text);
			}
		}
		缩水操作.杀质合(质合Strings, "");

		ButtonList = 零一二按钮_按钮数组();
		List<string> 零一二Strings = new List<string>(ButtonList.Count);
		for (int i = 0; i < ButtonList.Count; i++)
		{
			if (按钮换色.选中状态(ButtonList[i]))
			{
				零一二Strings.Add(ButtonList[i].Text);
			}
		}
		缩水操作.零一二路(零一二Strings);

		#region 杀特殊 
		if (按钮换色.选中状态(按钮_排除_对子)) { 缩水操作.杀对子(); }
		if (按钮换色.选中状态(按钮_排除_不连)) { 缩水操作.杀不连(); }
		if (按钮换色.选中状态(按钮_排除_连号)) { 缩水操作.杀连号(); }
		if (按钮换色.选中状态(按钮_排除_十大于个)) { 缩水操作.杀十大于个(); }
		if (按钮换色.选中状态(按钮_排除_十等于个)) { 缩水操作.杀十等于个(); }
		if (按钮换色.选中状态(按钮_排除_十小于个)) { 缩水操作.杀十小于个(); }

		#endregion

		this.组件_缩水控制.注数(缩水操作.容错处理(this.组件_缩水控制.最少容错, this.组件_缩水控制.最多容错));

		string 缩水结果 = 缩水操作.输出号码();
		界面.异步更新(delegate { 编辑框_缩水结果.Text = 缩水结果; });
		
		return 缩水结果;
	}
	#endregion

	private void 按钮_清空条件_被点击()
	{
		this.选择框_胆码_胆码计重.Checked = false;

		组件_胆码行一_全选清空.清空();
		组件_胆码行二_全选清空.清空();
		组件_胆码行三_全选清空.清空();

		组件_定位十位_全选清空.清空();
		组件_定位个位_全选清空.清空();

		组件_复式十位_全选清空.清空();
		组件_复式个位_全选清空.清空();

		组件_跨度_全选清空.清空();

		//形态
		形态_全或清按钮_被点击(false);
		new 按钮换色(this.和值按钮_按钮数组()).取消选中();
		new 按钮换色(this.排除按钮_按钮数组()).取消选中();
		new 按钮换色(this.零一二按钮_按钮数组()).取消选中();
	}
	
	private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
	{
		new 按钮换色(this.排除按钮_按钮数组()).取消选中();
	}
}
}

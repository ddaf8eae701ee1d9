namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_SSC : System.Windows.Forms.Form
    {
        private void 斗牛形态选中(string 形态)
        {
            组件_斗牛_全选清空.清空();
            var 按钮列表 = new System.Collections.Generic.List<System.Windows.Forms.Button>();
            if (形态 == "牛大")
            {
                按钮列表 = new System.Collections.Generic.List<System.Windows.Forms.Button>
                {
                    按钮_排除_牛六,按钮_排除_牛七,按钮_排除_牛八,按钮_排除_牛九,按钮_排除_牛牛
                };
            }
            else if (形态 == "牛小")
            {
                按钮列表 = new System.Collections.Generic.List<System.Windows.Forms.Button>
                {
                    按钮_排除_牛一,按钮_排除_牛二,按钮_排除_牛三,按钮_排除_牛四,按钮_排除_牛五
                };
            }
            else if (形态 == "牛单")
            {
                按钮列表 = new System.Collections.Generic.List<System.Windows.Forms.Button>
                {
                    按钮_排除_牛一,按钮_排除_牛三,按钮_排除_牛五,按钮_排除_牛七,按钮_排除_牛九
                };
            }
            else if (形态 == "牛双")
            {
                按钮列表 = new System.Collections.Generic.List<System.Windows.Forms.Button>
                {
                    按钮_排除_牛二,按钮_排除_牛四,按钮_排除_牛六,按钮_排除_牛八,按钮_排除_牛牛
                };
            }
            new Core.按钮换色(按钮列表).设置选中();
        }
    }
}

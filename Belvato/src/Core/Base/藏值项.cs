namespace Belvato.Core.Base
{
    /// <summary>
    /// Pairs a stored value with its display text, for list controls that show ToString.
    /// </summary>
    public class 藏值项
    {
        public 藏值项()
        {
        }

        public 藏值项(object 隐藏值)
        {
            this.藏值 = 隐藏值;
            // Throws if 隐藏值 is null.
            this.显示 = 隐藏值.ToString();
        }

        public 藏值项(object 隐藏值, object 显示值)
        {
            this.藏值 = 隐藏值;
            this.显示 = 显示值.ToString();
        }

        // 操作符重载
        public static implicit operator string(藏值项 对象)
        {
            return 对象.藏值.ToString();
        }

        public static implicit operator bool(藏值项 对象)
        {
            // These casts unbox, so the stored type must match exactly: a boxed int cast to double
            // throws InvalidCastException.
            return (bool)对象.藏值;
        }

        public static implicit operator int(藏值项 对象)
        {
            return (int)对象.藏值;
        }

        public static implicit operator double(藏值项 对象)
        {
            return (double)对象.藏值;
        }

        public static implicit operator decimal(藏值项 对象)
        {
            return (decimal)对象.藏值;
        }

        /// <summary>
        /// 藏值对象:被藏起来的键值
        /// </summary>
        public object 藏值;

        /// <summary>
        /// 显示对象:显示出来的文本
        /// </summary>
        public string 显示;

        // 转换字符
        public override string ToString() { return this.显示; }
    }
}

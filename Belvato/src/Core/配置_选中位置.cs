/*
 * Exposes a set of lottery position and play options as typed properties stored in a shared
 * key-value configuration object. Each getter reads a key built as 前缀 plus a fixed path, returning
 * a built-in default when no value is found. Each setter writes to the same key. Nothing is
 * cached, so every read goes back to 配置 and every write reaches it at once. 配置 and 前缀 must be set
 * before any property is used, because both feed every key.
 */
using Belvato.Core.Base;

namespace Belvato.Core
{
    /// <summary>
    /// 一系列功能类的配置。
    /// </summary>
    public class 配置_选中位置
    {
        /// <summary>
        /// Shared backing store for every property below; all reads and writes pass through it, so
        /// it must be assigned before first use.
        /// </summary>
        public 配置项 配置 { get; set; }

        /// <summary>
        /// 一星/二星/三星/四星的统一设置。
        /// </summary>
        public 号码星级 玩法星级
        {
            // Stored as an int and cast back to the enum on read; the default of 3 is used when
            // the key is absent.
            get => (号码星级)配置.读配置项(前缀 + "通用/玩法星级", 3);
            set => 配置.写配置项(前缀 + "通用/玩法星级", (int)value);
        }

        #region 玩法位置

        #region 一星
        public 一星选中 一星选中
        {
            get
            {
                // A new object is built on every read, so changing a field of the returned object
                // does not persist; read it, modify it, then assign it back through the setter.
                return new 一星选中()
                {
                    万位 = 配置.读配置项(前缀 + "一星/玩法位置/万位", false),
                    千位 = 配置.读配置项(前缀 + "一星/玩法位置/千位", false),
                    百位 = 配置.读配置项(前缀 + "一星/玩法位置/百位", false),
                    十位 = 配置.读配置项(前缀 + "一星/玩法位置/十位", false),
                    个位 = 配置.读配置项(前缀 + "一星/玩法位置/个位", true),
                };
            }
            // Writes all five flags, so assigning an object overwrites every stored position,
            // including ones the caller left false.
            set
            {
                配置.写配置项(前缀 + "一星/玩法位置/万位", value.万位);
                配置.写配置项(前缀 + "一星/玩法位置/千位", value.千位);
                配置.写配置项(前缀 + "一星/玩法位置/百位", value.百位);
                配置.写配置项(前缀 + "一星/玩法位置/十位", value.十位);
                配置.写配置项(前缀 + "一星/玩法位置/个位", value.个位);
            }
        }

        public bool 一星_任选玩法_开启
        {
            get => 配置.读配置项(前缀 + "一星/任选玩法/开启", false);
            set => 配置.写配置项(前缀 + "一星/任选玩法/开启", value);
        }

        public string 一星_任选玩法_中几为中
        {
            // The range is kept as plain text and not parsed here; the default upper bound of 5
            // matches the five 一星 position flags.
            get => 配置.读配置项(前缀 + "一星/任选玩法/中几为中", "1-5");
            set => 配置.写配置项(前缀 + "一星/任选玩法/中几为中", value);
        }
        #endregion

        #region 二星
        public 二星选中 二星选中
        {
            get
            {
                // Holds one flag for each of the ten ways to pick two of the five positions; by
                // default only 十个 is on.
                return new 二星选中()
                {
                    万千 = 配置.读配置项(前缀 + "二星/玩法位置/万千", false),
                    万百 = 配置.读配置项(前缀 + "二星/玩法位置/万百", false),
                    万十 = 配置.读配置项(前缀 + "二星/玩法位置/万十", false),
                    万个 = 配置.读配置项(前缀 + "二星/玩法位置/万个", false),
                    千百 = 配置.读配置项(前缀 + "二星/玩法位置/千百", false),
                    千十 = 配置.读配置项(前缀 + "二星/玩法位置/千十", false),
                    千个 = 配置.读配置项(前缀 + "二星/玩法位置/千个", false),
                    百十 = 配置.读配置项(前缀 + "二星/玩法位置/百十", false),
                    百个 = 配置.读配置项(前缀 + "二星/玩法位置/百个", false),
                    十个 = 配置.读配置项(前缀 + "二星/玩法位置/十个", true)
                };
            }
            set
            {
                配置.写配置项(前缀 + "二星/玩法位置/万千", value.万千);
                配置.写配置项(前缀 + "二星/玩法位置/万百", value.万百);
                配置.写配置项(前缀 + "二星/玩法位置/万十", value.万十);
                配置.写配置项(前缀 + "二星/玩法位置/万个", value.万个);
                配置.写配置项(前缀 + "二星/玩法位置/千百", value.千百);
                配置.写配置项(前缀 + "二星/玩法位置/千十", value.千十);
                配置.写配置项(前缀 + "二星/玩法位置/千个", value.千个);
                配置.写配置项(前缀 + "二星/玩法位置/百十", value.百十);
                配置.写配置项(前缀 + "二星/玩法位置/百个", value.百个);
                配置.写配置项(前缀 + "二星/玩法位置/十个", value.十个);
            }
        }

        public bool 二星_任选玩法_开启
        {
            get => 配置.读配置项(前缀 + "二星/任选玩法/开启", false);
            set => 配置.写配置项(前缀 + "二星/任选玩法/开启", value);
        }

        public string 二星_任选玩法_中几为中
        {
            // The default "1-10" matches the ten two-position flags above.
            get => 配置.读配置项(前缀 + "二星/任选玩法/中几为中", "1-10");
            set => 配置.写配置项(前缀 + "二星/任选玩法/中几为中", value);
        }
        #endregion

        #region 三星
        public 三星选中 三星选中
        {
            get
            {
                // Holds one flag for each of the ten three-of-five combinations; by default only
                // 百十个 is on.
                return new 三星选中()
                {
                    万千百 = 配置.读配置项(前缀 + "三星/玩法位置/万千百", false),
                    万千十 = 配置.读配置项(前缀 + "三星/玩法位置/万千十", false),
                    万千个 = 配置.读配置项(前缀 + "三星/玩法位置/万千个", false),
                    万百十 = 配置.读配置项(前缀 + "三星/玩法位置/万百十", false),
                    万百个 = 配置.读配置项(前缀 + "三星/玩法位置/万百个", false),
                    万十个 = 配置.读配置项(前缀 + "三星/玩法位置/万十个", false),
                    千百十 = 配置.读配置项(前缀 + "三星/玩法位置/千百十", false),
                    千百个 = 配置.读配置项(前缀 + "三星/玩法位置/千百个", false),
                    千十个 = 配置.读配置项(前缀 + "三星/玩法位置/千十个", false),
                    百十个 = 配置.读配置项(前缀 + "三星/玩法位置/百十个", true)
                };
            }
            set
            {
                配置.写配置项(前缀 + "三星/玩法位置/万千百", value.万千百);
                配置.写配置项(前缀 + "三星/玩法位置/万千十", value.万千十);
                配置.写配置项(前缀 + "三星/玩法位置/万千个", value.万千个);
                配置.写配置项(前缀 + "三星/玩法位置/万百十", value.万百十);
                配置.写配置项(前缀 + "三星/玩法位置/万百个", value.万百个);
                配置.写配置项(前缀 + "三星/玩法位置/万十个", value.万十个);
                配置.写配置项(前缀 + "三星/玩法位置/千百十", value.千百十);
                配置.写配置项(前缀 + "三星/玩法位置/千百个", value.千百个);
                配置.写配置项(前缀 + "三星/玩法位置/千十个", value.千十个);
                配置.写配置项(前缀 + "三星/玩法位置/百十个", value.百十个);
            }
        }

        public bool 三星_任选玩法_开启
        {
            get => 配置.读配置项(前缀 + "三星/任选玩法/开启", false);
            set => 配置.写配置项(前缀 + "三星/任选玩法/开启", value);
        }

        public string 三星_任选玩法_中几为中
        {
            // The default "1-10" matches the ten three-position flags.
            get => 配置.读配置项(前缀 + "三星/任选玩法/中几为中", "1-10");
            set => 配置.写配置项(前缀 + "三星/任选玩法/中几为中", value);
        }
        #endregion

        #region 四星
        public 四星选中 四星选中
        {
            get
            {
                // Holds one flag for each of the five four-of-five combinations; by default only
                // 千百十个 is on.
                return new 四星选中()
                {
                    万千百十 = 配置.读配置项(前缀 + "四星/玩法位置/万千百十", false),
                    万千百个 = 配置.读配置项(前缀 + "四星/玩法位置/万千百个", false),
                    万千十个 = 配置.读配置项(前缀 + "四星/玩法位置/万千十个", false),
                    万百十个 = 配置.读配置项(前缀 + "四星/玩法位置/万百十个", false),
                    千百十个 = 配置.读配置项(前缀 + "四星/玩法位置/千百十个", true),
                };
            }
            set
            {
                配置.写配置项(前缀 + "四星/玩法位置/万千百十", value.万千百十);
                配置.写配置项(前缀 + "四星/玩法位置/万千百个", value.万千百个);
                配置.写配置项(前缀 + "四星/玩法位置/万千十个", value.万千十个);
                配置.写配置项(前缀 + "四星/玩法位置/万百十个", value.万百十个);
                配置.写配置项(前缀 + "四星/玩法位置/千百十个", value.千百十个);
            }
        }

        public bool 四星_任选玩法_开启
        {
            get => 配置.读配置项(前缀 + "四星/任选玩法/开启", false);
            set => 配置.写配置项(前缀 + "四星/任选玩法/开启", value);
        }

        public string 四星_任选玩法_中几为中
        {
            // The default "1-5" matches the five four-position flags.
            get => 配置.读配置项(前缀 + "四星/任选玩法/中几为中", "1-5");
            set => 配置.写配置项(前缀 + "四星/任选玩法/中几为中", value);
        }
        #endregion

        #endregion

        /// <summary>
        /// Concatenated directly in front of each path with no separator added, so any separator
        /// must be part of the prefix. With an empty prefix, keys start at paths like "一星/玩法位置/个位".
        /// Changing it points every property at a different key set and does not move existing
        /// values, so unset keys fall back to their defaults.
        /// </summary>
        public string 前缀 { get; set; } = string.Empty;
    }
}

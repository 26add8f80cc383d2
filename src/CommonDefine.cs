/*
 * Static lookup tables and helpers for the hero screens: an integer id is cast to one of the enums
 * here and looked up in a private dictionary, which gives back text keys, bracketed colour tags,
 * Color32 sets or sprite names, or an empty or default value when the id is absent. Combat power
 * is the sum, over non-zero attributes, of each value times a per-attribute factor read from the
 * hero base table in DBStore. The time helpers parse colon strings into milliseconds, split second
 * counts into day, hour, minute and second parts, shift Unix timestamps into the game's time zone
 * and count the days to a yyyyMMdd date. Unlock checks compare a player or hero level with opening
 * levels read from several config tables, and a set of long bit-mask helpers build, add, remove
 * and test single-bit permission codes. The only instance state is the bag proxy and two result
 * dictionaries used by the recursive crafting check, which MountEquipContent replaces before each
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Text;
using System.Linq;
using CALNEREN.Patterns;
/// <summary>
///设计来保存一些游戏通用的叫的变量
/// </summary>
public class CommonDefine
{
    /// <summary>
    /// Numeric ids for hero attributes. Ints from elsewhere are cast straight to this enum, so each
    /// number here is what PropertyType, the Herodic table and ComputeFightBasis match on. The
    /// values are not contiguous, and renumbering one changes which incoming int resolves to it.
    /// </summary>
    public enum HeroProperty
    {
        None                = 0,//无

        /// <summary>
        /// The five growth ids 1–5 are also the row keys ShowPropertyGrowLabel reads from the hero
        /// base table, so these numbers are tied to that table.
        /// </summary>
        HPGrowth            = 1,//血量成长
        ATKGrowth           = 2,//物攻成长
        DEFGrowth           = 3,//物防成长
        MATKGrowth          = 4,//法攻成长
        MDEFGrowth          = 5,//法防成长

        /// <summary>
        /// Of the base stats 6–12, Anger and Speed have no case in ComputeFightBasis, so they add
        /// nothing to combat power.
        /// </summary>
        HP                  = 6,//血量
        Anger               = 7,//初始怒气
        Speed               = 8,//速度
        Atk                 = 9,//物攻
        DEF                 = 10,//物防
        Matk                = 11,//法攻
        MDEF                = 12,//法防

        /// <summary>
        /// Of the ratings 20–27, all have a factor row in ComputeFightBasis except DParry.
        /// </summary>
        Duck                = 20,//闪避
        Hit                 = 21,//命中
        Crit                = 22,//暴击
        CounterCrit         = 23,//反击暴击
        Parry               = 24,//格挡
        DParry              = 25,//破格挡
        CounterATK          = 26,//反击
        DCounterATK         = 27,//破反击

        /// <summary>
        /// The level variants repeat the 20–27 ratings with 200 added (Duck 20 becomes DuckLevel
        /// 220). Their Herodic entries hold empty strings for all four names.
        /// </summary>
        DuckLevel           = 220,//闪避等级
        HitLevel            = 221,//命中等级
        CritLevel           = 222,//暴击等级
        CounterCritLevel    = 223,//反击暴击等级 （推）
        ParryLevel          = 224,//格挡等级     （推）
        DParryLevel         = 225,//破格挡等级   （推）
        CounterATKLevel     = 226,//反击等级     （推）
        SuppressLevel       = 227,//压制等级

        /// <summary>
        /// Bonus and reduction pairs from 50 to 59: the even id is the bonus and the next odd id is
        /// its reduction.
        /// </summary>
        ATKAddition         = 50,//物攻伤害加成
        ATKDerate           = 51,//物攻伤害减免
        MATKAddition        = 52,//法攻伤害加成
        MATKDerate          = 53,//法攻伤害减免
        CritHurtAddition    = 54,//暴击伤害加成
        CritHurtDerate      = 55,//暴击伤害减免
        CureAddition        = 56,//圣愈伤害加成
        CureDerate          = 57,//圣愈伤害减免
        HurtAddition        = 58,//伤害加成
        HurtDerate          = 59,//伤害减免

        NeglectDEF = 80,//无视物防
        NeglectMDEF = 81,//无视法防
        Hemophagia = 82,//吸血

        ReboundHurt = 83,//反弹伤害
        
        /// <summary>
        /// Status pairs from 100 to 111: each Reinforce id is even and its Resist partner is the
        /// next odd id. Each one has its own HeroUI key in Herodic.
        /// </summary>
        ReinforceLethargy       = 100,//增强嗜睡
        ResistLethargy          = 101,//抵抗嗜睡
        ReinforceDizziness      = 102,//增强眩晕
        ResistDizziness         = 103,//抵抗眩晕
        ReinforceAlienate       = 104,//增强疏离
        ResistAlienate          = 105,//抵抗疏离
        ReinforceSilence        = 106,//增强沉默
        ResistSilence           = 107,//抵抗沉默
        ReinforceBurnHurt       = 108,//增强灼烧
        ResistBurnHurt          = 109,//抵抗灼烧
        ReinforcePoisonHurt     = 110,//增强中毒
        ResistPoisonHurt        = 111,//抵抗中毒

        /// <summary>
        /// Troop-type pairs 150–155. Their Herodic entries use ArmsProp text keys that end in the
        /// same number.
        /// </summary>
        GongHurt            = 150,  //攻击造成伤害
        GongDef             = 151,  //攻击受到伤害
        QiangHurt           = 152,  //枪系造成伤害
        QiangDef            = 153,  //枪系受到伤害
        QiHurt              = 154,  //骑系造成伤害
        QiDef               = 155,  //骑系受到伤害

        /// <summary>
        /// Fight has no Herodic entry, so PropertyType returns a default struct with null names for
        /// it.
        /// </summary>
        Fight = 999,//战力
        
        /// <summary>
        /// Command, Power and IQ have only a name key in Herodic; their other three names are empty
        /// strings.
        /// </summary>
        Command = 1111,//统帅
        Power = 112,//武力
        IQ = 113,//智力

        /// <summary>
        /// Neither abatement id has a Herodic entry or a combat-power factor.
        /// </summary>
        HurtAbatement          = 121,//减伤几率
        CritHurtAbatement      = 122,//爆免几率
        
        /// <summary>
        /// Each base id maps to one name key in Herodic and leaves the three screen-specific names
        /// empty.
        /// </summary>
        HpBase = 123,//气血
        PatkBase = 124,//物攻
        MatkBase = 125,//法攻
        MdefBase = 126,//法防
        PdefBase = 127,//物防
        /// <summary>
        /// The soul growth pair that HeroSoulWndComponent shows under one combined label. No table
        /// names their ids; these are kept clear of the other property ids.
        /// </summary>
        ATTACK_SPEED = 1201,
        CRIT_ATTACK = 1202,
    }

    /// <summary>
    /// Four text keys for one attribute, one per screen that shows it; the Herodic table fills them
    /// per HeroProperty. A struct made with the parameterless constructor has all four fields null,
    /// not empty.
    /// </summary>
    public struct CommonDefineData
    {
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 强化界面的名字
        /// </summary>
        public string intensifyName;
        /// <summary>
        /// 装备界面的名字
        /// </summary>
        public string equipName;
        /// <summary>
        /// 神兵中的属性显示
        /// </summary>
        public string mountName;

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="intensifyName"></param>
        /// <param name="equipName"></param>
        /// <param name="mountName"></param>
        public CommonDefineData(string name, string intensifyName, string equipName, string mountName)
        {
            this.name = name;
            this.intensifyName = intensifyName;
            this.equipName = equipName;
            this.mountName = mountName;
        }
    }

    /// <summary>
    /// 名字图表存放位置
    /// </summary>
    private static Dictionary<HeroProperty, CommonDefineData> Herodic =
        new Dictionary<HeroProperty, CommonDefineData>()
        {
            //统帅
            {HeroProperty.Command,new CommonDefineData("HeroUI000007",string.Empty,string.Empty,string.Empty)},
            //武力
            {HeroProperty.Power,new CommonDefineData("HeroUI000009",string.Empty,string.Empty,string.Empty)},
            //智力
            {HeroProperty.IQ,new CommonDefineData("HeroUI000012",string.Empty,string.Empty,string.Empty)},

            //气血
            {HeroProperty.HP,new CommonDefineData("HeroUI000094","HeroUI000094","HeroUI000094","HeroUI000094")},
            //怒气
            {HeroProperty.Anger,new CommonDefineData("HeroUI000095","HeroUI000095","HeroUI000095","HeroUI000095")},
            //攻击
            {HeroProperty.Atk,new CommonDefineData("HeroUI000098","HeroUI000098","HeroUI000098","HeroUI000098")},
            //防御
            {HeroProperty.DEF,new CommonDefineData("HeroUI000099","HeroUI000099","HeroUI000099","HeroUI000099")},

            //法术
            {HeroProperty.Matk,new CommonDefineData("HeroUI000100","HeroUI000100","HeroUI000100","HeroUI000100")},
            //灵防
            {HeroProperty.MDEF,new CommonDefineData("HeroUI000097","HeroUI000097","HeroUI000097","HeroUI000097")},

            //命中
            {HeroProperty.Hit,new CommonDefineData("HeroUI000102","HeroUI000102","HeroUI000102","HeroUI000102")},
            //闪避
            {HeroProperty.Duck,new CommonDefineData("HeroUI000101","HeroUI000101","HeroUI000101","HeroUI000101")},
            //暴击
            {HeroProperty.Crit,new CommonDefineData("HeroUI000103","HeroUI000103","HeroUI000103","HeroUI000103")},
            //破防
            {HeroProperty.CounterCrit,new CommonDefineData("HeroUI000104","HeroUI000104","HeroUI000104","HeroUI000104")},
                                                                                                        
            //反击
            {HeroProperty.CounterATK,new CommonDefineData("HeroUI000107","HeroUI000107","HeroUI000107","HeroUI000107")},
            //破反击
            {HeroProperty.DCounterATK,new CommonDefineData("HeroUI000108","HeroUI000108","HeroUI000108","HeroUI000108")},
            //治疗加成
            {HeroProperty.CureAddition,new CommonDefineData("HeroUI000022",string.Empty,string.Empty,string.Empty)},
            //吸血
            {HeroProperty.Hemophagia,new CommonDefineData("HeroUI000023",string.Empty,string.Empty,string.Empty)},
            //伤害加成
            {HeroProperty.HurtAddition,new CommonDefineData("HeroUI000024",string.Empty,string.Empty,string.Empty)},
            //暴击伤害加成
            {HeroProperty.CritHurtAddition,new CommonDefineData("HeroUI000025",string.Empty,string.Empty,string.Empty)},
            //反弹伤害
            {HeroProperty.ReboundHurt,new CommonDefineData("HeroUI000026",string.Empty,string.Empty,string.Empty)},
            //伤害衰减
            {HeroProperty.HurtDerate,new CommonDefineData("HeroUI000027",string.Empty,string.Empty,string.Empty)},
            //气血基础
            {HeroProperty.HpBase,new CommonDefineData("HeroUI000030",string.Empty,string.Empty,string.Empty)},
            //物攻基础
            {HeroProperty.PatkBase,new CommonDefineData("HeroUI000031",string.Empty,string.Empty,string.Empty)},
            //法攻基础
            {HeroProperty.MatkBase ,new CommonDefineData("HeroUI000032",string.Empty,string.Empty,string.Empty)},
            //法防基础
            {HeroProperty.MdefBase ,new CommonDefineData("HeroUI000034",string.Empty,string.Empty,string.Empty)},
            //物防基础
            {HeroProperty.PdefBase ,new CommonDefineData("HeroUI000033",string.Empty,string.Empty,string.Empty)},
            //格挡
            {HeroProperty.Parry,new CommonDefineData("HeroUI000080",string.Empty,string.Empty,string.Empty)},

            //气血成长
            {HeroProperty.HPGrowth,new CommonDefineData("HeroUI000089","HeroUI000089","HeroUI000089","HeroUI000089")},
            //物攻成长
            {HeroProperty.ATKGrowth,new CommonDefineData("HeroUI000090","HeroUI000090","HeroUI000090","HeroUI000090")},
            //物防成长
            {HeroProperty.DEFGrowth,new CommonDefineData("HeroUI000091","HeroUI000091","HeroUI000091","HeroUI000091")},
            //法攻成长
            {HeroProperty.MATKGrowth,new CommonDefineData("HeroUI000092","HeroUI000092","HeroUI000092","HeroUI000092")},
            //法防成长
            {HeroProperty.MDEFGrowth,new CommonDefineData("HeroUI000093","HeroUI000093","HeroUI000093","HeroUI000093")},

            //速度
            {HeroProperty.Speed,new CommonDefineData("HeroUI000096","HeroUI000096","HeroUI000096","HeroUI000096")},
            //破格挡
            {HeroProperty.DParry,new CommonDefineData("HeroUI000020","HeroUI000020","HeroUI000020","HeroUI000020")},
            
            //闪避等级
            {HeroProperty.DuckLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //命中等级
            {HeroProperty.HitLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //暴击等级
            {HeroProperty.CritLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //反击暴击等级
            {HeroProperty.CounterCritLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //格挡等级
            {HeroProperty.ParryLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //破格挡等级
            {HeroProperty.DParryLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //反击等级
            {HeroProperty.CounterATKLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},
            //压制等级
            {HeroProperty.SuppressLevel,new CommonDefineData(string.Empty,string.Empty,string.Empty,string.Empty)},

            //物攻伤害加成
            {HeroProperty.ATKAddition,new CommonDefineData("HeroUI000109","HeroUI000109","HeroUI000109","HeroUI000109")},
            //物攻伤害减免
            {HeroProperty.ATKDerate,new CommonDefineData("HeroUI000110","HeroUI000110","HeroUI000110","HeroUI000110")},
            //法攻伤害加成
            {HeroProperty.MATKAddition,new CommonDefineData("HeroUI000111","HeroUI000111","HeroUI000111","HeroUI000111")},
            //法攻伤害减免
            {HeroProperty.MATKDerate,new CommonDefineData("HeroUI000112","HeroUI000112","HeroUI000112","HeroUI000112")},
            //暴击伤害减免
            {HeroProperty.CritHurtDerate,new CommonDefineData("HeroUI000028","HeroUI000028","HeroUI000028","HeroUI000028")},
            //圣愈伤害减免
            {HeroProperty.CureDerate,new CommonDefineData("HeroUI000113","HeroUI000113","HeroUI000113","HeroUI000113")},
            //无视物防
            {HeroProperty.NeglectDEF,new CommonDefineData("HeroUI000114","HeroUI000114","HeroUI000114","HeroUI000114")},
            //无视灵防
            {HeroProperty.NeglectMDEF,new CommonDefineData("HeroUI000115","HeroUI000115","HeroUI000115","HeroUI000115")},

            /////////////////////////////////buffer抵抗和增强属性///////////////////////////////////
            //增强嗜睡
            {HeroProperty.ReinforceLethargy,new CommonDefineData("HeroUI000116","HeroUI000116","HeroUI000116","HeroUI000116")},
            //抵抗嗜睡
            {HeroProperty.ResistLethargy,new CommonDefineData("HeroUI000117","HeroUI000117","HeroUI000117","HeroUI000117")},
            //增强眩晕
            {HeroProperty.ReinforceDizziness,new CommonDefineData("HeroUI000118","HeroUI000118","HeroUI000118","HeroUI000118")},
            //抵抗眩晕
            {HeroProperty.ResistDizziness,new CommonDefineData("HeroUI000119","HeroUI000119","HeroUI000119","HeroUI000119")},
            //增强疏离
            {HeroProperty.ReinforceAlienate,new CommonDefineData("HeroUI000120","HeroUI000120","HeroUI000120","HeroUI000120")},
            //抵抗疏离
            {HeroProperty.ResistAlienate,new CommonDefineData("HeroUI000121","HeroUI000121","HeroUI000121","HeroUI000121")},
            //增强沉默
            {HeroProperty.ReinforceSilence,new CommonDefineData("HeroUI000122","HeroUI000122","HeroUI000122","HeroUI000122")},
            //抵抗沉默
            {HeroProperty.ResistSilence,new CommonDefineData("HeroUI000123","HeroUI000123","HeroUI000123","HeroUI000123")},
            //增强灼烧
            {HeroProperty.ReinforceBurnHurt,new CommonDefineData("HeroUI000124","HeroUI000124","HeroUI000124","HeroUI000124")},
            //抵抗灼烧
            {HeroProperty.ResistBurnHurt,new CommonDefineData("HeroUI000125","HeroUI000125","HeroUI000125","HeroUI000125")},
            //增强中毒
            {HeroProperty.ReinforcePoisonHurt,new CommonDefineData("HeroUI000126","HeroUI000126","HeroUI000126","HeroUI000126")},
            //抵抗中毒
            {HeroProperty.ResistPoisonHurt,new CommonDefineData("HeroUI000127","HeroUI000127","HeroUI000127","HeroUI000127")},

            /////////////////////////////////军队属性属性///////////////////////////////////
            //攻击造成伤害
            {HeroProperty.GongHurt ,new CommonDefineData("ArmsProp150","ArmsProp150","ArmsProp150","ArmsProp150")},
            //攻击受到伤害
            {HeroProperty.GongDef ,new CommonDefineData("ArmsProp151","ArmsProp151","ArmsProp151","ArmsProp151")},
            //枪系造成伤害
            {HeroProperty.QiangHurt ,new CommonDefineData("ArmsProp152","ArmsProp152","ArmsProp152","ArmsProp152")},
            //枪系受到伤害
            {HeroProperty.QiangDef ,new CommonDefineData("ArmsProp153","ArmsProp153","ArmsProp153","ArmsProp153")},
            //骑系造成伤害
            {HeroProperty.QiHurt ,new CommonDefineData("ArmsProp154","ArmsProp154","ArmsProp154","ArmsProp154")},
            //骑系受到伤害
            {HeroProperty.QiDef ,new CommonDefineData("ArmsProp155","ArmsProp155","ArmsProp155","ArmsProp155")},
            
        };

    #region[骑军战斗属性显示]
    /// <summary>
    /// 骑军战斗属性显示
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static CommonDefineData PropertyType(int value)
    {
        // Starts from the default struct. An id missing from Herodic therefore yields null in
        // every field, while an id mapped to empty strings (the level entries) yields empty
        // strings, so callers can only tell the two apart by null. Example: PropertyType(6) gives
        // HeroUI000094 in all four fields, and PropertyType(999) gives four nulls.
        CommonDefineData data = new CommonDefineData() ;
        // The cast accepts any int without a range check, so the dictionary lookup is the only
        // validation.
        if(Herodic.ContainsKey((CommonDefine.HeroProperty)value))
        {
            data = Herodic[(CommonDefine.HeroProperty)value];
        }
        return data;
    }
    #endregion

    /// <summary>UI sound ids (Sound table rows, see AudioConst) under the names the screens use.</summary>
    public enum DELEGATE_AUDIO
    {
        ClickResourceBar = AudioConst.UI_STANDARD_CLICK,
        FengDieZhuDiao_Btn = AudioConst.UI_STANDARD_CLICK,
        ClickQuite_Btn = AudioConst.UI_CLOSE_CLCIK,
    }

    public enum GameAduioDefine
    {
        MUSIC_BUTTON_CLICK = AudioConst.UI_STANDARD_CLICK,
    }

    /// <summary>Longest guild notice, in the mixed length CommonFunc.GetMixStringLength counts.</summary>
    public const int g_AffectNumber_100 = 100;
    
    /// <summary>
    /// Quality grades in declaration order, from White at 0 to Black at 7. Every colour and frame
    /// helper casts an int grade to this enum, so the position here is the only link between a
    /// grade number and its colours.
    /// </summary>
    public enum NameGrade
    {
        White,//白
        Green,//绿
        Blue,//蓝
        Purple,//紫
        Orange,//橙
        Rad,//红
        Gold,//金
        Black,//黑
    }

    /// 名字图表存放位置
    /// </summary>
    private static Dictionary<NameGrade, string> nameColorDic =
        new Dictionary<NameGrade, string>()
        {
            {NameGrade.White,"[ffffff]"},   //白
            {NameGrade.Green,"[4bff00]"},   //绿
            {NameGrade.Blue,"[029eff]"},    //蓝
            {NameGrade.Purple,"[9100ff]"},  //紫
            {NameGrade.Orange,"[ff9400]"},  //橙
            {NameGrade.Rad,"[e63200]"},  //红
            {NameGrade.Black,"[3e3e3e]"},//黑
            {NameGrade.Gold,"[ffed00]"},   //金
        };
    #region[装备颜色]
    /// <summary>
    /// 装备颜色 
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string NameColor(int star, string name)
    {
        // The grade lookup decides the whole result. A known grade wraps name in its colour tag
        // and a closing [-]; an unknown grade returns an empty string and drops name entirely.
        // Example: NameColor(2, "Sword") gives "[029eff]Sword[-]", and NameColor(8, "Sword") gives
        // "".
        StringBuilder coloredName = new StringBuilder();
        if (nameColorDic.ContainsKey((NameGrade)star))
        {
            coloredName.Append(nameColorDic[(NameGrade)star]);
            coloredName.Append(name);
            coloredName.Append("[-]");
        }
        return coloredName.ToString();
    }
    #endregion

    /// 名字图表存放位置
    /// </summary>
    private static Dictionary<NameGrade, string> treasureColorDic =
        new Dictionary<NameGrade, string>()
        {
            {NameGrade.White,"[ffffff]"},   //白
            {NameGrade.Green,"[34b000]"},   //绿
            {NameGrade.Blue,"[0096aa]"},    //蓝
            {NameGrade.Purple,"[a454e0]"},  //紫
            {NameGrade.Orange,"[fa9000]"},  //橙
            {NameGrade.Rad,"[ea4848]"},     //红
            {NameGrade.Black,"[3e3e3e]"},   //黑
            {NameGrade.Gold,"[ffed00]"},   //金
        };
    #region[宝物颜色]
    /// <summary>
    /// 装备颜色 
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string TreasurePropertyColor(int star, string name)
    {
        // Same wrapping as NameColor but with the treasure palette. Green through Red have
        // different tags there, while White, Black and Gold share the same values. An unknown
        // grade again returns an empty string. Example: TreasurePropertyColor(3, "Seal") gives
        // "[a454e0]Seal[-]".
        StringBuilder coloredName = new StringBuilder();
        if (treasureColorDic.ContainsKey((NameGrade)star))
        {
            coloredName.Append(treasureColorDic[(NameGrade)star]);
            coloredName.Append(name);
            coloredName.Append("[-]");
        }
        return coloredName.ToString();
    }
    #endregion

    /// <summary>
    /// Display set for one quality grade: a sprite name, two tint colours, a frame colour name and
    /// a cell colour. Every entry in HeroEquipColorDic leaves picture empty, and Orange, Black and
    /// Gold share the Color4 frame name.
    /// </summary>
    public struct EquipGradeData
    {
        /// <summary>
        /// 图片
        /// </summary>
        public string picture;
        /// <summary>
        /// 品质色(强化)
        /// </summary>
        public Color32 hue;
        /// <summary>
        /// 背景色(装备)
        /// </summary>
        public Color32 bgHue;
        /// <summary>
        /// 格子边框颜色
        /// </summary>
        public string colorName;
        /// <summary>
        /// 格子颜色
        /// </summary>
        public Color32 itemColor;



        /// <summary>
        /// 构造函数 赋值
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="hue"></param>
        /// <param name="bgHue"></param>
        /// <param name="colorName"></param>
        /// <param name="itemColor"></param>
        public EquipGradeData(string picture, Color32 hue, Color32 bgHue, string colorName,Color32 itemColor)
        {
            this.picture = picture;
            this.hue = hue;
            this.bgHue = bgHue;
            this.colorName = colorName;
            this.itemColor = itemColor;
        }
    }

    /// <summary>
    /// 名字图表存放位置
    /// </summary>
    private static Dictionary<NameGrade, EquipGradeData> HeroEquipColorDic =
        new Dictionary<NameGrade, EquipGradeData>()
        {
            {NameGrade.White,new EquipGradeData(string.Empty,new Color32(255,255,255,255),new Color32(255,255,255,255),"Color0",new Color32(185,185,185,255))},   //白
            {NameGrade.Green,new EquipGradeData(string.Empty,new Color32(126,249,135,255),new Color32(38,255,130,255),"Color1",new Color32(75,255,0,255))},   //绿
            {NameGrade.Blue,new EquipGradeData(string.Empty,new Color32(102,171,249,255),new Color32(96,156,255,255),"Color2",new Color32(2,158,255,255))},    //蓝
            {NameGrade.Purple,new EquipGradeData(string.Empty,new Color32(189,135,249,255),new Color32(210,133,255,255),"Color3",new Color32(145,0,255,255))},  //紫
            {NameGrade.Orange,new EquipGradeData(string.Empty,new Color32(255,126,68,255),new Color32(255,133,0,255),"Color4",new Color32(255,148,0,255))},  //橙
            {NameGrade.Rad,new EquipGradeData(string.Empty,new Color32(255,126,68,255),new Color32(255,133,0,255),"Color5",new Color32(230,50,0,255))},  //红
            {NameGrade.Black,new EquipGradeData(string.Empty,new Color32(137,138,144,255),new Color32(137,138,144,255),"Color4",new Color32(62,62,62,255))},  //black
            {NameGrade.Gold,new EquipGradeData(string.Empty,new Color32(137,138,144,255),new Color32(137,138,144,255),"Color4",new Color32(255,237,0,255))},  //gold

        };

    #region[装备强化颜色]
    /// <summary>
    /// 装备强化颜色
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    public static EquipGradeData HeroEquipColor(int grade)
    {
        // An unknown grade falls through to new EquipGradeData(), whose strings are null and whose
        // three Color32 fields are all zero, alpha included.
        if (HeroEquipColorDic.ContainsKey((NameGrade)grade))
        {
            return HeroEquipColorDic[(NameGrade)grade];
        }
        return new EquipGradeData();
    }
    #endregion

    #region[神兵属性计算战力]
    /// <summary>
    /// 神兵属性计算战力
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int ComputeMountFighting(Dictionary<HeroProperty, int> info)
    {
        // Sums ComputeFightBasis over every non-zero attribute, and each term is truncated to int
        // before it is added. Example: {HP:1000, Atk:3} with factors 0.5 and 0.4 gives 500 +
        // (int)1.2 = 501. A null dictionary throws at the foreach.
        float fight = 0;
        foreach (var single in info)
        {
            // Zero values skip the table lookup entirely. Negative values still pass and lower the
            // total.
            if (single.Value != 0)
            {
                fight += ComputeFightBasis(single.Key, single.Value);
            }
        }
        return (int)fight;
    }
    #endregion
    #region[装备(宝物)属性计算战力]
    /// <summary>
    /// 装备(宝物)属性计算战力
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int ComputeEquipFight(Dictionary<HeroProperty, int> info)
    {
        // Same loop and result as ComputeMountFighting, so equipment, mount and hero power all
        // share one formula.
        float fight = 0;
        foreach (var single in info)
        {
            if (single.Value != 0)
            {
                fight += ComputeFightBasis(single.Key, single.Value);
            }
        }
        return (int)fight;
    }
    #endregion
    #region[英雄属性计算战力]
    /// <summary>
    /// 英雄属性计算战力
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int ComputeFight(Dictionary<HeroProperty, int> info)
    {
        // Hero power uses the same per-attribute sum. Attributes without a case in
        // ComputeFightBasis, such as Speed or the growth rates, contribute zero.
        float fight = 0;
        foreach (var single in info)
        {
            if (single.Value != 0)
            {
                fight += ComputeFightBasis(single.Key, single.Value);
            }
        }
        return (int)fight;
    }
    #endregion
    #region[根据不同属性得到战力(计算战力)]
    /// <summary>
    /// 根据不同属性得到战力(计算战力)
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static int ComputeFightBasis(HeroProperty i, int sum)
    {
        // Fetches the whole hero base table on every call. Each handled attribute multiplies sum
        // by the Value of one fixed row and truncates the product toward zero. A row id missing
        // from the table makes the indexer throw KeyNotFoundException, and an attribute with no
        // case returns 0.
        int value = 0;
        Dictionary<int, HeroBase> heroBaseData = DBStore.instance.HeroBaseDic();

        switch (i)
        {
            case HeroProperty.HP:
                // Example: if row 6 holds 0.5, an HP sum of 1001 gives (int)500.5 = 500.
                value = heroBaseData[6].Value * sum;
                break;
            case HeroProperty.Atk:
                value = heroBaseData[7].Value * sum;
                break;
            case HeroProperty.DEF:
                value = heroBaseData[8].Value * sum;
                break;
            case HeroProperty.Matk:
                value = heroBaseData[9].Value * sum;
                break;
            case HeroProperty.MDEF:
                value = heroBaseData[10].Value * sum;
                break;
            // The row keys skip 11. HP to MDEF use rows 6–10, and Hit, Duck, Crit, CounterCrit,
            // CounterATK, DCounterATK and Parry use rows 12–18 in that order, which is not their
            // enum order (Duck 20 comes before Hit 21).
            case HeroProperty.Hit:
                value = heroBaseData[12].Value * sum;
                break;
            case HeroProperty.Duck:
                value = heroBaseData[13].Value * sum;
                break;
            case HeroProperty.Crit:
                value = heroBaseData[14].Value * sum;
                break;
            case HeroProperty.CounterCrit:
                value = heroBaseData[15].Value * sum;
                break;
            case HeroProperty.CounterATK:
                value = heroBaseData[16].Value * sum;
                break;
            case HeroProperty.DCounterATK:
                value = heroBaseData[17].Value * sum;
                break;
            case HeroProperty.Parry:
                value = heroBaseData[18].Value * sum;
                break;
        }

        return value;
    }
    #endregion

    #region[计算英雄基础属性]
    /// <summary>
    /// 计算英雄基础属性
    /// </summary>
    /// <param name="value">属性编号</param>
    /// <param name="lv">英雄等级</param>
    /// <param name="giftValue">天赋加成值</param>
    /// <param name="commandValue">统帅加成(武力智力不计算统帅加成)</param>
    /// <param name="giftGrow">天赋加成成长(非天赋加成成长为0) giftValue(1+giftGrow)</param>
    /// <returns></returns>
    public static int HeroBasisProperty(int value, int lv, int giftValue, float commandValue, float giftGrow)
    {
        // The result is giftValue × commandValue × lv × giftGrow + value, computed in float and
        // then truncated. Example: value 100, lv 20, giftValue 10, commandValue 1.5 and giftGrow 1
        // give 10 × 1.5 × 20 × 1 + 100 = 400; with giftGrow 0 the base value 100 comes back
        // unchanged.
        int propertyValue = 0;

        propertyValue = (int)(giftValue * commandValue * lv * giftGrow + value);
        
        return propertyValue;
    }
    #endregion

    #region[计算英雄基础属性]
    /// <summary>
    /// 计算英雄的基础属性的数值
    /// </summary>
    /// <param name="tid"></param>
    /// <param name="lv"></param>
    /// <param name="heroGift"></param>
    /// <param name="soul"></param>
    /// <returns></returns>
    public static Dictionary<HeroProperty, int> CalculateHeroBasisData(ulong tid, int lv, HeroGift heroGift, List<IDCCampRes> soul, int gride = 0, int star = 0)
    {
        Dictionary<CommonDefine.HeroProperty, int> basisData = new Dictionary<HeroProperty, int>();

        //根据武将id得到武将的基本信息
        Hero heroinfo = DBStore.instance.getHero((int)tid);

        HeroStar heroStarInfo = DBStore.instance.getHeroStarbyHeroIDAndStar((int)tid, star);

        return basisData;
    }
    #endregion

    
    #region[兵种配置]
    //红 - 骑,蓝 - 戟,绿 - 弩
    //职业边框（带等级数字）
    
    private static Dictionary<NameGrade, List<string>> jobFrameDic =
        new Dictionary<NameGrade, List<string>>()
        {
            {NameGrade.White,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_w",   //白背景
                    "SG_UI_BGeneral_HeroJob_bai" //白等级
                }},   
            {NameGrade.Green,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_g",   //绿背景
                    "SG_UI_BGeneral_HeroJob_lv"  //绿等级
                }},   
            {NameGrade.Blue,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_b",   //蓝背景
                    "SG_UI_BGeneral_HeroJob_lan" //蓝等级
                }},    
            {NameGrade.Purple,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_v",   //紫背景
                    "SG_UI_BGeneral_HeroJob_zi" //紫等级
                }},  
            {NameGrade.Orange,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_r",   //橙背景
                    "SG_UI_BGeneral_HeroJob_red" //红等级
                }},  
            {NameGrade.Black,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_h",   //黑背景
                    "SG_UI_BGeneral_HeroJob_hei" //hei等级
                }},  
            {NameGrade.Gold,
                new List<string>()
                {
                    "SG_UI_Bfight_Job_J",   //金背景
                    "SG_UI_BGeneral_HeroJob_jin" //jin等级
                }}, 
        };

    /// <summary>
    /// Job ids 0–5 in declaration order, with Protagonist at 0. They key jobIconDic and the switch
    /// in SetJobTips.
    /// </summary>
    public enum HeroJob
    {
        Protagonist,    //主角
        Defense,    //防御
        Atk,    //攻击
        Snipe,  //狙击
        Assist, //辅助
        MAtk,   //法术
    }
    
    public static List<string> jobFrameGrade(int value)
    {
        // Takes a grade number, not a job, because the key is cast to NameGrade. jobFrameDic has
        // no Rad entry, so grade 5 or any unknown grade returns this fresh empty list.
        List<string> sprites = new List<string>();
        if (jobFrameDic.ContainsKey((NameGrade)value))
        {
            // Returns the dictionary's own list instance, so a caller that edits it changes the
            // table for every later call. Element 0 is the background sprite and element 1 the
            // level sprite.
            sprites = jobFrameDic[(NameGrade)value];
        }
        return sprites;
    }
    #endregion

    #region[兵种图片]
    //兵种图片
    private static Dictionary<HeroJob, List<string>> jobIconDic =
        new Dictionary<HeroJob, List<string>>()
        {
            //职业（内部和阵型用的）
            {HeroJob.Protagonist,new List<string>(){"SG_UI_Bfight_RoleJob","SG_UI_Bfight_RoleJob"}},    //主角
            //红 - 骑,蓝 - 戟,绿 - 弩
            //职业阶位本体
            {HeroJob.Defense,new List<string>(){"SG_UI_BRecycle_Job_Rou","SG_UI_BGeneral_jobROU"}},   //防御
            {HeroJob.Atk,new List<string>(){"SG_UI_BRecycle_Job_Zhan","SG_UI_BGeneral_jobZHAN"}},       //攻击
            {HeroJob.Snipe,new List<string>(){"SG_UI_BRecycle_Job_Ci","SG_UI_BGeneral_jobCI"}},      //狙击
            {HeroJob.Assist,new List<string>(){"SG_UI_BRecycle_Job_Mu","SG_UI_BGeneral_jobMU"}},      //辅助
            {HeroJob.MAtk,new List<string>(){"SG_UI_BRecycle_Job_Fa","SG_UI_BGeneral_jobFA"}},     //法术
        };
    #endregion

    #region[兵种图片]
    public static List<string> jobIcon(int value)
    {
        // A known job gives the shared two-element list from jobIconDic, in which Protagonist
        // repeats one sprite name. An id outside 0–5 gives a fresh empty list.
        List<string> sprites = new List<string>();
        if (jobIconDic.ContainsKey((HeroJob)value))
        {
            // Like jobFrameGrade, this hands out the table's own list, so edits to it persist for
            // later callers.
            sprites = jobIconDic[(HeroJob)value];
        }
        return sprites;
    }
    #endregion

    /// <summary>
    /// 兵种介绍
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string SetJobTips(int value)
    {
        // Each job except Protagonist maps to one FormRestrict key, resolved through
        // Game.GetLanguageByKey. Protagonist and out-of-range ids return an empty string without
        // calling it.
        string jobTip = string.Empty;
        switch((HeroJob)value)
        {
            case HeroJob.Assist:
            
                jobTip = Game.GetLanguageByKey("FormRestrict100011");
                break;
            case HeroJob.Atk:
            
                jobTip = Game.GetLanguageByKey("FormRestrict100009");
                break;
            case HeroJob.Defense:
            
                jobTip = Game.GetLanguageByKey("FormRestrict100008");
                break;
            case HeroJob.MAtk:
            
                jobTip = Game.GetLanguageByKey("FormRestrict100012");
                break;
            case HeroJob.Snipe:
            
                jobTip = Game.GetLanguageByKey("FormRestrict100010");
                break;
            
        }
        return jobTip;
    }
    

    #region[势力配置]
    /// <summary>
    /// Faction ids start at 1, so SHU, WU and QUN are 2, 3 and 4, and 0 matches no faction.
    /// </summary>
    public enum HeroCountry
    {
        WEI = 1,         //魏
        SHU,            //蜀
        WU,              //吴
        QUN             //群
    }

    /// <summary>
    /// 势力图标存放位置
    /// </summary>
    private static Dictionary<HeroCountry, List<string>> countryIconDic =
        new Dictionary<HeroCountry, List<string>>()
        {
            {HeroCountry.WEI,new List<string>(){"SG_UI_BCAMP_Flag_wei"}},   //魏
            {HeroCountry.SHU,new List<string>(){"SG_UI_BCAMP_Flag_shu"}},   //蜀
            {HeroCountry.WU,new List<string>(){"SG_UI_BCAMP_Flag_wu"}},    //吴
            {HeroCountry.QUN,new List<string>(){"SG_UI_BCAMP_Flag_qun"}},  //群
        };
    #endregion

    #region[势力图标]
    /// <summary>
    /// 势力图标
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static List<string> heroCountryIcon(int value)
    {
        // A known faction returns the shared one-element list from countryIconDic. A value of 0,
        // or any value above 4, returns a fresh empty list.
        List<string> sprites = new List<string>();
        if (countryIconDic.ContainsKey((HeroCountry)value))
        {
            sprites = countryIconDic[(HeroCountry)value];
        }
        return sprites;
    }
    #endregion

    /// <summary>
    /// VIP数字
    /// </summary>
    public enum VIPNum
    {
        /// <summary>
        /// Digits 0–9 in order. VipNumSp casts a decimal digit straight to this enum, so the
        /// position equals the digit.
        /// </summary>
        zero,
        one,
        two,
        three,
        four,
        five,
        six,
        seven,
        eight,
        nine,
    }

    /// 图表存放位置
    /// </summary>
    private static Dictionary<VIPNum, string> vipNumDic =
        new Dictionary<VIPNum, string>()
        {
            {VIPNum.zero,"VIP_0"},   //0
            {VIPNum.one,"VIP_1"},   //1
            {VIPNum.two,"VIP_2"},    //2
            {VIPNum.three,"VIP_3"},  //3
            {VIPNum.four,"VIP_4"},  //4
            {VIPNum.five,"VIP_5"},  //5
            {VIPNum.six,"VIP_6"},     //6
            {VIPNum.seven,"VIP_7"},     //7
            {VIPNum.eight,"VIP_8"},   //8
            {VIPNum.nine,"VIP_9"}   //9
        };


    #region[VIP数字]
    /// <summary>
    /// VIP数字
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static List<string> VipNumSp(int value)
    {
        // Maps each decimal digit of the VIP level to its sprite name. A two-digit level adds
        // value % 10 before value / 10, so 12 gives [VIP_2, VIP_1]. A one-digit level gives one
        // entry, and 0 gives an empty list.
        List<string> sprites = new List<string>();
        // Any value of 10 or more takes this branch. From 100 up, value / 10 exceeds 9 and the
        // indexer throws KeyNotFoundException. Negative values also throw, either here or in the
        // one-digit branch.
        if (value/10 != 0)
        {
            int yushu = value % 10;
            int zhengshu = value / 10;

            sprites.Add(vipNumDic[(VIPNum)yushu]);
            sprites.Add(vipNumDic[(VIPNum)zhengshu]);
        }
        else if (value != 0)
        {
            sprites.Add(vipNumDic[(VIPNum)value]);
        }
        return sprites;
    }
    #endregion

    #region[武将排序规则]
    /// <summary>
    /// Comparison for List.Sort that orders heroes in descending order by MaxFight, then Star,
    /// Grade, Level and HeroID. Each step returns 1 when b ranks higher, so b sorts first, and 0
    /// comes back only when all five keys tie.
    /// </summary>
    public static int SortHeroList(RecruitHero a, RecruitHero b)
    {
        // While GuideProxy.inHeroGuide is set, hero 10020004 is placed ahead whether it arrives as
        // a or as b.
        if (GuideProxy.inHeroGuide)
        {
            if (a.HeroDB.HeroID == 10020004 && b.HeroDB.HeroID != 10020004)
                return -1;
            if (b.HeroDB.HeroID == 10020004 && a.HeroDB.HeroID != 10020004)
                return 1;
        }
        if (a.MaxFight != b.MaxFight)
        {
            // Only the sign of the difference is returned, so the result is always 1 or -1 here.
            return b.MaxFight - a.MaxFight > 0 ? 1 : -1;
        }
        if (a.Star != b.Star)
        {
            return b.Star - a.Star > 0 ? 1 : -1;
        }
        if (a.Grade != b.Grade)
        {
            return b.Grade - a.Grade > 0 ? 1 : -1;
        }
        if (a.Level != b.Level)
        {
            return (int)(b.Level - a.Level) > 0 ? 1 : -1;
        }
        if (a.HeroDB.HeroID != b.HeroDB.HeroID)
        {
            return b.HeroDB.HeroID - a.HeroDB.HeroID > 0 ? 1 : -1;
        }
        return 0;
    }
    #endregion
        
    #region[好友助战英雄排序规则]
    public static int SortFriendHeroList(NGTEmployHero a, NGTEmployHero b)
    {
        // Sorts friend heroes in descending order by power, then star, then the evolution level
        // looked up for each evolveid. Each step returns the raw difference cast to int, so a
        // positive result puts b first.
        if (a.power != b.power)
        {
            return b.power - a.power;
        }

        if (a.star != b.star)
        {
            return b.star - a.star;
        }

        if (a.evolveid != b.evolveid)
        {
            // Both evolution rows are fetched only when the ids differ, because equal ids need no
            // lookup.
            SanGuo.DB.HeroEvolution aEvolutionLv = DBStore.instance.getHeroEvolution((int)a.evolveid);
            SanGuo.DB.HeroEvolution bEvolutionLv = DBStore.instance.getHeroEvolution((int)b.evolveid);
            return bEvolutionLv.EvolutionLv - aEvolutionLv.EvolutionLv;
        }

        return 0;
    }
    #endregion


    #region[技能颜色]
    /// <summary>
    /// Skill kinds use the values 1, 2 and 4. SkillColor casts an int to this enum, so 3 or any
    /// other number finds no colour.
    /// </summary>
    public enum SkillColour
    {
        Skill = 1,//普通技能
        AngerSkill = 2,//怒气技能
        GiftSkill = 4,//天赋技能
    }

    /// 名字图表存放位置
    /// </summary>
    private static Dictionary<SkillColour, string> skillColorDic =
        new Dictionary<SkillColour, string>()
        {
            {SkillColour.Skill,"[74fd54]"},   //普通技能
            {SkillColour.AngerSkill,"[ff6e35]"},   //怒气技能
            {SkillColour.GiftSkill,"[54d7fd]"},    //天赋技能
        };

    /// <summary>
    /// 技能颜色
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string SkillColor(int star, string name)
    {
        // A known kind gives "[b]", then its colour tag, the name and a closing "[-]"; an unknown
        // kind returns an empty string. Example: SkillColor(2, "Roar") gives "[b][ff6e35]Roar[-]".
        StringBuilder coloredName = new StringBuilder();
        if (skillColorDic.ContainsKey((SkillColour)star))
        {
            coloredName.Append("[b]");  //加粗
            coloredName.Append(skillColorDic[(SkillColour)star]);
            coloredName.Append(name);
            coloredName.Append("[-]");
        }
        return coloredName.ToString();
    }
    #endregion

    #region[装备强化消耗银币]
    /// <summary>
    /// One tier of a coin-cost curve, parsed from text of the form level:factor1,factor2,factor3.
    /// Each factor is divided by 100000, so "10:200000,150000,500000" becomes level 10 with factors
    /// 2, 1.5 and 5.
    /// </summary>
    private class EquipIntensifyData
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        public float factor1;
        public float factor2;
        public float factor3;
        public EquipIntensifyData(string tierText)
        {
            string[] parts = tierText.Split(':');
            // TryParse leaves 0 in a field whose text does not parse. A tier without a colon, or
            // with fewer than three factors, throws IndexOutOfRangeException on parts[1] or
            // factors[2].
            int.TryParse(parts[0], out this.level);
            string[] factors = parts[1].Split(',');
            float factor = 0f;
            float.TryParse(factors[0], out factor);
            // factor is reused for all three parses. A failed TryParse sets it to 0, so a bad
            // field yields 0 rather than the previous factor.
            this.factor1 = factor / 100000;
            float.TryParse(factors[1], out factor);
            this.factor2 = factor / 100000;
            float.TryParse(factors[2], out factor);
            this.factor3 = factor / 100000;
        }
        /// <summary>
        /// Leaves all four fields at 0. EquipIntensifyCost uses this as its result when no tier
        /// matches.
        /// </summary>
        public EquipIntensifyData()
        {
        }
    }

    /// <summary>
    /// 装备强化消耗银币
    /// </summary>
    /// <returns></returns>
    public static double EquipIntensifyCost(int id, int level)
    {
        // Coin cost for raising equipment id to level. The semicolon-separated tiers of its cost
        // row are parsed in order, and the first tier whose level is at or above the target
        // supplies the factors. The result is Truncate(f1 × level^f2 + f3). Example: factors 2,
        // 1.5 and 5 at level 4 give 2 × 8 + 5 = 21.
        double cost = 0;
        List<EquipIntensifyData> listData = new List<EquipIntensifyData>();
        EquipIntensifyData data = new EquipIntensifyData();
        // With no cost row for id, the method returns 0. Otherwise the row is fetched a second
        // time on the next line.
        if (DBStore.instance.getEquipCoinCost(id) != null)
        {
            string tierText = DBStore.instance.getEquipCoinCost(id).Parameters;
            string[] tiers = tierText.Split(';');
            for (int i = 0; i < tiers.Length; i++)
            {
                listData.Add(new EquipIntensifyData(tiers[i]));
            }
            // The first tier whose level is at or above the target wins, so tiers must be stored
            // in ascending level order or a higher tier can shadow the right one.
            for (int i = 0; i < listData.Count; i++)
            {
                // When every tier's level is below the target, data keeps its zero factors and the
                // cost below comes out as 0.
                if (listData[i].level >= level)
                {
                    data = listData[i];
                    break;
                }
            }
            // Mathf.Pow works in float; the product is then widened to double, and Math.Truncate
            // drops the fraction.
            cost = Math.Truncate(data.factor1 * Mathf.Pow(level, data.factor2) + data.factor3);
        }
        
        return cost;
    }
    #endregion

    #region[治患](通用模块用于删除物体)
    /// <summary>
    /// 通用模块用于删除物体
    /// </summary>
    /// <param name="list"></param>
    public static void ClearList<T>(List<T> list) where T : UnityEngine.Object
    {
        // Destroys every object at once from the last index down, nulls each slot, then empties
        // the list. The list object itself stays with the caller, and a null list throws.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(list[i]);
            list[i] = null;
        }
        list.Clear();
    }
    #endregion

    #region[判断字符串是否为空]
    /// <summary>
    /// 判断字符串是否为空
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool StringNull(string value)
    {
        // Returns true for null, for an empty string, and for a string that starts with '\0',
        // whose first UTF-8 byte is 0. Every other string, whitespace included, gives false.
        bool isNull = false;
        if (value != null)
        {
            //判断字符串是否完全是空,两个字节=汉字
            byte[] valueNull = Encoding.UTF8.GetBytes(value);
            if (valueNull.Length == 0)
            {
                isNull = true;
            }
            else if (valueNull[0] != 0x00) //判断内容是\0的空
            {
                isNull = false;
            }
            else
            {
                isNull = true;
            }
            return isNull;
        }
        return true;
    }
    #endregion

    #region[时间(转化毫秒，老省时省力)]
    /// <summary>
    /// 时间(转化毫秒，老省时省力)
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int ColonTime(string info)
    {
        // Converts "h:m:s" text to milliseconds. A missing part, or one that fails to parse,
        // counts as 0, and anything after the third part is ignored. Example: "1:30" gives 3600000
        // + 1800000 = 5400000, and "0:0:45" gives 45000. A null string throws on Split.
        int time = 0;
        string[] parts = info.Split(':');
        int hour = 0;
        if (parts.Length > 0)
        {
            int.TryParse(parts[0], out hour);
        }
        int min = 0;
        if (parts.Length > 1)
        {
            int.TryParse(parts[1], out min);
        }
        int sec = 0;
        if (parts.Length > 2)
        {
            int.TryParse(parts[2], out sec);
        }
        // Computed in int, so hour values of 597 and up exceed int's range.
        time = (hour * 60 * 60 * 1000) + (min * 60 * 1000) + (sec * 1000);
        return time;
    }
    /// <summary>
    /// 分割出毫秒以上的时间分钟时间秒为字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static List<string> TimeString(int time)
    {
        // Splits a count of seconds into four strings: days, hours, minutes and seconds. Each unit
        // is removed with % once it has been taken. Any zero unit becomes "00". Example: 90061
        // gives ["1", "01", "01", "01"], and 59 gives ["00", "00", "00", "59"]; zero or negative
        // input gives four "00" entries.
        List<string> timeString = new List<string>();
        if ((time / 3600 / 24) > 0)
        {
            string _time = string.Empty;
            string timeTemp = (time / 3600 / 24).ToString();
            if (timeTemp.Length > 1)
            {
                _time = timeTemp;
            }
            else
            {
                _time += timeTemp;
            }
            timeString.Add(_time);
            // 86400 seconds per day, the same as the 3600 × 24 used in the test above.
            time = time % 86400;
        }
        else
        {
            timeString.Add("00");
        }

        if ((time / 3600) > 0)
        {
            string _time = string.Empty;
            string timeTemp = (time / 3600).ToString();
            if (timeTemp.Length > 1)
            {
                _time = timeTemp;
            }
            else
            {
                // Single-digit hours get a leading zero, so 5 becomes "05". Minutes and seconds
                // below follow the same pattern.
                _time = "0";
                _time += timeTemp;
            }
            timeString.Add(_time);
            time = time % 3600;
        }
        else
        {
            timeString.Add("00");
        }

        if ((time / 60) > 0)
        {
            string _time = string.Empty;
            string timeTemp = (time / 60).ToString();
            if (timeTemp.Length > 1)
            {
                _time = timeTemp;
            }
            else
            {
                _time = "0";
                _time += timeTemp;
            }
            timeString.Add(_time);
            time = time % 60;
        }
        else
        {
            timeString.Add("00");
        }
        if (time > 0)
        {
            string _time = string.Empty;
            string timeTemp = time.ToString();
            if (timeTemp.Length > 1)
            {
                _time = timeTemp;
            }
            else
            {
                _time = "0";
                _time += timeTemp;
            }
            timeString.Add(_time);
        }
        else
        {
            timeString.Add("00");
        }
        return timeString;
    }


    /// <summary>
    /// 分割出毫秒以上的时间分钟时间秒为字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static List<string> TimeString(float time)
    {
        // Float overload. A part is added only when its quotient is positive, which is true for
        // every quotient when time is positive. Positive input therefore gives four unpadded
        // parts, while 0 or a negative value gives a single part. Example: 3725.5 gives ["0", "1",
        // "2", "5"], and 0 gives ["0"].
        List<string> timeString = new List<string>();
        if ((time / 3600 / 24) > 0)
        {
            timeString.Add(((int)(time / 3600 / 24)).ToString());
            time = time % 86400;
        }
        if ((time / 3600) > 0)
        {
            timeString.Add(((int)(time / 3600)).ToString());
            time = time % 3600;
        }
        if ((time / 60) > 0)
        {
            timeString.Add(((int)(time / 60)).ToString());
            time = time % 60;
        }
        // The seconds part is always added, and any fraction is truncated by the int cast.
        timeString.Add(((int)time).ToString());
        return timeString;
    }
    #endregion

    #region[检查是否在服务器维护时间]
    /// <summary>
    /// 检查是否在服务器维护时间
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static bool ServerMeetTime(long info)
    {
        // True once serverTime, cast to long, reaches info plus a fixed 8 × 60 × 60 × 10000000 =
        // 288000000000 in serverTime's units. Equality counts as reached.
        bool isMeetTime = false;
        if ((long)Game.GetTimeManager().serverTime >= info + 8 * 60 * 60 * 10000000L)
        {
            isMeetTime = true;
        }
        else
        {
            isMeetTime = false;
        }
        return isMeetTime;
    }
    #endregion

    #region[时间戳转换成时间]
    public static DateTime SeverTimeCDate(long time)
    {
        // Turns a Unix timestamp in seconds into a wall-clock DateTime in the game's zone.
        // ToLocalTime shifts the epoch by the device's offset, and subtracting that same offset,
        // measured at the epoch by GetCurTimeZoneUtcOffset, cancels it. That leaves epoch + time +
        // gameTimeZone hours. Example: time 0 with gameTimeZone 8 gives 08:00 on the epoch day,
        // whatever the device's zone.
        double timeZone = Game.Instance().gameTimeZone * 3600 - GetCurTimeZoneUtcOffset();
        return TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 01, 01, 00, 0, 0)).AddSeconds(time + timeZone);

    }

    public static double GetCurTimeZoneUtcOffset()
    {
        // The device zone's UTC offset in seconds as it applied at the Unix epoch, the same
        // instant ToLocalTime converts in SeverTimeCDate, so the two match. A device eight hours
        // east of UTC returns 28800.
        return TimeZone.CurrentTimeZone.GetUtcOffset(new System.DateTime(1970, 01, 01, 00, 0, 0)).TotalSeconds;
    }
    #endregion

    #region[时间类型时间戳相关]
    /// <summary>
    /// time是20160808 切出时间进行判断 返回秒数
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static double TimeIntTypeTo(int time)
    {
        // Reads time as yyyyMMdd digits and counts whole days from the server's current date to
        // that date. It then converts the days to seconds and subtracts serverRemainTime. Fewer
        // than eight digits, an earlier year, or an earlier month of this year returns 0.
        char[] timeChar = time.ToString().ToCharArray();
        if (timeChar.Length > 7)
        {
            DateTime dt = Game.GetTimeManager().serverDataTime();
            int year = int.Parse(new string(new char[] { timeChar[0], timeChar[1], timeChar[2], timeChar[3], }));
            int month = int.Parse(new string(new char[] { timeChar[4], timeChar[5], }));
            int day = int.Parse(new string(new char[] { timeChar[6], timeChar[7], }));
            int count = 0;
            // A later year counts the days left in the server's year, including today, the full
            // years in between, plus the days of the target year before the target day. Example:
            // server on day 20 of month
            // 11, target day 5 of month 1: lastYear gives 31 + (30 − 19) = 42 and currentYear
            // gives 0 + 4, so 46 days.
            if (year > dt.Year)
            {
                count = lastYear(dt.Year, dt.Month, dt.Day - 1);
                for (int y = dt.Year + 1; y < year; y++)
                {
                    count += AllMonthDay(1, 12, y);
                }
                count += currentYear(year, month - 1, day - 1);
            }
            if (year < dt.Year)
            {
                return 0;
            }
            else if (year == dt.Year)
            {
                // A later month this year goes through lastMonthDay. Example: today is day 10 of
                // month 3 and the target is day 25 of month 5, giving (31 + 30) − 9 + 24 = 76.
                if (month > dt.Month)
                {
                    count = lastMonthDay(dt.Year, dt.Month, month - 1, day - 1, dt.Day - 1);
                }
                else if (month == dt.Month)
                {
                    // Same month: the plain difference of the day numbers, which is negative when
                    // the target day has passed.
                    count = day - dt.Day;
                }
                else if (month < dt.Month)
                {
                    return 0;
                }
            }
            // Whole days become seconds, and serverRemainTime is subtracted from them.
            return DaySwitchSecond(count) - Game.GetTimeManager().serverRemainTime();
        }
        return 0;
    }

    /// <summary>
    /// time是20160808 切出时间进行判断 返回天数
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static int TimeIntTypeToDay(int time)
    {
        // Same parsing and branching as TimeIntTypeTo, but returns the day count itself instead of
        // seconds.
        char[] timeChar = time.ToString().ToCharArray();
        if (timeChar.Length > 7)
        {
            DateTime dt = Game.GetTimeManager().serverDataTime();

            int year = int.Parse(new string(new char[] { timeChar[0], timeChar[1], timeChar[2], timeChar[3], }));
            int month = int.Parse(new string(new char[] { timeChar[4], timeChar[5], }));
            int day = int.Parse(new string(new char[] { timeChar[6], timeChar[7], }));
            int count = 0;
            if (year > dt.Year)
            {
                count = lastYear(dt.Year, dt.Month, dt.Day - 1);
                for (int y = dt.Year + 1; y < year; y++)
                {
                    count += AllMonthDay(1, 12, y);
                }
                count += currentYear(year, month - 1, day - 1);
            }
            if (year < dt.Year)
            {
                return 0;
            }
            else if (year == dt.Year)
            {
                if (month > dt.Month)
                {
                    count = lastMonthDay(dt.Year, dt.Month, month - 1, day - 1, dt.Day - 1);
                }
                else if (month == dt.Month)
                {
                    count = day - dt.Day;
                }
                else if (month < dt.Month)
                {
                    return 0;
                }
            }

            // Holds 0 when the target is today.
            return count;
        }
        return 0;
    }

    /// <summary>
    /// 天数转成秒数
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    private static double DaySwitchSecond(int day)
    {
        // day × 86400 is computed in int before the widening assignment, so more than 24855 days
        // exceeds int's range.
        double second = 0;
        second = day * 24 * 60 * 60;
        return second;
    }
    /// <summary>
    /// 距离今年还有多少天
    /// </summary>
    /// <param name="year"></param>
    /// <param name="day"></param>
    private static int lastYear(int year, int month, int day)
    {
        int allday = 0;
        // Days from the given day to the end of the year: the whole months after month, plus what
        // remains of month. Callers pass today minus one, so today is counted; month 12 with 29
        // passed gives 0 + 31 − 29 = 2.
        allday = AllMonthDay(month + 1, 12, year);
        allday += AllMonthDay(month, month, year) - day;
        return allday;
    }
    /// <summary>
    /// 今年已经过去多少天
    /// </summary>
    /// <param name="year"></param>
    /// <param name="day"></param>
    private static int currentYear(int year, int month, int day)
    {
        int allday = 0;
        // Days of the year before the target day: full months 1 through month, plus day. Callers
        // pass the month before the target and the target day minus one, so month 1, day 5 gives 0
        // + 4 = 4.
        allday = AllMonthDay(1, month, year);
        allday += day;
        return allday;
    }
    /// <summary>
    /// 相差的时间天数
    /// </summary>
    /// <param name="year"></param>
    /// <param name="lastMonth"></param>
    /// <param name="month"></param>
    /// <param name="day"></param>
    /// <param name="lastDay"></param>
    /// <returns></returns>
    private static int lastMonthDay(int year, int lastMonth, int month, int day, int lastDay)
    {
        int allday = 0;
        // AllMonthDay counts both endpoint months, lastMonth through month. The days already gone
        // in lastMonth are then removed, and the target's day is added.
        allday = AllMonthDay(lastMonth, month, year) - lastDay;
        allday += day;
        return allday;
    }
    /// <summary>
    /// 判断年份闰年
    /// </summary>
    /// <param name="year">今年</param>
    /// <returns></returns>
    private static bool YearDayBissextile(int year)
    {
        // Gregorian rule: divisible by 4 but not by 100, or divisible by 400. So 400 and 104 are
        // leap years and 100 is not.
        if (((year % 4 == 0) && (year % 100 != 0)) || (year % 400 == 0))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 从起始月份到结束月份总共有多少天
    /// </summary>
    /// <param name="startMonth">从xx月</param>
    /// <param name="endMonth">到xx月</param>
    /// <returns></returns>
    private static int AllMonthDay(int startMonth, int endMonth, int year)
    {
        // Inclusive month range, startMonth through endMonth. An endMonth above 12 returns 0, and
        // so does a start after the end, because the loop never runs. Example: months 3 to 4 give
        // 31 + 30 = 61.
        int allday = 0;
        if (endMonth <= 12)
        {
            for (int i = startMonth; i < endMonth + 1; i++)
            {
                allday += MonthDay(year, i);
            }
        }
        return allday;
    }
    /// <summary>
    /// 每个月的天数
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <returns></returns>
    private static int MonthDay(int year, int month)
    {
        switch (month)
        {
            case 1:
                return 31;//31
            case 2:
                // February alone depends on year. The callers pass the year whose months are counted.
                if (YearDayBissextile(year))
                {
                    return 29;//29
                }
                return 28;//28
            case 3:
                return 31;//31
            case 4:
                return 30;//30
            case 5:
                return 31;//31
            case 6:
                return 30;//30
            case 7:
                return 31;//31
            case 8:
                return 31;//31
            case 9:
                return 30;//30
            case 10:
                return 31;//31
            case 11:
                return 30;//30
            case 12:
                return 31;//31
            // Months outside 1–12 contribute 0.
            default:
                break;
        }
        return 0;
    }


    /// <summary>
    /// 根据时间列表+延时来计算出出发时间
    /// </summary>
    /// <param name="servertime"></param>
    /// <param name="day"></param>
    /// <returns></returns>
    public static double DataTimeInDelayedS(double servertime, List<int> day)
    {
        // Returns the game-zone midnight timestamp of the first day from today onward whose
        // DayOfWeek, Sunday 0 to Saturday 6, appears in day. Today counts if it matches, and an
        // empty list returns today's midnight.
        DateTime timeData = new DateTime();
        timeData = CommonDefine.SeverTimeCDate((long)servertime);
        //获取时间戳为这天的0点的是时间戳 每日0包括这一天
        bool isData = false;

        // Subtracting the game-zone hour, minute and second lands on that day's midnight. Any
        // fraction in servertime is kept.
        double value = servertime - timeData.Hour * 3600 - timeData.Minute * 60 - timeData.Second;

        while (!isData)
        {
            if (day.Count > 0)
            {
                for (int i = 0; i < day.Count; i++)
                {
                    // The whole list is scanned even after a match, because the flag only ends the
                    // outer loop.
                    if (day[i] == (int)timeData.DayOfWeek)
                    {
                        isData = true;
                    }
                }
                if (!isData)
                {
                    // Moves forward one day and recomputes the weekday from the new midnight.
                    // Example: today is Friday (5) and day is [1], so three steps land on Monday.
                    value += 86400;
                    timeData = CommonDefine.SeverTimeCDate((long)value);
                }
            }
            else
            {
                isData = true;
            }
        }
        return value;

    }

    /// <summary>
    /// 根据时间列表+延时来计算出出发时间
    /// </summary>
    /// <param name="servertime"></param>
    /// <param name="day"></param>
    /// <returns></returns>
    public static double DataTimeInDelayedS(double servertime, List<int> day, int optime)
    {
        // Same weekday search as the two-argument overload. optime seconds are then added to the
        // chosen midnight, for example 72000 for 20:00.
        DateTime timeData = new DateTime();
        timeData = CommonDefine.SeverTimeCDate((long)servertime);
        //获取时间戳为这天的0点的是时间戳 每日0包括这一天
        bool isData = false;

        double value = servertime - timeData.Hour * 3600 - timeData.Minute * 60 - timeData.Second;

        while (!isData)
        {
            if (day.Count > 0)
            {
                for (int i = 0; i < day.Count; i++)
                {
                    if (day[i] == (int)timeData.DayOfWeek)
                    {
                        isData = true;
                    }
                }
                if (!isData)
                {
                    value += 86400;
                    timeData = CommonDefine.SeverTimeCDate((long)value);
                }
            }
            else
            {
                isData = true;
            }
        }
        return value + optime;

    }
    #endregion

    #region[筛选消耗物品和银币]
    /// <summary>
    /// Item amounts from the last MountEquipContent run, keyed by item id. Each run assigns a new
    /// dictionary, so a reference taken earlier keeps the older result.
    /// </summary>
    public Dictionary<int, int> MountEquipItem
    {
        get
        {
            return consumeItem;
        }
    }
    /// <summary>
    /// CombineCost totals from the last run, keyed by cost id, and replaced the same way.
    /// </summary>
    public Dictionary<int, int> MountEquipMoney
    {
        get
        {
            return consumeMoney;
        }
    }
    /// <summary>
    /// Set once, when this instance is created, from whatever the Facade holds then. If
    /// RetrieveProxy returns no PlayerBagProxy, the as cast leaves null and the crafting check
    /// throws on first use.
    /// </summary>
    PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

    Dictionary<int, int> consumeItem = new Dictionary<int, int>();
    Dictionary<int, int> consumeMoney = new Dictionary<int, int>();

    public bool MountEquipContent(int tid, int count)
    {
        // Fresh dictionaries on every call, so no result carries over between checks.
        // JudgeMountEquip fills them in place through its recursion.
        consumeItem = new Dictionary<int, int>();
        consumeMoney = new Dictionary<int, int>();
        return JudgeMountEquip(tid, count, consumeItem, consumeMoney);
    }
    /// <summary>
    /// 检测 并且作为递归跳出条件
    /// </summary>
    /// <param name="tid"></param>
    /// <param name="count"></param>
    /// <param name="itemDic">物品Dic(检测的在这里存)</param>
    /// <param name="moneyDic">消耗银币Dic(检测的在这里存)</param>
    /// <returns></returns>
    private bool JudgeMountEquip(int tid, int count, Dictionary<int, int> itemDic, Dictionary<int, int> moneyDic)
    {
        // Recursive check of whether count of item tid can be had from the bag plus crafting.
        // itemDic records how much of each item's bag stock has already been claimed, and moneyDic
        // accumulates CombineCost entries. The method returns true when the bag covers the need or
        // the recursion over components succeeds, and false when an item is short and has no
        // CombineRequire.
        Item item = DBStore.instance.getItem(tid);

        int ssdf = 0;

        if (itemDic.ContainsKey(tid))
        {
            // Adds back what earlier branches already recorded for tid, so stock claimed elsewhere
            // is not counted twice.
            ssdf = count - playerBagProxy.GetItemCountByID(tid) + itemDic[tid];
        }
        else
        {
            // Example: need 3, bag holds 1, nothing recorded yet, so ssdf = 2.
            ssdf = count - playerBagProxy.GetItemCountByID(tid);
        }
        //所需要的装备数量-背包装备数量>0 表示不够 需要组合另一层
        if (ssdf > 0)
        {
            // When ssdf is positive, each CombineCost entry is added once per call to moneyDic and
            // summed by id with entries from other branches.
            if (item.CombineCost.Count != 0)
            {
                for (int j = 0; j < item.CombineCost.Count; j++)
                {
                    if (moneyDic.ContainsKey(item.CombineCost[j].id))
                    {
                        moneyDic[item.CombineCost[j].id] += item.CombineCost[j].count;
                    }
                    else
                    {
                        moneyDic.Add(item.CombineCost[j].id, item.CombineCost[j].count);
                    }
                }
            }
            // Records tid's whole bag stock as used before recursing into its components.
            if (itemDic.ContainsKey(tid))
            {
                itemDic[tid] += playerBagProxy.GetItemCountByID(tid);
            }
            else
            {
                itemDic.Add(tid, playerBagProxy.GetItemCountByID(tid));
            }
            //如果有装备组合材料就递归ID 没有就不做操作
            if (item.CombineRequire.Count != 0)
            {
                // Each component is required ssdf × its per-item count. Continuing the example, a
                // shortfall of 2 with a recipe needing 2 of item B asks for 4 of B.
                for (int j = 0; j < item.CombineRequire.Count; j++)
                {
                    //如果组合组笨false就直接结束 不然继续
                    if (!JudgeMountEquip(item.CombineRequire[j].id, (ssdf) * item.CombineRequire[j].count, itemDic, moneyDic))
                    {
                        return JudgeMountEquip(item.CombineRequire[j].id, (ssdf) * item.CombineRequire[j].count, itemDic, moneyDic);
                    }
                }
                return true;
            }
            // Short and no recipe, so the item cannot be obtained. moneyDic may already hold this
            // item's costs added above.
            return false;
        }
        //够合成 直接计算消耗的物品的合成消耗物品
        if (itemDic.ContainsKey(tid))
        {
            // The bag covers it: count is added to the amount already recorded
            // for tid.
            itemDic[tid] += count;
        }
        else
        {
            itemDic.Add(tid, count);
        }
        return true;
    }
    #endregion
    #region[位运算]
    /// <summary>
    /// 简易方法，检查一个2的正数幂级
    /// &的二进制运算,2与1，4与3等1的位置全都不一样,
    /// 比如2与1，他们的1的位置都不同所以&之后等于0
    /// 记住，1 & 0 = 0 , 1 & 1 = 1 记住这个运算规则很重要
    /// 还有这条规则 1 & 1 = 1，,1 | 1 = 1,,1 ^ 1 = 0,
    /// 1 | 2 = 3(1|2为什么等于3呢,因为运算的时候是,
    /// 不进位的加法运算，1|2,为什么等于3，因为
    /// 1 = 0001,2 = 0010 ,所以相加为0011，也即3，下边其他同理理解)
    /// ~ 非运算符 , 是单目运算符 还有 一下2点
    /// 左移 value << count
    /// 右移 value >> count
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public static bool IsBinPower(long n)
    {
        // Operator precedence makes this n & (n − 1), which clears the lowest set bit and leaves 0
        // only for a single bit. Example: 8 & 7 = 0 gives true, and 6 & 5 = 4 gives false. 0 also
        // gives true, and so does long.MinValue, the only negative that passes.
        return (n & n - 1) == 0;
    }

    //获取2的幂级 x代表几次幂,2为底
    public static long GetBinPower(int x)
    {
        // Math.Pow returns a double, which is exact for these powers. x from 0 to 62 gives 1 up to
        // 1L << 62, negative x truncates to 0, and 63 or more is beyond long's positive range.
        return (long)Math.Pow(2, x);
    }

    /// <summary>
    /// 获取一个正整数的二进制表示字符
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public static string GetBin(long n)
    {
        // Base-2 text without leading zeros, so 13 gives "1101". Negative values give their
        // 64-digit two's-complement form.
        return Convert.ToString(n, 2);
    }


    /// <summary>
    /// 生成组合2进制权限码
    /// 2^(n-1) n>=1
    /// </summary>
    /// <param name="arr">组合的权限码数组</param>
    /// <returns></returns>
    public static long GenAuthCode(params long[] arr)
    {
        // ORs single-bit codes into one mask, for example GenAuthCode(1, 4, 8) = 13. Each element
        // is checked inside the ForEach, so the first invalid value throws and no partial mask is
        // returned.
        if (arr == null)
        {
            throw new Exception("权限值数组不允许为空,Grass.BinAuth.GenAuthCode()");
        }

        long code = 0;

        arr.ToList().ForEach(x =>
        {
            if (!IsBinPower(x))
            {
                throw new Exception(string.Format("值 {0} 为无效的鉴权码不是2的幂级", x));
            }

            // Only values IsBinPower accepted reach this test. The negative branch therefore
            // catches long.MinValue, and the upper bound allows up to 1L << 62 inclusive.
            if (x < 0 || x > 1L << 62)
            {
                throw new Exception(string.Format("鉴权值 {0} 应大于 0 小于 4611686018427387904", x));
            }

            // 0 passes both checks and adds nothing, and a repeated bit is harmless under OR.
            code |= x;
        });

        return code;
    }

    /// <summary>
    /// 添加 authCode 2进制权限码
    /// </summary>
    /// <param name="authCode"></param>
    /// <param name="auth"></param>
    /// <returns></returns>
    public static long AddAuth(long authCode, long auth)
    {

        // Same two checks as GenAuthCode, so a bad auth throws before authCode is touched.
        if (!IsBinPower(auth))
        {
            throw new Exception(string.Format("值 {0} 为无效的鉴权码不是2的幂级", auth));
        }

        if (auth < 0 || auth > 1L << 62)
        {
            throw new Exception(string.Format("鉴权值 {0} 应大于 0 小于 4611686018427387904", auth));
        }

        // Adding a bit that is already set changes nothing. Example: AddAuth(9, 4) = 13.
        authCode |= auth;

        return authCode;
    }

    /// <summary>
    /// 删除 authCode 2进制权限码
    /// </summary>
    /// <param name="authCode"></param>
    /// <param name="auth"></param>
    /// <returns></returns>
    public static long RemoveAuth(long authCode, long auth)
    {
        if (!IsBinPower(auth))
        {
            throw new Exception(string.Format("值 {0} 为无效的鉴权码不是2的幂级", auth));
        }

        if (auth < 0 || auth > 1L << 62)
        {
            throw new Exception(string.Format("鉴权值 {0} 应大于 0 小于 4611686018427387904", auth));
        }

        // Clears the bit by ANDing with its complement: RemoveAuth(13, 4) = 9. Removing a bit that
        // is not set returns authCode unchanged.
        authCode &= ~auth;

        return authCode;
    }

    /// <summary>
    /// 检查是否拥有指定权限码
    /// </summary>
    /// <param name="authCode"></param>
    /// <param name="auth"></param>
    /// <returns></returns>
    public static bool IsHasAuth(long authCode, long auth)
    {
        // A non-power-of-two auth throws before the range check. auth 0 passes IsBinPower and is
        // then rejected below.
        if (!IsBinPower(auth))
        {
            throw new Exception(string.Format("值 {0} 为无效的鉴权码不是2的幂级", auth));
        }

        // Any authCode of 0 or below gives false, including a negative code that has the requested
        // bit set.
        if (authCode <= 0 || auth <= 0)
        {
            return false;
        }

        // True when the masked bits equal auth. IsHasAuth(13, 4) sees 13 & 4 = 4 and returns true;
        // IsHasAuth(9, 4) sees 0 and returns false.
        return auth == (authCode & auth);
    }

    #endregion
    #region[是否拥有指定槽位类型]
    /// <summary>
    /// 检查是否拥有指定槽位类型
    /// </summary>
    /// <param name="authCode"></param>
    /// <param name="auth"></param>
    /// <returns></returns>
    public static bool ISArtifactOps(int type, int pos)
    {
        bool isValidate = false;

        // True only when the configured slot at pos has the same Type as type.
        ArtifactSlot artifactSlot = DBStore.instance.getArtifactSlot(pos);
        //判断是同一种类型锦囊
        if (artifactSlot.Type == type)
        {   
            isValidate = true;
        }
        else
        {
            isValidate = false;
        }


        return isValidate;
    }
    #endregion

    #region[锦囊操作英雄]
    /// <summary>
    /// 锦囊操作适合的英雄
    /// </summary>
    /// <param name="artifactId">锦囊id</param>
    /// <param name="herotype">英雄兵种</param>
    /// <returns></returns>
    public static bool IsArtifactHero(int artifactId, int herotype)
    {
        // False for a missing artifact row, an empty Career list, or a herotype that Career does
        // not contain.
        Artifact artifact = DBStore.instance.getArtifact(artifactId);
        if (artifact != null && artifact.Career.Count > 0 && artifact.Career.Contains(herotype))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region[设置属性样式]
    /// <summary>
    /// 设置属性样式
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static string PropertyValueText(int propertyID, int propertyValue)
    {
        // Role base row 196 holds a comma-separated list of property ids that are shown with a
        // percentage. It is re-read and parsed on every call, and int.Parse throws on any entry
        // that is not a plain integer.
        string[] strs = DBStore.instance.getRoleBase(196).Value.Split(',');

        List<int> listData = new List<int>();
        for (int i = 0; i < strs.Length; i++)
        {
            listData.Add(int.Parse(strs[i]));
        }

        if (listData.Contains(propertyID))
        {
            // Listed ids show the raw value followed, in brackets, by value / 1000 to one decimal:
            // 1500 gives "[b][148a1c]1500[-][88685e][1.5%][-]". Zero or negative values show 0 and
            // 0%.
            if (propertyValue > 0)
            {
                return string.Format(
                    "[b][148a1c]{0}[-][88685e][{1}%][-]", propertyValue, string.Format("{0:f1}", (float)(propertyValue) / 1000));
            }
            return string.Format(
                "[b][148a1c]{0}[-][88685e][{1}%][-]", 0, 0);
        }
        // Ids not in the list show only the bold coloured value, negatives included.
        return string.Format(
            "[b][148a1c]{0}[-]", propertyValue);
    }
    #endregion

    #region[显示战力英雄成长加成]
    /// <summary>
    /// 设置属性样式
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static float ShowPropertyGrowLabel(HeroProperty id, int growValue)
    {
        // Each growth id 1–5 multiplies growValue by the Value of the hero base row with the same
        // number, and returns the raw growValue when that row is missing. Example: growValue 12
        // with a row value of 0.5 gives 6.
        switch (id)
        {
            case HeroProperty.HPGrowth:
                if (DBStore.instance.getHeroBase(1) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(1).Value;
                }
                return growValue;
            case HeroProperty.ATKGrowth:
                if (DBStore.instance.getHeroBase(2) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(2).Value;
                }
                return growValue;
            case HeroProperty.DEFGrowth:
                if (DBStore.instance.getHeroBase(3) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(3).Value;
                }
                return growValue;
            case HeroProperty.MATKGrowth:
                if (DBStore.instance.getHeroBase(4) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(4).Value;
                }
                return growValue;
            case HeroProperty.MDEFGrowth:
                if (DBStore.instance.getHeroBase(5) != null)
                {
                    return growValue * DBStore.instance.getHeroBase(5).Value;
                }
                return growValue;
        }
        // Any property other than the five growth ids returns 0.
        return 0;
    }
    #endregion

    #region[装备种类]
    /// <summary>
    /// Sprite names by equipment position. HeroEquipPosSpr casts an int position to
    /// HeroEquip.EquipPos for the lookup.
    /// </summary>
    private static Dictionary<HeroEquip.EquipPos, string> HeroEquipSortDic =
    new Dictionary<HeroEquip.EquipPos, string>()
    {
            {HeroEquip.EquipPos.BH,"Sanguo_UI_BGeneral_Baihu"},
            {HeroEquip.EquipPos.GC,"Sanguo_UI_BGeneral_Gouchen"},
            {HeroEquip.EquipPos.QL,"Sanguo_UI_BGeneral_LONG"},
            {HeroEquip.EquipPos.TS,"Sanguo_UI_BGeneral_Tengshe"},
            {HeroEquip.EquipPos.XW,"Sanguo_UI_BGeneral_Xuanwu"},
            {HeroEquip.EquipPos.ZQ,"Sanguo_UI_BGeneral_Zhuque"},
    };

    /// <summary>
    /// 装备种类
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string HeroEquipPosSpr(int pos)
    {
        // An unknown position returns an empty string.
        if (HeroEquipSortDic.ContainsKey((HeroEquip.EquipPos)pos))
        {
            return HeroEquipSortDic[(HeroEquip.EquipPos)pos];
        }
        return string.Empty;
    }
    #endregion

    #region[卡牌等阶(本来能根据ID切出等阶但是保证稳定性还是从新读取表)]
    /// <summary>
    /// 卡牌等阶
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static int HeroEvolutionID(uint evolutionID)
    {
        // The uint id is cast to int before the lookup. When no evolution row exists, the method
        // returns 0.
        SanGuo.DB.HeroEvolution heroEvolution = DBStore.instance.getHeroEvolution((int)evolutionID);
        if (heroEvolution != null)
        {
            return heroEvolution.EvolutionLv;
        }
        return 0;
    }
    #endregion

    #region[通过某个模块的等级判断当前角色等级 返回Bool值]

    public static bool PlayerLevelSatisfy(UpdateSytemType moduleID, int playerlevel = 0)
    {
        // A playerlevel of 0 means the current player level is used; any other value is checked
        // instead. Each case compares one opening level from a config table with level and opens
        // when level is at least that value, so an equal level counts as open.
        PlayerProxy playerProxy = Facade.Instance
            .RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        //判断传进来的等级如果大于0就是要判断的级别
        int level = playerlevel == 0 ? playerProxy.level : playerlevel;
        // Opening levels come from several tables. Some rows hold numbers, some hold strings
        // parsed with int.Parse, which throws on non-numeric text, and some hold arrays of which
        // element 0 is used.
        switch (moduleID)
        {
            //武将开放等级                                                                                                                                                                      
            case UpdateSytemType.UP_HERO:
                //升级英雄的功能等级
                if (DBStore.instance.getFunctionOpen(19).OpenLevel > level)
                {
                    return false;
                }
                // Reached when OpenLevel is at most level. With an OpenLevel of 15, level 15 opens
                // and level 14 does not.
                return true;
            //神兵开放等级
            case UpdateSytemType.UP_EQUIP:
                if (DBStore.instance.getHeroBase(43).Value > level)
                {
                    return false;
                }
                return true;
            //技能开放等级
            case UpdateSytemType.UP_HERO_SKILL:
                if (DBStore.instance.getHeroBase(44).Value > level)
                {
                    return false;
                }
                return true;
            //武将进阶开放等级
            case UpdateSytemType.UP_HERO_EVOLUTION:
                if (DBStore.instance.getEquipBase(26).Value > level)
                {
                    return false;
                }
                return true;
            //神兵强化开放等级
            case UpdateSytemType.UP_EQUIP_FORGE:
                if (DBStore.instance.getEquipBase(11).Value > level)
                {
                    return false;
                }
                return true;
            //装备开放等级
            case UpdateSytemType.UP_NEWEQUIP:
            // Three equipment modules share one opening level, from role base row 161.
            case UpdateSytemType.UP_NEWEQUIP_INTENSIFY:
            case UpdateSytemType.UP_NEWEQUIP_EQUIP:
                if (int.Parse(DBStore.instance.getRoleBase(161).Value) > level)
                {
                    return false;
                }
                return true;
            //装备提升开放等级
            case UpdateSytemType.UP_NEWEQUIP_STAR:
                if (int.Parse(DBStore.instance.getRoleBase(162).Value) > level)
                {
                    return false;
                }
                return true;
            //装备宝石镶嵌开放等级
            case UpdateSytemType.UP_NEWEQUIP_GEM:
                if (DBStore.instance.getEquipBase(13).Value > level)
                {
                    return false;
                }
                return true;
            //武将升星级别
            case UpdateSytemType.UP_HERO_STAR:
                if (DBStore.instance.getHeroBase(45).Value > level)
                {
                    return false;
                }
                return true;
            //武将等级
            case UpdateSytemType.UP_HERO_LEVEL:
                if (DBStore.instance.getHeroBase(22).Value > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_FRIEND:
                if (int.Parse(DBStore.instance.getRoleBase(206).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_RELICS:
                if (int.Parse(DBStore.instance.getCampBase(150).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_MINE:
                if (DBStore.instance.getMineBase(1).Value[0] > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_APPOINT:
                if (int.Parse(DBStore.instance.getOfficeBase(1).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_TALENT:
                if (DBStore.instance.getTalentBase(1).Value1 > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_ACTIVITY:
                if (DBStore.instance.getFunctionOpen(10).OpenLevel > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_EMBATTLE_PROMPT:
                if (int.Parse(DBStore.instance.getRoleBase(231).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_OFFICE:
                // Reads the same office base row as UI_APPOINT, so both open at the same level.
                if (int.Parse(DBStore.instance.getOfficeBase(1).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_TEAMBATTLE:
                if (DBStore.instance.getParameters(7).Value[0] > level)
                {
                    return false;
                }
                return true;
            
            //武将碎片开放等级
           case UpdateSytemType.UI_HEROSOUL:
                if (int.Parse(DBStore.instance.getRoleBase(232).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_TOPMATCH:
                if (DBStore.instance.getParameters(40).Value[0] > level)
                {
                    return false;
                }
                return true;
            //世界BOSS
            case UpdateSytemType.UI_WORLDBOSS:
                if (DBStore.instance.getWorldBossBase(14).Value[0] > level)
                {
                    return false;
                }
                return true;
            //军团侵略
            case UpdateSytemType.UP_GUILD_INVADE:
                if (DBStore.instance.getBarbarianBase(15).Value[0] > level)
                {
                    return false;
                }
                return true;
            //兵种配置
            case UpdateSytemType.UI_HERO_ARMS:
                if (int.Parse(DBStore.instance.getRoleBase(238).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_RECRUIT:
                if (int.Parse(DBStore.instance.getRoleBase(239).Value) > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HERO_TREASURE:
                if (DBStore.instance.getTreasureBase(7).Value[0] > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_TRAVEL:
                if (DBStore.instance.getTravelBase(1).Value[0] > level)
                {
                    return false;
                }
                return true;
            case UpdateSytemType.UI_HOME:
                if (int.Parse(DBStore.instance.getHomeBase(9).Value) > level)
                {
                    return false;
                }
                return true;


        }
        // A module without a case counts as closed.
        return false;
    }


    #endregion


    #region[通过某个武将的等级判断UI界面 UpdateSytemType对应的功能界面 是否可以开启]
    /// <summary>
    /// 通过某个武将的等级判断UI界面是否可以开启
    /// </summary>
    /// <param name="moduleID"></param>
    /// <param name="heroLevel"></param>
    /// <returns></returns>
    public static bool ShowModuleHeroLevelISOpen(UpdateSytemType moduleID, int heroLevel)
    {
        // Compares a hero's level, not the player's, with per-module thresholds. Several cases
        // also require the player level to be below the Value of hero base row 47, so they open
        // only inside that window.
        int level = heroLevel;
        PlayerProxy playerProxy = Facade.Instance
            .RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        switch (moduleID)
        {
            //武将进阶开放等级
            case UpdateSytemType.UP_HERO_EVOLUTION:
                // The threshold rows here differ from the ones PlayerLevelSatisfy uses for the
                // same module ids.
                if (DBStore.instance.getEquipBase(27).Value > level)
                {
                    return false;
                }
                return true;
            //神兵强化开放等级
            case UpdateSytemType.UP_EQUIP_FORGE:
                if (DBStore.instance.getEquipBase(25).Value > level)
                {
                    return false;
                }
                return true;
            //技能开放等级
            case UpdateSytemType.UP_HERO_SKILL:
                // Skill upgrade needs all three: hero level at least row 44, player level below
                // row 47, and SytemBtnType's player-level check against row 48.
                if (DBStore.instance.getHeroBase(44).Value <= level
                    && DBStore.instance.getHeroBase(47).Value > playerProxy.level
                    && SytemBtnType(moduleID))
                {
                    return true;
                }
                return false;
            //装备开放等级
            case UpdateSytemType.UP_NEWEQUIP_EQUIP:
                // The three equipment modules use the same test, with role base row 219 as the
                // hero threshold.
                if (int.Parse(DBStore.instance.getRoleBase(219).Value) <= level
                    && DBStore.instance.getHeroBase(47).Value > playerProxy.level)
                {
                    return true;
                }
                return false;
            //装备强化开放等级
            case UpdateSytemType.UP_NEWEQUIP_INTENSIFY:
                if (int.Parse(DBStore.instance.getRoleBase(219).Value) <= level
                    && DBStore.instance.getHeroBase(47).Value > playerProxy.level)
                {
                    return true;
                }
                return false;
            //装备提升开放等级
            case UpdateSytemType.UP_NEWEQUIP_STAR:
                if (int.Parse(DBStore.instance.getRoleBase(219).Value) <= level
                    && DBStore.instance.getHeroBase(47).Value > playerProxy.level)
                {
                    return true;
                }
                return false;
            //武将升星级别
            case UpdateSytemType.UP_HERO_STAR:
                if (DBStore.instance.getHeroBase(41).Value > level)
                {
                    return false;
                }
                return true;
            //武将等级
            case UpdateSytemType.UP_HERO_LEVEL:
                // This case ignores heroLevel. Both bounds compare the player's level, which opens
                // the module from row 22 up to just below row 47.
                if (DBStore.instance.getHeroBase(22).Value <= playerProxy.level 
                    && DBStore.instance.getHeroBase(47).Value > playerProxy.level)
                {
                    return true;
                }
                return false;
            //兵种配置
            case UpdateSytemType.UI_HERO_ARMS:
                // Also compares only the player's level, here against role base row 241.
                if (int.Parse(DBStore.instance.getRoleBase(241).Value) <= playerProxy.level)
                {
                    return true;
                }
                return false;
            case UpdateSytemType.UI_HERO_TREASURE:
                // Uses element 0 of treasure base row 15 against the hero level.
                if (DBStore.instance.getTreasureBase(15).Value[0] <= level)
                {
                    return true;
                }
                return false;
            default:
                // Any other module is closed here, even ones PlayerLevelSatisfy opens.
                return false;
            
        }
    }
    #endregion

    #region[按钮在开启条件下需要细分按钮状态](用于技能开启之前可见置灰，开启之后可以点击)
    /// <summary>
    /// 按钮在开启条件下需要细分按钮状态(用于技能开启之前可见置灰，开启之后可以点击)
    /// </summary>
    /// <param name="moduleID">模块ID</param>
    /// <returns></returns>
    public static bool SytemBtnType(UpdateSytemType moduleID)
    {
        // Only UP_HERO_SKILL has a rule: true once the player level reaches hero base row 48.
        // Every other module returns false.
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int playerLevel = playerProxy.level;
        switch (moduleID)
        {
            case UpdateSytemType.UP_HERO_SKILL:
                if (DBStore.instance.getHeroBase(48).Value <= playerLevel)
                {
                    return true;
                }
                return false;
        }
        return false;
    }
    #endregion

    #region[阵法最大的前几个开放值]

    /// <summary>
    /// 阵法最大的前几个开放值
    /// </summary>
    /// <returns></returns>
    public static int FormMax()
    {
        //进行循环读取表数据根据等级判断开放几个阵兵 类似神兵
        int openCount = 0;
        // Walks the formation rows in the order FormDic yields them and keeps the FormNum of the
        // last row whose RoleLevel the player has reached. It stops at the first row above the
        // player, so it needs the rows in ascending RoleLevel. Example: rows at levels 1, 10 and
        // 20 with FormNum 2, 3 and 4 give 3 for a player at level 15.
        PlayerProxy playerProxy = Facade.Instance
         .RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        //阵法内容数量
        foreach (KeyValuePair<int, Form> form in DBStore.instance.FormDic())
        {
            //当前角色等级和开放等级比较
            if (playerProxy.level < form.Value.RoleLevel)
            {
                break;
            }
            openCount = form.Value.FormNum;
        }
        // 0 when the player is below the first row's RoleLevel.
        return openCount;
    }

    #endregion

    #region[统一控制debug]
    public static void Log(object message)
    {
        // Each of these four wrappers passes its argument unchanged to the matching
        // UnityEngine.Debug method.
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogException(Exception exception)
    {
        Debug.LogException(exception);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }
    #endregion

    #region[Log文件输出日志]
    /// <param name="message">文本内容</param>
    /// <param name="path">txt文件名称</param>
    public static void LogText(object message, string path = @"\debug.txt")
    {
        // Joins Path and the file name as plain strings with no separator added. Since Path
        // returns an empty string, the target is the name as given, by default "\debug.txt". A
        // null message throws on ToString before WriteText is called.
        WriteText(Path + path, message.ToString());
    }

    /// <summary>
    /// txt路径
    /// </summary>
    public static string Path
    {
        get
        {
            return string.Empty;
        }
    }
    /// <param name="path"></param>
    /// <param name="text"></param>
    public static void WriteText(string path, string text)
    {     
    }
    #endregion
}

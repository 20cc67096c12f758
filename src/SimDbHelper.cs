using System;
using System.Data.SQLite;
using System.Xml.Linq;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// The numeric values are the stored or exchanged codes, so existing members must keep their
    /// numbers.
    /// </summary>
    public enum EnumWaveType
    {
        Link4A = 0,
        Link11 = 1,
        Link16 = 2,
        Tacan = 3,
        AdsB = 4,
        AM = 5, //AM 
        DM = 6 //DM   
    }

    /// <summary>
    /// Link4A 报文模式
    /// </summary>
    public enum EnumLink4APacketMode
    {
        ControlPacket = 0,
        ReplyPacket = 1
    }

    /// <summary>
    /// 报文长度
    /// </summary>
    public enum EnumPackLen
    {
        Len_2 = 2,
        Len_4 = 4,
        Len_6 = 6,
        Len_8 = 8,
        Len_10 = 10,
        Len_12 = 12,
        Len_14 = 14,
        Len_16 = 16
    }

    /// <summary>
    /// Tacan 模式
    /// </summary>
    public enum EnumTacanModeType
    {
        X = 0,
        Y = 1
    }

    #region 数传 新增枚举
    /// <summary>
    /// 系统引导参数 AM
    /// </summary>
    public enum EnumAMSigStatus
    {
        /// <summary>
        /// Interrupt
        /// </summary>
        Interrupt = 0,
        /// <summary>
        /// continuous
        /// </summary>
        Continuous = 1
    }

    /// <summary>
    /// 系统引导参数 AM
    /// </summary>
    public enum EnumAMSigMode
    {
        /// <summary>
        /// Tone-Freq
        /// </summary>
        ToneFreq = 0,
        /// <summary>
        /// QDRPb
        /// </summary>
        QdrPb = 1
    }
    
    /// <summary>
    /// AM @ FM
    /// </summary>
    public enum EnumAMFMMode
    {
        FM = 0,
        AM = 1
    }

    /// <summary>
    /// 载波频率体制 DM
    /// </summary>
    public enum EnumDMCarrierType
    {
        Fix = 0,
        Hopping = 1
    }
    /// <summary>
    /// 数字调频体制 DM
    /// </summary>
    public enum EnumDMFMType
    {
        ASK = 0,
        FSK = 1,
        PSK = 2,
        MSK = 3
    }
    #endregion

    #region 垂直体制波形参数
    /// <summary>
    /// 发射模式
    /// </summary>
    public enum EnumTxModeGen
    {
        /// <summary>
        /// 单次
        /// </summary>
        Single = 0,

        /// <summary>
        /// 循环
        /// </summary>
        Cycle = 1,
    }
    /// <summary>
    /// 扫描类型
    /// </summary>
    public enum EnumScanType
    {
        /// <summary>
        /// 跟踪状态
        /// </summary>
        TrackingFix = 0,

        /// <summary>
        /// 圆环机械扫描
        /// </summary>
        CircleMachine = 1,

        /// <summary>
        /// 扇扫机械扫描
        /// </summary>
        SectorMachine = 2,

        /// <summary>
        /// 圆环电子扫描
        /// </summary>
        CircleElec = 3,

        /// <summary>
        /// 扇扫电子扫描
        /// </summary>
        SectorElec = 4
    }
    /// <summary>
    /// 扫描范围
    /// </summary>
    public enum EnumScanRange
    {
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit.
        /// </summary>
        _10 = 10,
        _20 = 20,
        _30 = 30,
        _40 = 40,
        _60 = 60,
        _90 = 90,
        _120 = 120,
        _360 = 360,
    }
    /// <summary>
    /// 脉内体制
    /// </summary>
    public enum EnumPulseType
    {
        /// <summary>
        /// 点频
        /// </summary>
        Point = 0,
        /// <summary>
        /// 线性调频上升
        /// </summary>
        LFM_Rise = 1,
        /// <summary>
        /// 线性调频下降
        /// </summary>
        LFM_Down = 2,
        /// <summary>
        /// 连续波
        /// </summary>
        CW = 3,
        /// <summary>
        /// 非线性调频体制上升
        /// </summary>
        NLFM_Rise = 4,
        /// <summary>
        /// 非线性调频体制下降
        /// </summary>
        NLFM_Down = 5,
        /// <summary>
        /// 二相编码
        /// </summary>
        Binary_Code = 6,
        /// <summary>
        /// 四相编码
        /// </summary>
        Four_Code = 7
    }
    /// <summary>
    /// 脉宽体制
    /// </summary>
    public enum EnumPulseWidthType
    {
        /// <summary>
        /// 固定
        /// </summary>
        Fix = 0,
        /// <summary>
        /// 变化
        /// </summary>
        Convert = 1
    }
    /// <summary>
    /// 载频类型
    /// </summary>
    public enum EnumCarrerFreqType
    {
        /// <summary>
        /// 固定载频
        /// </summary>
        Fix = 0,
        /// <summary>
        /// 脉组捷变载频切换
        /// </summary>
        PulseGroup_Agility = 1,
        /// <summary>
        /// 脉间捷变载频切换
        /// </summary>
        PulseInter_Agility = 2,
        /// <summary>
        /// 脉组变化载频切换
        /// </summary>
        PulseGroup_Convert = 3,
        /// <summary>
        /// 脉间变化载频切换 
        /// </summary>
        PulseInter_Convert = 4,
        /// <summary>
        /// 脉组锯齿载频切换
        /// </summary>
        PulseGroup_Sawtooth = 5,
        /// <summary>
        /// 脉组三角载频切换
        /// </summary>
        PulseGroup_Triangle = 6,
        /// <summary>
        /// 脉间锯齿载频切换
        /// </summary>
        PulseInter_Sawtooth = 7,
        /// <summary>
        /// 脉间三角载频切换
        /// </summary>
        PulseInter_Triangle = 8
    }
    /// <summary>
    /// 重复频率类型
    /// </summary>
    public enum EnumRepeatFreqType
    {
        /// <summary>
        /// 固定重复频率（周期或频率）
        /// </summary>
        Fix = 0,
        /// <summary>
        /// 脉组参差重复频率(周期或频率)
        /// </summary>
        PulseGroup_Mixed = 1,
        /// <summary>
        /// 脉间参差重复频率(周期或频率)
        /// </summary>
        PulseInter_Mixed = 2,
        /// <summary>
        /// 滑动参差重复频率(周期或频率)
        /// </summary>
        Slip_Increase = 3,
        /// <summary>
        /// 下行滑动参差重复频率(周期或频率)
        /// </summary>
        Slip_Decrease = 4,
        /// <summary>
        /// 双向滑动参差重复频率(周期或频率)
        /// </summary>
        Slip_Bilinear = 5,
        /// <summary>
        /// 5%抖动重复频率(周期或频率)
        /// </summary>
        Shake_5 = 6,
        /// <summary>
        /// 10%抖动重复频率(周期或频率)
        /// </summary>
        Shake_10 = 7,
        /// <summary>
        /// 20%抖动重复频率(周期或频率)
        /// </summary>
        Shake_20 = 8,
        /// <summary>
        /// 30%抖动重复频率(周期或频率)
        /// </summary>
        Shake_30 = 9,
        /// <summary>
        /// 40%抖动重复频率(周期或频率)
        /// </summary>
        Shake_40 = 10
    }

    /// <summary>
    /// 重复频率录入方式
    /// </summary>
    public enum EnumRepeatInputType
    {
        /// <summary>
        /// 重复周期
        /// </summary>
        RepeatPeriod = 0,
        /// <summary>
        /// 重复频率
        /// </summary>
        RepeatFreq = 1
    }
    #endregion

    public delegate void WaveStatusChangedEventHandler(object sender, WaveStatusChangedEventArgs e);
}

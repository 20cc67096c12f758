/*
 * Holds the settings for one ADS-B waveform: carrier, timing, attenuation, transmit mode and four
 * text fields PackEdit1 to PackEdit4. Every setter stores the value and calls OnPropertyChanged
 * only when it differs from the stored one. The four text fields are kept as plain strings with no
 * parsing, length or character check, so any string, including an empty one or null, is accepted.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    public class ParamAdsB : ParamBaseWaveData
    {
        private System.Guid _waveGroupId = System.Guid.Empty;

        public System.Guid WaveGroupId
        {
            get { return _waveGroupId; }
            set
            {
                // Guid compares by value, so assigning an equal id raises no notification.
                if (value != _waveGroupId)
                {
                    _waveGroupId = value;
                    OnPropertyChanged("WaveGroupId");
                }
            }
        }
        /// <summary>
        /// The carrier default here is 1090, unlike the 960 used by the other waveform classes in
        /// this namespace.
        /// </summary>
        private float _freq = 1090;
        /// <summary>
        /// 载波Freq(MHz)
        /// </summary>
        public float Freq
        {
            get
            {
                return _freq;
            }
            set
            {
                if (_freq != value)
                {
                    _freq = value;
                    OnPropertyChanged("Freq");
                }
            }
        }
        private float _initialDelay = 0f;
        private float _atten = 0f;
        /// <summary>
        /// 衰减(dB)
        /// </summary>
        public float Atten
        {
            get
            {
                return _atten;
            }
            set
            {
                if (_atten != value)
                {
                    _atten = value;
                    OnPropertyChanged("Atten");
                }
            }
        }
        /// <summary>
        /// A segment count of 10, Single transmit mode and a cycle period of 1 are the starting
        /// values. CyclePeriod is kept even while ModeGen is Single.
        /// </summary>
        private float _dataSegCount = 10;
        private EnumTxModeGen _modeGen = EnumTxModeGen.Single;
        private float _cyclePeriod = 1;
        /// <summary>
        /// Default text for the four fields. Each is a separate string, and nothing here joins them
        /// or checks them against one another.
        /// </summary>
        private string _packEdit1 = "8D75804B";
        private string _packEdit2 = "580FF2CF";
        private string _packEdit3 = "7E9BA6F7";
        private string _packEdit4 = "01D0";

        /// <summary>
        /// 周期时间间隔(s)，循环方式时启用
        /// </summary>
        public float CyclePeriod
        {
            get { return _cyclePeriod; }
            set
            {
                if (_cyclePeriod != value)
                {
                    _cyclePeriod = value;
                    OnPropertyChanged("CyclePeriod");
                }
            }
        }
        /// <summary>
        /// 初始延迟(微秒)
        /// </summary>
        public float InitialDelay
        {
            get
            {
                return _initialDelay;
            }
            set
            {
                if (_initialDelay != value)
                {
                    _initialDelay = value;
                    OnPropertyChanged("InitialDelay");
                }
            }
        }
        /// <summary>
        /// 发射方式
        /// </summary>
        public EnumTxModeGen ModeGen
        {
            get
            {
                return _modeGen;
            }
            set
            {
                // ModeGen only changes the stored mode and does not clear CyclePeriod or
                // DataSegCount, so switching back restores the earlier cycle settings.
                if (!_modeGen.Equals(value))
                {
                    _modeGen = value;
                    OnPropertyChanged("ModeGen");
                }
            }
        }
        /// <summary>
        /// 功能域 能力 ICAO地址 任意ME
        /// </summary>
        public string PackEdit1
        {
            get { return _packEdit1; }
            set
            {
                // String != compares contents ordinally, so a new string with the same characters
                // raises nothing, while a change in letter case does notify. Null compares unequal
                // to any non-null text and is stored.
                if (_packEdit1 != value)
                {
                    _packEdit1 = value;
                    OnPropertyChanged("PackEdit1");
                }
            }
        }
        /// <summary>
        /// 288bit 随机输入
        /// </summary>
        public string PackEdit2
        {
            get { return _packEdit2; }
            set
            {
                if (_packEdit2 != value)
                {
                    _packEdit2 = value;
                    OnPropertyChanged("PackEdit2");
                }
            }
        }
        /// <summary>
        /// 288bit 随机输入
        /// </summary>
        public string PackEdit3
        {
            get { return _packEdit3; }
            set
            {
                if (_packEdit3 != value)
                {
                    _packEdit3 = value;
                    OnPropertyChanged("PackEdit3");
                }
            }
        }
        /// <summary>
        /// PI ME&&DI  PI 随机生成
        /// </summary>
        public string PackEdit4
        {
            get { return _packEdit4; }
            set
            {
                if (_packEdit4 != value)
                {
                    _packEdit4 = value;
                    OnPropertyChanged("PackEdit4");
                }
            }
        }
        /// <summary>
        /// 单次发射或者循环发射脉冲数量
        /// </summary>
        public float DataSegCount
        {
            get { return _dataSegCount; }
            set
            {
                // Stored as a float, so a fractional count such as 2.5 is accepted and notifies
                // like any other change.
                if (_dataSegCount != value)
                {
                    _dataSegCount = value;
                    OnPropertyChanged("DataSegCount");
                }
            }
        }
    }
}

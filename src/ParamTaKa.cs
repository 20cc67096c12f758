/*
 * Holds the settings for one TACAN waveform: carrier, delay, attenuation, duration, transmit mode,
 * X or Y mode, cycle period, an identification code with its length, and two phase spacing values.
 * Each setter stores the value and calls OnPropertyChanged only when it differs. The fields are
 * independent, so changing ModeType or IdentiCodeLen adjusts nothing else.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// TACAN settings.
    /// </summary>
    public class ParamTaKa : ParamBaseWaveData
    {
        /// <summary>
        /// Starting values: a carrier of 960, no delay or attenuation, Single transmit, X mode and
        /// a cycle period of 1.
        /// </summary>
        private float _freq = 960;
        private float _initialDelay = 0f;
        private float _atten = 0f;
        /// <summary>
        /// Duration starts at 0.1, a tenth of the default cycle period. No setter stops
        /// DurationTime from exceeding CyclePeriod.
        /// </summary>
        private float _durationTime = 0.1f;
        private EnumTxModeGen _modeGen = EnumTxModeGen.Single;
        private EnumTacanModeType _modeType = EnumTacanModeType.X;
        private float _cyclePeriod = 1;
        /// <summary>
        /// The code length is a float that defaults to 11. The code is a uint that defaults to
        /// 1450, which is below 2^11 = 2048 and so fits in 11 bits. The setters do not keep
        /// IdentiCode within IdentiCodeLen bits.
        /// </summary>
        private float _identiCodeLen = 11;
        private uint _identiCode = 1450;
        /// <summary>
        /// Both phase spacings default to 10 and are independent floats; nothing keeps one below
        /// the other.
        /// </summary>
        private float _signalPhae15 = 10;
        private float _signalPhae135 = 10;
        private System.Guid _waveGroupId = System.Guid.Empty;

        public System.Guid WaveGroupId
        {
            get { return _waveGroupId; }
            set
            {
                if (value != _waveGroupId)
                {
                    _waveGroupId = value;
                    OnPropertyChanged("WaveGroupId");
                }
            }
        }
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
        /// 持续时间
        /// </summary>
        public float DurationTime
        {
            get { return _durationTime; }
            set
            {
                if (_durationTime != value)
                {
                    _durationTime = value;
                    OnPropertyChanged("DurationTime");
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
                if (!_modeGen.Equals(value))
                {
                    _modeGen = value;
                    OnPropertyChanged("ModeGen");
                }
            }
        }
        /// <summary>
        /// 工作方式(Tacan X or Y)
        /// </summary>
        public EnumTacanModeType ModeType
        {
            get { return _modeType; }
            set
            {
                // ModeType only stores the chosen mode; it changes neither Freq nor the phase
                // spacings.
                if (!_modeType.Equals(value))
                {
                    _modeType = value;
                    OnPropertyChanged("ModeType");
                }
            }
        }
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
        /// 识别码长度（5位，11位）
        /// </summary>
        public float IdentiCodeLen
        {
            get { return _identiCodeLen; }
            set
            {
                // Any float is accepted, not only the two lengths the comment names, so a value
                // such as 7 or 5.5 is stored.
                if (_identiCodeLen != value)
                {
                    _identiCodeLen = value;
                    OnPropertyChanged("IdentiCodeLen");
                }
            }
        }
        /// <summary>
        /// 识别码（11位）
        /// </summary>
        public uint IdentiCode
        {
            get { return _identiCode; }
            set
            {
                // uint Equals compares exact values. Any uint, including values wider than 11
                // bits, is stored.
                if (!_identiCode.Equals(value))
                {
                    _identiCode = value;
                    OnPropertyChanged("IdentiCode");
                }
            }
        }
        /// <summary>
        /// 信号相位I与相位II的间隔（15us）
        /// </summary>
        public float SignalPhae15
        {
            get { return _signalPhae15; }
            set
            {
                // Compared as floats, so writing 10.0f over the default 10 is silent.
                if (_signalPhae15 != value)
                {
                    _signalPhae15 = value;
                    OnPropertyChanged("SignalPhae15");
                }
            }
        }
        /// <summary>
        /// 信号相位I与相位III的间隔（135us）
        /// </summary>
        public float SignalPhae135
        {
            get { return _signalPhae135; }
            set
            {
                if (_signalPhae135 != value)
                {
                    _signalPhae135 = value;
                    OnPropertyChanged("SignalPhae135");
                }
            }
        }
    }
}

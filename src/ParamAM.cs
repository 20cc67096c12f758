/*
 * Holds the settings for one analog-modulated waveform as observable properties, on top of the ID
 * and DesName inherited from ParamBaseWaveData. Each setter compares the incoming value with the
 * stored field. Only when they differ does it store the value and call OnPropertyChanged with the
 * property's name, so writing the same value twice gives one notification. No setter checks ranges
 * or the relations between fields, and nothing here computes a signal; the values are only stored
 * for other code to read.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    public class ParamAM : ParamBaseWaveData
    {
        /// <summary>
        /// Starting values for a new instance: no initial delay or attenuation, Interrupt status, a
        /// carrier of 960 and a segment count of 10.
        /// </summary>
        private float _initialDelay = 0f;
        private float _atten = 0f;
        private EnumAMSigStatus _sigStatus = EnumAMSigStatus.Interrupt;
        private float _freq = 960;
        /// <summary>
        /// The count is a float, so fractional or negative values are stored as given; nothing
        /// rounds or rejects them.
        /// </summary>
        private float _dataSegCount = 10;
        /// <summary>
        /// Starts as Guid.Empty, and no code in this class assigns another id.
        /// </summary>
        private System.Guid _waveGroupId = System.Guid.Empty;

        public System.Guid WaveGroupId
        {
            get { return _waveGroupId; }
            set
            {
                // Guid compares by value, so assigning an equal id that was built elsewhere raises
                // no notification.
                if (value != _waveGroupId)
                {
                    _waveGroupId = value;
                    OnPropertyChanged("WaveGroupId");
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
                // Float inequality drives every float setter here. NaN never equals itself, so
                // assigning NaN raises a notification on every write. 0f and -0f compare equal, so
                // switching between them raises none.
                if (_atten != value)
                {
                    _atten = value;
                    OnPropertyChanged("Atten");
                }
            }
        }

        /// <summary>
        /// Cycle period and duration both start at 1. No setter ties DurationTime to CyclePeriod,
        /// so a duration longer than the period is accepted.
        /// </summary>
        private float _cyclePeriod = 1;
        /// <summary>
        /// Defaults to 1.
        /// </summary>
        private float _durationTime = 1;
        /// <summary>
        /// Modulation defaults: AM coefficient 0.1, FM coefficient 5, tone frequency 1200, AM mode
        /// and tone-frequency signal mode.
        /// </summary>
        private float _amCoef = 0.1f;
        private float _fmCoef = 5;
        private float _toneFreq = 1200;
        private EnumAMFMMode _eAMFMMode = EnumAMFMMode.AM;
        private EnumAMSigMode _eSigMode = EnumAMSigMode.ToneFreq;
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
        /// 信号状态
        /// </summary>
        public EnumAMSigStatus SigStatus
        {
            get
            {
                return _sigStatus;
            }
            set
            {
                // Enum Equals compares the underlying values, the same as !=. A value cast from an
                // integer that has no named member is stored without a check.
                if (!_sigStatus.Equals(value))
                {
                    _sigStatus = value;
                    OnPropertyChanged("SigStatus");
                }
            }
        }
        /// <summary>
        /// 调幅系数
        /// </summary>
        public float AmCoef
        {
            get { return _amCoef; }
            set
            {
                if (_amCoef != value)
                {
                    _amCoef = value;
                    OnPropertyChanged("AmCoef");
                }
            }
        }
        /// <summary>
        /// 调频系数
        /// </summary>
        public float FmCoef
        {
            get { return _fmCoef; }
            set
            {
                if (_fmCoef != value)
                {
                    _fmCoef = value;
                    OnPropertyChanged("FmCoef");
                }
            }
        }
        /// <summary>
        /// 纯音频率
        /// </summary>
        public float ToneFreq
        {
            get { return _toneFreq; }
            set
            {
                if (_toneFreq != value)
                {
                    _toneFreq = value;
                    OnPropertyChanged("ToneFreq");
                }
            }
        }
        /// <summary>
        /// 调制模式
        /// </summary>
        public EnumAMFMMode EAMFMMode
        {
            get { return _eAMFMMode; }
            set
            {
                // Changing the modulation mode only stores it and notifies; AmCoef, FmCoef and
                // ToneFreq keep their values, so switching back restores them.
                if (!_eAMFMMode.Equals(value))
                {
                    _eAMFMMode = value;
                    OnPropertyChanged("EAMFMMode");
                }
            }
        }
        /// <summary>
        /// 信号模式
        /// </summary>
        public EnumAMSigMode ESigMode
        {
            get { return _eSigMode; }
            set
            {
                if (!_eSigMode.Equals(value))
                {
                    _eSigMode = value;
                    OnPropertyChanged("ESigMode");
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
        /// 单次发射或者循环发射脉冲数量
        /// </summary>
        public float DataSegCount
        {
            get { return _dataSegCount; }
            set
            {
                // The count is compared as a float. For example, 10 against 10.0f is equal and
                // stays silent, while 10.5f is stored and notifies.
                if (_dataSegCount != value)
                {
                    _dataSegCount = value;
                    OnPropertyChanged("DataSegCount");
                }
            }
        }
    }
}

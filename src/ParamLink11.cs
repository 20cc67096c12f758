/*
 * Holds the settings for one Link11 waveform: carrier, delay, attenuation, transmit mode, a packet
 * length choice, the time between packets, cycle settings, four start and stop code values and a
 * signal bandwidth. Each setter stores the value and calls OnPropertyChanged only when it changes,
 * and none checks ranges. The code values are kept as floats rather than integers. This matters
 * for equality, because near 1e9 neighbouring float values lie 64 or more apart.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    public class ParamLink11 : ParamBaseWaveData
    {
        /// <summary>
        /// Starting values: a carrier of 960, no delay or attenuation, Single transmit, a cycle
        /// period of 1 and 10 segments.
        /// </summary>
        private float _freq = 960;
        private float _initialDelay = 0f;
        private float _atten = 0f;
        private EnumTxModeGen _modeGen = EnumTxModeGen.Single;
        /// <summary>
        /// The packet send interval defaults to 10 and the packet length to Len_2. Nothing here
        /// relates PacketSendTimeInterval to CyclePeriod.
        /// </summary>
        private float _packetSendTimeInterval = 10f;
        private EnumPackLen _ePackLen = EnumPackLen.Len_2;
        private float _cyclePeriod = 1;
        private float _dataSegCount = 10;
        /// <summary>
        /// These are float literals. A float has 24 bits of mantissa, so values of this size are
        /// rounded to multiples of 64, and most nearby integers cannot be represented exactly.
        /// </summary>
        private float _startCode1 = 1.0173175E+09f;
        private float _startCode2 = 7.527232E+08f;
        private float _stopCode1 = 1.0737418E+09f;
        private float _stopCode2 = 1.0737418E+09f;
        /// <summary>
        /// The bandwidth defaults to 5000 and, like every field here, is stored without a range
        /// check.
        /// </summary>
        private float _signalBandFM = 5000;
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
        /// 脉冲数据包数目
        /// </summary>
        public EnumPackLen EPackLen
        {
            get
            {
                return _ePackLen;
            }
            set
            {
                // EPackLen is compared with Equals on the enum value. A value cast from an integer
                // with no named member is stored like any other.
                if (!_ePackLen.Equals(value))
                {
                    _ePackLen = value;
                    OnPropertyChanged("EPackLen");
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
        /// 单频开始编码
        /// </summary>
        public float StartCode1
        {
            get { return _startCode1; }
            set
            {
                // Two integers that differ by less than the float spacing (64 at this size) round
                // to the same float. Writing such a neighbour therefore leaves the field unchanged
                // and raises no notification, and the same holds for the other three code setters.
                if (_startCode1 != value)
                {
                    _startCode1 = value;
                    OnPropertyChanged("StartCode1");
                }
            }
        }
        /// <summary>
        /// 双频开始编码
        /// </summary>
        public float StartCode2
        {
            get { return _startCode2; }
            set
            {
                if (_startCode2 != value)
                {
                    _startCode2 = value;
                    OnPropertyChanged("StartCode2");
                }
            }
        }
        /// <summary>
        /// 单频结束编码
        /// </summary>
        public float StopCode1
        {
            get { return _stopCode1; }
            set
            {
                if (_stopCode1 != value)
                {
                    _stopCode1 = value;
                    OnPropertyChanged("StopCode1");
                }
            }
        }
        /// <summary>
        /// 双频结束编码
        /// </summary>
        public float StopCode2
        {
            get { return _stopCode2; }
            set
            {
                if (_stopCode2 != value)
                {
                    _stopCode2 = value;
                    OnPropertyChanged("StopCode2");
                }
            }
        }
        /// <summary>
        /// 信号带宽
        /// </summary>
        public float SignalBandFM
        {
            get { return _signalBandFM; }
            set
            {
                if (_signalBandFM != value)
                {
                    _signalBandFM = value;
                    OnPropertyChanged("SignalBandFM");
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
                // Switching ModeGen leaves CyclePeriod, DataSegCount and PacketSendTimeInterval
                // untouched.
                if (!_modeGen.Equals(value))
                {
                    _modeGen = value;
                    OnPropertyChanged("ModeGen");
                }
            }
        }
        /// <summary>
        /// 数据包发送时间间隔
        /// </summary>
        public float PacketSendTimeInterval
        {
            get { return _packetSendTimeInterval; }
            set
            {
                if (_packetSendTimeInterval != value)
                {
                    _packetSendTimeInterval = value;
                    OnPropertyChanged("PacketSendTimeInterval");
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
                // Stored as a float, so fractional counts are accepted and NaN notifies on every
                // write.
                if (_dataSegCount != value)
                {
                    _dataSegCount = value;
                    OnPropertyChanged("DataSegCount");
                }
            }
        }
    }
}

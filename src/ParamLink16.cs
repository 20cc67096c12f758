/*
 * Holds the settings for one Link16 waveform: carrier, delay, attenuation, transmit mode, segment
 * count, number of cycle states, cycle period and two sync code values. Setters notify through
 * OnPropertyChanged only when the value changes. The two codes and the state count are unsigned
 * integers. Unlike the float fields, they compare exactly and cannot hold a negative value.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    public class ParamLink16 : ParamBaseWaveData
    {
        /// <summary>
        /// Starting values: no delay or attenuation, a carrier of 960, Single transmit, 10 segments
        /// and a cycle period of 1.
        /// </summary>
        private float _initialDelay = 0f;
        private float _atten = 0f;
        private float _freq = 960;
        private EnumTxModeGen _modeGen = EnumTxModeGen.Single;
        private float _dataSegCount = 10;
        /// <summary>
        /// Two cycle states by default. Zero is accepted, since no setter checks it.
        /// </summary>
        private uint _cycleStatesCount = 2;
        private float _cyclePeriod = 1;
        /// <summary>
        /// The external sync code starts at 0 and the internal one at a fixed non-zero default.
        /// Both are plain uint values.
        /// </summary>
        private uint _exSyncCoding = 0;
        private uint _inSyncCoding = 1268822;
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
        /// 循环状态数
        /// </summary>
        public uint CycleStatesCount
        {
            get { return _cycleStatesCount; }
            set
            {
                // uint Equals compares exact values, so rewriting the current count is silent.
                if (!_cycleStatesCount.Equals(value))
                {
                    _cycleStatesCount = value;
                    OnPropertyChanged("CycleStatesCount");
                }
            }
        }
        /// <summary>
        /// 外同步编码
        /// </summary>
        public uint ExSyncCoding
        {
            get { return _exSyncCoding; }
            set
            {
                if (!_exSyncCoding.Equals(value))
                {
                    _exSyncCoding = value;
                    OnPropertyChanged("ExSyncCoding");
                }
            }
        }
        /// <summary>
        /// 内同步编码，4位16进制数，最高位为0，其余为随机数
        /// </summary>
        public uint InSyncCoding
        {
            get { return _inSyncCoding; }
            set
            {
                // The setter stores any uint and does not check the digit layout that the comment
                // above describes.
                if (!_inSyncCoding.Equals(value))
                {
                    _inSyncCoding = value;
                    OnPropertyChanged("InSyncCoding");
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
                // Float comparison: fractional counts are stored, and NaN notifies on every write.
                if (_dataSegCount != value)
                {
                    _dataSegCount = value;
                    OnPropertyChanged("DataSegCount");
                }
            }
        }
    }
}
